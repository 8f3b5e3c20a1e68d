using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using SevenZip;

namespace Update {
    static class Program {
        private static bool reRun = false;
        private static string path = "";

        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] args) {
            if (args.Length != 0) {
                // Only an exact, case-sensitive "-reRun" as first argument counts.
                reRun = args[0].Equals("-reRun");
            }
            path = Directory.GetCurrentDirectory();
            if (File.Exists(Path.Combine(path, "update.zip"))) {
                // Extraction runs off the UI thread so Form1 can show; extract ends the app itself
                // through Application.Exit.
                Thread t = new Thread(extract);
                t.Start();
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Form1());
            }
        }

        static void extract() {
            string current = Directory.GetCurrentDirectory();
            SevenZipBase.SetLibraryPath(current + "\\7z.dll");
            try {
                SevenZipExtractor extractor =
                        new SevenZipExtractor(Path.Combine(current, "update.zip"));
                bool done = false;
                // Retries once a second for as long as extraction throws IOException; there is no
                // retry limit, so the loop ends only on success or another exception.
                while (!done) {
                    try {
                        extractor.ExtractArchive(current);
                        done = true;
                    } catch (IOException) {
                        Thread.Sleep(1000);
                    }
                }
                // Removing the archive means the next start finds nothing to extract and exits at
                // once.
                File.Delete(Path.Combine(current, "update.zip"));
                if (reRun) {
                    ProcessStartInfo startInfo =
                        new ProcessStartInfo("java.exe", "-jar project-jfx.jar" );
                    startInfo.CreateNoWindow = true;
                    startInfo.UseShellExecute = false;
                    if (Process.Start(startInfo) == null) {
                        throw new InvalidOperationException("??");
                    }
                }
                Thread.Sleep(1000);
                Application.Exit();
            } catch (FileNotFoundException) {
                Environment.Exit(Environment.ExitCode);
            }
        }
    }
}
