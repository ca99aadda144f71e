/*
 * Runs the game server from GameServer.dll with dotnet, passing "0" as its argument. Its URL is
 * read from the first line of the server's output. The rest of the output is drained on a
 * background thread, and Dispose kills the process if it is still running.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Game.Tests.Support
{
    /// <summary>
    /// The game server stand-in, started from its build output on a free loopback port.
    /// </summary>
    public sealed class GameServer : IDisposable
    {
        private readonly Process _process;

        public string Url { get; private set; }

        public GameServer()
        {
            var dll = Path.Combine(AppContext.BaseDirectory, "GameServer.dll");
            _process = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" 0")
            {
                RedirectStandardOutput = true,
                UseShellExecute = false
            });
            // The URL is taken from the first output line, starting at its first "http".
            var first = _process.StandardOutput.ReadLine() ?? "";
            Url = first.Substring(first.IndexOf("http", StringComparison.Ordinal));
            // The remaining output is read on a background thread so the process is not blocked on
            // a full output pipe. Being a background thread, it does not keep the test process
            // alive.
            new System.Threading.Thread(() => _process.StandardOutput.ReadToEnd()) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            if (!_process.HasExited) _process.Kill();
            _process.Dispose();
        }
    }
}
