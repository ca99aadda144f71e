using System;
using System.IO;
using Assets.Scripts.Utils;
using Data.Model.Requests;
using Injection.Components;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using Inspector = UnityPlayer.Inspector;

namespace Game.Tests.Support
{
    /// <summary>
    /// A game started as the player starts it: the scene set-up of the player, its own data folder,
    /// and the game server stand-in on a free loopback port.
    /// </summary>
    public sealed class GameStart : IDisposable
    {
        private readonly GameServer _server;

        public string DataPath { get; private set; }

        public GameStart(GameServer server = null)
        {
            _server = server ?? new GameServer();
            DataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataPath);
            File.WriteAllText(Path.Combine(DataPath, DataStorageUtil.RestUrlFileName), _server.Url);
        }

        public IApplicationComponent Component
        {
            get { return ApplicationContext.Get().GetApplicationComponent(); }
        }

        /// <summary>Starts (or starts again) the game on this data folder.</summary>
        public GameStart Launch(string version = "1.0.0")
        {
            EngineLoop.Reset();
            // A start is a new process: the battle's shared contexts start empty, as the game's do.
            Contexts.sharedInstance = new Contexts();
            Application.version = version;
            UnityPlayer.Scene.Build(DataPath);
            // The game's time provider is read from the first frame on: the test's clock stands in for it.
            typeof(Injection.Components.ApplicationComponent).GetField("_timeProviderProvider",
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(Component, new Assets.Scripts.Injection.ScopedLazyProvider<Garvotor.Time.ITimeProvider>(() => _clock));
            return this;
        }

        public GameObject WaitFor(string pattern, float seconds = 30f)
        {
            GameObject found = null;
            Frames.Until(() => (found = Inspector.Find(pattern)) != null && found.activeInHierarchy, seconds, 2,
                () => pattern + " not shown in\n" + Inspector.Show());
            return found;
        }

        public void WaitGone(string pattern, float seconds = 30f)
        {
            Frames.Until(() => { var go = Inspector.Find(pattern); return go == null || !go.activeInHierarchy; }, seconds);
        }

        public bool IsShown(string pattern)
        {
            var go = Inspector.Find(pattern);
            return go != null && go.activeInHierarchy;
        }

        public void Click(string pattern, float settleSeconds = 0.5f)
        {
            Assert.True(UiInput.Click(WaitFor(pattern)), "nothing took the click on " + pattern);
            Frames.Run(settleSeconds);
        }

        public string Text(string pattern)
        {
            return WaitFor(pattern).GetComponent<UnityEngine.UI.Text>().text;
        }

        /// <summary>Waits until the text reads as expected (texts that count up or load later).</summary>
        public void WaitText(string pattern, string expected, float seconds = 30f)
        {
            string text = null;
            Frames.Until(() => (text = Text(pattern)) == expected, seconds, 2, () => pattern + " reads " + text);
        }

        public int Coins
        {
            get { return Component.GetPlayerRepository().Get().PlayerProfile.Coins; }
        }

        /// <summary>Wins levels on the server through the game's own client, as matches would.</summary>
        public void WinOnServer(int levels, int firstLevel)
        {
            var user = Component.GetUserRepository().Get();
            var client = Component.GetRestClient();
            for (var level = firstLevel; level < firstLevel + levels; level++)
            {
                string matchId = null;
                client.StartMatch(user.UserId, user.SessionId, new StartMatchRequest { country = "GX", language = "es", level = level })
                    .Subscribe(r => matchId = r.matchId);
                Frames.Until(() => matchId != null);
                var ended = false;
                client.EndMatch(user.UserId, user.SessionId, new EndMatchRequest { matchId = matchId, matchResult = "Win" })
                    .Subscribe(r => ended = true);
                Frames.Until(() => ended);
            }
        }

        /// <summary>Signs the user in on the server as another device would, which ends the game's session.</summary>
        public void SignInElsewhere(Assets.Scripts.Domain.Model.User user)
        {
            using (var http = new System.Net.Http.HttpClient())
            {
                var body = "{\"userCredentials\":{\"userId\":\"" + user.UserId + "\",\"token\":\"" + user.Token + "\"}}";
                var request = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Post, _server.Url + "v1/login")
                {
                    Content = new System.Net.Http.StringContent(body, System.Text.Encoding.UTF8, "application/json")
                };
                request.Headers.Add("X-Configuration-Version", "1");
                Assert.True(http.Send(request).IsSuccessStatusCode);
            }
        }

        /// <summary>Asks the server directly through the game's own client, as the signed-in user.</summary>
        public T AskServer<T>(Func<Assets.Scripts.Data.Client.ITurboRestClient, string, string, UniRx.IObservable<T>> call)
        {
            var user = Component.GetUserRepository().Get();
            var answer = default(T);
            var answered = false;
            call(Component.GetRestClient(), user.UserId, user.SessionId).Subscribe(r => { answer = r; answered = true; });
            Frames.Until(() => answered);
            return answer;
        }

        /// <summary>Moves the game's own clock (its time provider) forward, then lets the game run a moment.</summary>
        public void MoveClock(TimeSpan by)
        {
            _clock.Ahead += by;
            Frames.Run(1.5f);
        }

        private readonly Clock _clock = new Clock();

        private sealed class Clock : Garvotor.Time.ITimeProvider
        {
            public TimeSpan Ahead;
            public DateTime GetNow() { return DateTime.UtcNow + Ahead; }
        }

        /// <summary>A new player signed in, with the given wins, back on the main screen.</summary>
        public GameStart ReturningPlayer(int wins)
        {
            Launch();
            WaitFor("**/SearchingOpponentScreen(Clone)");
            Frames.Until(() => Component.GetUserRepository().Get() != null);
            WinOnServer(wins, 1);
            Launch();
            WaitFor("**/MainScreen(Clone)");
            Frames.Run(3);
            return this;
        }

        public void Dispose()
        {
            EngineLoop.Reset();
            _server.Dispose();
            try { Directory.Delete(DataPath, true); } catch (IOException) { }
        }
    }
}
