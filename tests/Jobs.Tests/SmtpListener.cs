/*
 * Runs a minimal SMTP server on the loopback address: a background thread serves one connection at
 * a time and stores the body of each DATA block in a shared list. Receive takes those bodies in
 * arrival order, waiting on the list's monitor, which the serving thread pulses after each
 * addition. Dispose stops the listener so no further connections are accepted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Jobs.Tests
{
    /// <summary>
    /// An SMTP server on this machine for the e-mail test: accepts each message and keeps its DATA.
    /// </summary>
    sealed class SmtpListener : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly List<string> _messages = new List<string>();

        public SmtpListener(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            // A background thread does not keep the test process alive once the tests finish.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>Waits for the next message and returns it, or null after the timeout.</summary>
        public string Receive(TimeSpan timeout)
        {
            lock (_messages)
            {
                // Waits at most once, and Wait releases the lock so Serve can add; if nothing has
                // arrived when it returns, the caller gets null.
                if (_messages.Count == 0) Monitor.Wait(_messages, timeout);
                if (_messages.Count == 0) return null;
                string message = _messages[0];
                _messages.RemoveAt(0);
                return message;
            }
        }

        private void Serve()
        {
            try
            {
                while (true)
                    using (TcpClient client = _listener.AcceptTcpClient())
                    using (NetworkStream stream = client.GetStream())
                    using (StreamReader reader = new StreamReader(stream, Encoding.ASCII))
                    using (StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
                    {
                        // The client waits for this greeting before it sends any command.
                        writer.WriteLine("220 localhost");
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            // The verb is the first four characters, case-insensitively: "helo
                            // host" gives "HELO"; a shorter line is compared whole. Every verb
                            // other than DATA and QUIT gets "250 ok".
                            string verb = line.Length < 4 ? line.ToUpperInvariant() : line.Substring(0, 4).ToUpperInvariant();
                            if (verb == "DATA")
                            {
                                writer.WriteLine("354 go ahead");
                                StringBuilder data = new StringBuilder();
                                // The body ends at a line holding a single dot; lines are stored
                                // as read, each followed by AppendLine's newline.
                                while ((line = reader.ReadLine()) != null && line != ".")
                                    data.AppendLine(line);
                                writer.WriteLine("250 queued");
                                lock (_messages)
                                {
                                    _messages.Add(data.ToString());
                                    // Wakes any Receive blocked on the empty list.
                                    Monitor.PulseAll(_messages);
                                }
                            }
                            else if (verb == "QUIT")
                            {
                                writer.WriteLine("221 bye");
                                break;
                            }
                            else
                                writer.WriteLine("250 ok");
                        }
                    }
            }
            catch (Exception)
            {
                // The listener was stopped.
            }
        }

        public void Dispose()
        {
            _listener.Stop();
        }
    }
}
