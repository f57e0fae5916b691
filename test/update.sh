cd "$(dirname "$0")/.." && export PATH="$PWD/stubs:$PATH"
out=$(dotnet build -v q -o bin src/InstallRunnerProc) || { echo "$out"; echo '0 passed, 1 failed'; exit 1; }
stubs/JPEGminiPro.exe 30 >/dev/null & a=$!
stubs/JPEGminiPro.exe 30 >/dev/null & b=$!
sleep 1
out=$(bin/InstallRunnerProc "/tmp/new setup.msi" stubs)
wait $a; x=$?; wait $b; y=$?
if [ $x$y = 137137 ] && echo "$out" | grep -q '^msiexec /qb /i /tmp/new setup.msi$' && echo "$out" | grep -q '^JPEGminiPro started: .*/stubs/JPEGminiPro.exe$'
then echo '1 passed, 0 failed'
else echo "$x $y $out"; echo '0 passed, 1 failed'; exit 1
fi
