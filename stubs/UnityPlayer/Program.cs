// Stand-in for the Unity player: starts the scene, runs frames in real time, and plays the commands read on standard input.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Assets.Scripts.Utils;
using Garvotor.UITester;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityPlayer
{
    /// <summary>
    /// Runs the game without a window. Main reads the options, then writes the server URL into the
    /// data folder, or starts a local server and takes the URL from that server's output. It sends
    /// the game's console writes to standard error, so standard output carries only the player's
    /// replies. Run then builds the scene and loops: it takes standard-input lines from a reader
    /// thread unless a wait is pending, steps one frame of a fixed 1/30 s, and sleeps to keep pace
    /// with real time. The loop ends on quit, on a quit request from the game, or when a UI test
    /// run finishes.
    /// </summary>
    public static class Program
    {
        const string Usage = "UnityPlayer [--data DIR] [--server URL | --start-server] [--version X] [--uitest [FILTER]]\n" +
                             "commands: show | click PATH | type PATH TEXT | drag PATH DX DY | back | wait SECONDS | quit";
        const float FrameTime = 1f / 30f;
        // What the player shows goes to standard output; the game's own console writes (its log) go to standard error,
        // as a Unity player keeps them in its log.
        static TextWriter screen;
        static Process serverProcess;

        public static int Main(string[] args)
        {
            string data = Path.Combine(Path.GetTempPath(), "unity-player"), server = null, version = null, filter = null;
            bool startServer = false, uiTest = false;
            for (int i = 0; i < args.Length; i++)
            {
                string next = i + 1 < args.Length && !args[i + 1].StartsWith("--") ? args[i + 1] : null;
                if (args[i] == "--start-server") startServer = true;
                else if (args[i] == "--uitest") { uiTest = true; filter = next; if (next != null) i++; }
                else if (next == null) { Console.Error.WriteLine(Usage); return 2; }
                else if (args[i] == "--data") data = Path.GetFullPath(args[++i]);
                else if (args[i] == "--server") server = args[++i];
                else if (args[i] == "--version") version = args[++i];
                else { Console.Error.WriteLine(Usage); return 2; }
            }
            Directory.CreateDirectory(data);
            screen = Console.Out;
            Console.SetOut(Console.Error);
            // The server started here ends with the player, also when the player is interrupted or terminated.
            AppDomain.CurrentDomain.ProcessExit += (s, e) => StopServer();
            Console.CancelKeyPress += (s, e) => StopServer();
            try
            {
                if (server == null && startServer) serverProcess = StartServer(out server);
                var serverSetting = Path.Combine(data, DataStorageUtil.RestUrlFileName);
                if (server != null) File.WriteAllText(serverSetting, server + "\n");
                else if (!File.Exists(serverSetting))
                {
                    Console.Error.WriteLine("No game server set for " + data + ": give --server URL or --start-server.\n" + Usage);
                    return 2;
                }
                // In Unity, Application.version is read-only and comes from the build settings,
                // whereas the Application used here lets it be set.
                if (version != null) Application.version = version;
                return Run(data, uiTest, filter);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return 3;
            }
            finally
            {
                StopServer();
            }
        }

        static void StopServer()
        {
            var p = serverProcess;
            if (p != null && !p.HasExited) p.Kill(true);
        }

        static int Run(string data, bool uiTest, string filter)
        {
            Scene.Build(data);
            UITestRunner runner = null;
            if (uiTest)
            {
                runner = new GameObject("UITestRunner").AddComponent<UITestRunner>();
                runner.Filter = filter;
                // Each test starts the game anew, as loading the scene again does.
                runner.RestartGame = () => Scene.Reload(data, runner.gameObject);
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
                    else screen.WriteLine(Execute(parts));
                    screen.Flush();
                }
                EngineLoop.RunFrame(FrameTime);
                if (EngineLoop.QuitRequested) return Quit(0);
                if (runner != null && runner.Finished)
                {
                    foreach (var result in runner.Results) screen.WriteLine(result);
                    screen.WriteLine(runner.PassedCount + " passed, " + runner.FailedCount + " failed");
                    return Quit(runner.FailedCount == 0 ? 0 : 1);
                }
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
                case "drag":
                    if (parts.Length < 2) return Usage;
                    var go = Inspector.Find(parts[1]);
                    if (go == null) return "no active object at " + parts[1];
                    var text = parts.Length > 2 ? parts[2] : "";
                    bool done;
                    string did;
                    switch (parts[0])
                    {
                        case "click": done = UiInput.Click(go); did = "clicked "; break;
                        case "type": done = UiInput.Type(go, text); did = "typed "; break;
                        default: done = UiInput.Drag(go, ParseSwipe(text)); did = "dragged "; break;
                    }
                    return (done ? did : parts[0] + " had no effect on ") + Inspector.PathOf(go.transform);
                default:
                    return Usage;
            }
        }

        // "DX DY" in screen points, as a finger moves.
        static Vector2 ParseSwipe(string text)
        {
            var xy = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(n => float.Parse(n, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            return new Vector2(xy.Length > 0 ? xy[0] : 0, xy.Length > 1 ? xy[1] : 0);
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
            screen.WriteLine("quit");
            screen.Flush();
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
