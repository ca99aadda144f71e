/*
 * Runs RequestDispatcher against a local HttpListener on a free loopback port. It covers retries
 * after a refused connection, failure once the retries run out, and how 403 and 503 replies come
 * back as errors. The constructor picks the port, Serve starts a listener when a test wants one,
 * Answer replies with a fixed status and body and counts each call, and Send subscribes to a GET
 * of /ping. The tests then step frames until a callback fires, and Dispose closes the listener.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Assets.Scripts.Data.Exception;
using Data.RequestDispatcher;
using Game.Tests.Support;
using UnityEngine;
using UnityEngine.Networking;
using Xunit;

namespace Game.Tests.Data
{
    public class RequestDispatcherTests : IDisposable
    {
        public class Reply { public int value; }

        private readonly int _port;
        private HttpListener _listener;
        private int _calls;

        public RequestDispatcherTests()
        {
            // Resets the test engine loop before each test, since the tests step frames and read
            // Time.time.
            EngineLoop.Reset();
            // Binding port 0 lets the OS pick a free port, which is kept and then released. Until
            // Serve binds it, connections to it are refused, and the first two tests use that as
            // their network error.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            _port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
        }

        private void Serve(int status, string body)
        {
            // Each call makes a new listener, so a test that serves twice must close the first one
            // before calling again.
            _listener = new HttpListener();
            _listener.Prefixes.Add("http://127.0.0.1:" + _port + "/");
            _listener.Start();
            // The status and body travel as the async state, so Answer hands the same reply to
            // every later request.
            _listener.BeginGetContext(Answer, Tuple.Create(status, body));
        }

        private void Answer(IAsyncResult result)
        {
            HttpListenerContext context;
            // EndGetContext throws once the listener is closed, and the callback then returns
            // without re-arming.
            try { context = _listener.EndGetContext(result); } catch (Exception) { return; }
            // Counts only the requests that reached the server, so the tests can assert that there
            // was a single try.
            _calls++;
            var reply = (Tuple<int, string>)result.AsyncState;
            context.Response.StatusCode = reply.Item1;
            var bytes = Encoding.UTF8.GetBytes(reply.Item2);
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
            // Re-arms the listener so that a retry or a later request is also answered.
            _listener.BeginGetContext(Answer, reply);
        }

        public void Dispose()
        {
            if (_listener != null) _listener.Close();
        }

        private void Send(RequestDispatcher dispatcher, Action<Reply> onNext, Action<Exception> onError)
        {
            UniRx.ObservableExtensions.Subscribe(
                dispatcher.Request<Reply>(() => UnityWebRequest.Get("http://127.0.0.1:" + _port + "/ping")),
                onNext, onError);
        }

        [Fact]
        public void ANetworkErrorIsRetriedAfterTheDelayUntilTheServerAnswers()
        {
            var dispatcher = new RequestDispatcher(12, 3, 3, 3);
            Reply reply = null;
            Exception error = null;
            Send(dispatcher, r => reply = r, e => error = e);
            // The first try is refused; the server comes up before the retry, 3 s later.
            Frames.Until(() => UnityEngine.Time.time > 1f);
            Assert.Null(reply);
            Assert.Null(error);
            Serve(200, "{\"value\":7}");
            Frames.Until(() => reply != null || error != null);
            Assert.Null(error);
            Assert.Equal(7, reply.value);
            // One call, because the refused try never reached the server and only the retry did.
            Assert.Equal(1, _calls);
        }

        [Fact]
        public void ANetworkErrorFailsOnceTheRetriesAreSpent()
        {
            // Nothing is ever served here, so every try is refused until the dispatcher gives up
            // with a RequestException.
            var dispatcher = new RequestDispatcher(2, 0.5);
            Exception error = null;
            Send(dispatcher, r => { }, e => error = e);
            Frames.Until(() => error != null);
            Assert.IsType<RequestException>(error);
        }

        [Fact]
        public void AClientErrorFailsAtOnceAndAServerErrorReadsAsConnectionRefused()
        {
            Serve(403, "{}");
            var dispatcher = new RequestDispatcher(12, 3, 3, 3);
            Exception error = null;
            Send(dispatcher, r => { }, e => error = e);
            Frames.Until(() => error != null);
            // A 403 comes back as a ClientApplicationException carrying 403 after a single server
            // call, with no retry.
            Assert.Equal(403L, Assert.IsType<ClientApplicationException>(error).StatusCode);
            Assert.Equal(1, _calls);

            // The 403 listener is closed and the count reset, so the same port and the same
            // dispatcher can be reused for the 503 case.
            _listener.Close();
            _calls = 0;
            Serve(503, "{}");
            error = null;
            Send(dispatcher, r => { }, e => error = e);
            Frames.Until(() => error != null);
            // The 503 reaches the server once, yet the error's message reads "Connection refused".
            Assert.Equal("Connection refused", error.Message);
            Assert.Equal(1, _calls);
        }
    }
}
