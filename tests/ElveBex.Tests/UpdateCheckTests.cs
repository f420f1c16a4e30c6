/*
 * Checks what the update check logs when the main window starts. Each case writes the file that a
 * local update-server script serves, then points http_proxy at a free port. When served is null,
 * no server starts and the request fails. The window starts twice: first with /reset against the
 * server, then after the server is killed. On the second start, the kept result must be told again
 * without a failed request. The finally block restores the proxy variable and the web proxy,
 * deletes the translations file and stops the server.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using ElveBex.Classes;
using ElveBex.Forms;
using ElveBex.Tests.Helpers;
using Xunit;

namespace ElveBex.Tests
{
    /// <summary>
    /// The check for a newer version at start, against the stand-in update server of stubs/, which
    /// the program reaches through http_proxy.
    /// </summary>
    public class UpdateCheckTests
    {
        /// <summary>
        /// These are prefixes of the log lines the startup check writes.
        /// </summary>
        private const string Newer = "A newer version of ElveBex is available";
        private const string Failed = "An error occurred while reading \"http://updates.example/";
        private const string NewerTranslations = "An updated translations file is available (2099-12-31)";

        /// <summary>
        /// A newer version or translations file is told, an older one not, a failed request is
        /// logged; the check's time and result are kept, so the next start tells the same without
        /// asking again.
        /// </summary>
        [Theory]
        [InlineData("9.9.9.9\n20200101\n", Newer)]
        [InlineData("0.0.0.1\n20200101\n", null)]
        [InlineData(null, Failed)]
        [InlineData("20991231\n0.0.0.1\n", NewerTranslations)]
        public void NewerVersionIsToldAtStart(string served, string told)
        {
            using (var folder = new TestFolder())
            {
                folder.WriteText("elvebex/elvebex-version.txt", served);
                // The translations file sits beside the program's assembly, and its last-modified
                // value decides whether a served one counts as newer.
                var translations = Path.Combine(Path.GetDirectoryName(typeof(Main).Assembly.Location), Constants.TranslationFile);
                File.WriteAllText(translations, "LASTMODIFIED;20200101\r\n");
                var port = FreePort();
                var server = served == null ? null : StartServer(folder.Path, port);
                var proxy = Environment.GetEnvironmentVariable("http_proxy");
                try
                {
                    Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
                    WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy();

                    Ui.Run(() =>
                    {
                        var main = MainWindow.Start("/reset");
                        // The condition parses as (told or failure line logged) || (told == null
                        // && TryPump()). So when nothing is expected, the first poll pumps for two
                        // seconds and then ends the wait.
                        Ui.WaitFor(() => main.Log().Any(line => line.StartsWith(told ?? Newer) || line.StartsWith(Failed)) || told == null && TryPump());
                        // This parses as (told != null) == (a told line exists): a told line must
                        // appear exactly when one is expected. The log is joined into the failure
                        // message.
                        Assert.True(told != null == main.Log().Any(line => line.StartsWith(told ?? Newer)), string.Join("|", main.Log()));
                        main.Close();

                        // With the server gone, a new request could only fail. The second start
                        // must therefore show no failure line, and it must tell a newer version
                        // only in the Newer case.
                        server?.Kill();
                        main = MainWindow.Start();
                        Ui.Pump(1000);
                        Assert.Equal(told == Newer, main.Log().Any(line => line.StartsWith(Newer)));
                        Assert.DoesNotContain(main.Log(), line => line.StartsWith(Failed));
                        main.Close();
                    });
                }
                finally
                {
                    File.Delete(translations);
                    Environment.SetEnvironmentVariable("http_proxy", proxy);
                    WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy();
                    if (server != null && !server.HasExited)
                        server.Kill();
                }
            }
        }

        /// <summary>
        /// Without a newer version there is no line to wait for: the check is given two seconds.
        /// </summary>
        private static bool TryPump()
        {
            Ui.Pump(2000);
            return true;
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick a free loopback port. The listener is stopped at once so
            // that the server or a failing request can use the port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static Process StartServer(string folder, int port)
        {
            // The repository root is taken as five folders above the test's base directory.
            var root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
            var server = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(root, "stubs", "update-server.py")}\" \"{folder}\" {port}") { UseShellExecute = false });

            // Polls up to 100 times, 50 ms apart, until the server accepts a connection. The
            // process is returned even if it never does.
            for (var i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port))
                        return server;
                }
                catch (SocketException)
                {
                    System.Threading.Thread.Sleep(50);
                }
            }

            return server;
        }
    }
}
