/*
 * Kills any running instances of the application by process name, runs the MSI installer path from
 * the first argument through msiexec with a basic UI, and waits for it to finish. It then starts
 * the executable in the directory given by the second argument and waits for that to exit.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace InstallRunnerProc
{
    class Program
    {
        static void Main(string[] args)
        {
            string installerPath = args[0];
            // /i installs the package and /qb shows only basic progress UI; quoting keeps a path
            // with spaces as one argument.
            string argString = string.Format("/qb /i \"{0}\"", installerPath);
            KillJpegmini();
            var installStartInfo = new ProcessStartInfo("msiexec.exe", argString);
            var installProcess = new Process() { StartInfo = installStartInfo };
            installProcess.Start();
            // Blocks so the relaunch happens only after msiexec exits.
            installProcess.WaitForExit();

            RelaunchJpegmini(args[1]);
        }

        static void KillJpegmini()
        {
            // The first failing Kill ends the loop, leaving any later instances running.
            try
            {
                var jpegminiProcs = Process.GetProcessesByName("JPEGminiPro");
                foreach (var proc in jpegminiProcs)
                {
                    proc.Kill();
                }
            }
            catch (Exception)
            {
                // Do nothing if we can't kill it
            }
        }

        static void RelaunchJpegmini(string installDir)
        {
            // The executable name is joined onto the directory passed as the second argument.
            var relaunchStartInfo = new ProcessStartInfo(Path.Combine(installDir, "JPEGminiPro.exe"));
            var relaunchProcess = new Process() { StartInfo = relaunchStartInfo };
            relaunchProcess.Start();
            relaunchProcess.WaitForExit();
        }
    }
}
