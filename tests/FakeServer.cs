using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LFS_RulesController.Tests
{
    /// <summary>
    /// Plays the game's server on 127.0.0.1: collects every line the program sends and writes
    /// packet lines back.
    /// </summary>
    public sealed class FakeServer : IDisposable
    {
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly List<string> _received = new List<string>();
        private StreamWriter _writer;
        private int _cursor;

        public FakeServer()
        {
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            Thread accept = new Thread(Serve);
            accept.IsBackground = true;
            accept.Start();
        }

        public int Port { get; private set; }

        private void Serve()
        {
            try
            {
                TcpClient client = _listener.AcceptTcpClient();
                _writer = new StreamWriter(client.GetStream());
                _writer.AutoFlush = true;
                StreamReader reader = new StreamReader(client.GetStream());
                string line;
                while ((line = reader.ReadLine()) != null)
                    lock (_received) _received.Add(line);
            }
            catch (Exception) { }
        }

        public void Send(string packet)
        {
            Wait.Until(() => _writer != null, "no connection");
            _writer.WriteLine(packet);
        }

        /// <summary>
        /// Waits for the line after the last one expected, so that calls in a row check the order.
        /// </summary>
        public void Expect(string line, int seconds = 5)
        {
            Wait.Until(() =>
            {
                lock (_received)
                {
                    int i = _received.IndexOf(line, _cursor);
                    if (i < 0) return false;
                    _cursor = i + 1;
                    return true;
                }
            }, "\"" + line + "\" not received; got: " + string.Join(" | ", Received), seconds);
        }

        public string[] Received
        {
            get { lock (_received) return _received.ToArray(); }
        }

        public void Dispose()
        {
            _listener.Stop();
        }

        /// <summary>
        /// A port on which nothing listens.
        /// </summary>
        public static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }

    public static class Wait
    {
        /// <summary>
        /// Pumps the window messages, so that packets posted to a window's thread arrive.
        /// </summary>
        public static void Until(Func<bool> condition, string failure, int seconds = 5)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                    Assert.Fail(failure);
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Lets packets already sent be handled.
        /// </summary>
        public static void Briefly()
        {
            DateTime end = DateTime.Now.AddMilliseconds(300);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }
}
