// Stand-in for the Unity player: starts the scene, runs frames in real time, and plays the commands read on standard input.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Assets.Scripts.Utils;
using Garvotor.UITester;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityPlayer
{
    public static class Program
    {
        const string Usage = "UnityPlayer [--data DIR] [--server URL | --start-server] [--version X] [--uitest [FILTER]]\n" +
                             "commands: show | click PATH | type PATH TEXT | back | wait SECONDS | quit";
        const float FrameTime = 1f / 30f;

        public static int Main(string[] args)
        {
            string data = Path.Combine(Path.GetTempPath(), "unity-player"), server = null, version = null, filter = null;
            bool startServer = false, uiTest = false;
            for (int i = 0; i < args.Length; i++)
            {
                string next = i + 1 < args.Length ? args[i + 1] : null;
                switch (args[i])
                {
                    case "--data": data = Path.GetFullPath(next); i++; break;
                    case "--server": server = next; i++; break;
                    case "--version": version = next; i++; break;
                    case "--start-server": startServer = true; break;
                    case "--uitest":
                        uiTest = true;
                        if (next != null && !next.StartsWith("--")) { filter = next; i++; }
                        break;
                    default: Console.Error.WriteLine(Usage); return 2;
                }
            }
            Directory.CreateDirectory(data);
            Process serverProcess = null;
            if (server == null && startServer) serverProcess = StartServer(out server);
            if (server != null) File.WriteAllText(Path.Combine(data, DataStorageUtil.RestUrlFileName), server + "\n");
            if (version != null) Application.version = version;
            try
            {
                return Run(data, uiTest, filter);
            }
            finally
            {
                if (serverProcess != null && !serverProcess.HasExited) serverProcess.Kill(true);
            }
        }

        static int Run(string data, bool uiTest, string filter)
        {
            Scene.Build(data);
            UITestRunner runner = null;
            if (uiTest)
            {
                runner = new GameObject("UITestRunner").AddComponent<UITestRunner>();
                runner.Filter = filter;
            }
            var commands = ReadCommands();
            var clock = Stopwatch.StartNew();
            double waitUntil = 0, nextFrame = 0;
            while (true)
            {
                string line;
                while (clock.Elapsed.TotalSeconds >= waitUntil && commands.TryTake(out line))
                {
                    // Without commands to come, the player goes on until it is quit, except a UI test run, which ends itself.
                    if (line == null) { if (uiTest) break; line = "quit"; }
                    var parts = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length == 0 || parts[0].StartsWith("#")) continue;
                    if (parts[0] == "quit") return Quit(0);
                    if (parts[0] == "wait") waitUntil = clock.Elapsed.TotalSeconds + ParseSeconds(parts);
                    else Console.WriteLine(Execute(parts));
                    Console.Out.Flush();
                }
                EngineLoop.RunFrame(FrameTime);
                if (EngineLoop.QuitRequested) return Quit(0);
                if (runner != null && runner.Finished) return Quit(runner.FailedCount == 0 ? 0 : 1);
                nextFrame += FrameTime;
                var sleep = nextFrame - clock.Elapsed.TotalSeconds;
                if (sleep > 0) Thread.Sleep(TimeSpan.FromSeconds(sleep));
                else nextFrame = clock.Elapsed.TotalSeconds;
            }
        }

        static string Execute(string[] parts)
        {
            switch (parts[0])
            {
                case "show":
                    var screens = Inspector.Show();
                    return screens == "" ? "(nothing on screen)" : screens.TrimEnd('\n');
                case "back":
                    Input.PressKey(KeyCode.Escape);
                    return "back";
                case "click":
                case "type":
                    if (parts.Length < 2) return Usage;
                    var go = Inspector.Find(parts[1]);
                    if (go == null) return "no active object at " + parts[1];
                    bool done = parts[0] == "click" ? UiInput.Click(go) : UiInput.Type(go, parts.Length > 2 ? parts[2] : "");
                    return (done ? parts[0] + "ed " : parts[0] + " had no effect on ") + Inspector.PathOf(go.transform);
                default:
                    return Usage;
            }
        }

        static double ParseSeconds(string[] parts)
        {
            double s;
            return parts.Length > 1 && double.TryParse(parts[1], System.Globalization.NumberStyles.Float,
                System.Globalization.CultureInfo.InvariantCulture, out s) ? s : 1;
        }

        static int Quit(int code)
        {
            EngineLoop.ApplicationQuit();
            Console.Out.Flush();
            return code;
        }

        // Lines of standard input as they come; null once it ends.
        static BlockingCollection<string> ReadCommands()
        {
            var queue = new BlockingCollection<string>();
            new Thread(() =>
            {
                string line;
                while ((line = Console.In.ReadLine()) != null) queue.Add(line);
                queue.Add(null);
            }) { IsBackground = true }.Start();
            return queue;
        }

        // The game server stand-in, built next to the player, on a free port of this machine.
        static Process StartServer(out string url)
        {
            var dll = Path.Combine(AppContext.BaseDirectory, "GameServer.dll");
            var host = Environment.GetEnvironmentVariable("DOTNET_HOST_PATH");
            if (string.IsNullOrEmpty(host))
                host = Path.GetFileNameWithoutExtension(Environment.ProcessPath) == "dotnet" ? Environment.ProcessPath : "dotnet";
            var info = new ProcessStartInfo(host) { RedirectStandardOutput = true, UseShellExecute = false };
            info.ArgumentList.Add(dll);
            info.ArgumentList.Add("0");
            var process = Process.Start(info);
            string found = null;
            var ready = new ManualResetEventSlim();
            process.OutputDataReceived += (s, e) =>
            {
                if (e.Data == null) ready.Set();
                else if (found == null && e.Data.StartsWith("listening on ")) { found = e.Data.Substring(13).Trim(); ready.Set(); }
            };
            process.BeginOutputReadLine();
            ready.Wait(TimeSpan.FromSeconds(30));
            if (found == null) throw new InvalidOperationException("the game server did not start: " + dll);
            Console.Error.WriteLine("game server " + found);
            url = found;
            return process;
        }
    }
}
