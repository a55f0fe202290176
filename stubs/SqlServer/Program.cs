// The SQL Server stand-in (stubs/SqlServer) that EltaRia's System.Data.SqlClient calls talk to: a
// TDS listener on 127.0.0.1 (port from settings.conf) that hands the work on to PostgreSQL.
// Usage: mono SqlServer.exe [settings.conf]; start.sh and stop.sh run it in the background.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace EltaRia.Stubs.SqlServer
{
    /// <summary>settings.conf: KEY=VALUE lines, shared with start.sh.</summary>
    internal sealed class Settings
    {
        public int Port = 1433, PgPort = 5432;
        public string PgHost = "127.0.0.1", BackupDir = Path.GetTempPath(), PgBin;

        public static Settings Load(string file)
        {
            var s = new Settings();
            if (File.Exists(file))
                foreach (var line in File.ReadAllLines(file))
                {
                    int eq = line.IndexOf('=');
                    if (line.TrimStart().StartsWith("#") || eq < 0) continue;
                    string key = line.Substring(0, eq).Trim(), value = line.Substring(eq + 1).Trim();
                    if (value.Length == 0) continue;
                    switch (key)
                    {
                        case "PORT": s.Port = int.Parse(value); break;
                        case "PGHOST": s.PgHost = value; break;
                        case "PGPORT": s.PgPort = int.Parse(value); break;
                        case "BACKUPDIR": s.BackupDir = value; break;
                        case "PGBIN": s.PgBin = value; break;
                    }
                }
            if (s.PgBin == null)
                s.PgBin = Directory.Exists("/usr/lib/postgresql")
                    ? Directory.GetDirectories("/usr/lib/postgresql").OrderBy(d => int.TryParse(Path.GetFileName(d), out int v) ? v : 0).Select(d => Path.Combine(d, "bin")).LastOrDefault() ?? "/usr/bin"
                    : "/usr/bin";
            return s;
        }
    }

    internal static class Program
    {
        private static void Main(string[] args)
        {
            string file = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.conf");
            var settings = Settings.Load(file);
            // Connections are accepted only from this machine, while SQL Server can listen on
            // every interface.
            var listener = new TcpListener(IPAddress.Loopback, settings.Port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:{0}, PostgreSQL at {1}:{2}", settings.Port, settings.PgHost, settings.PgPort);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                client.NoDelay = true;
                new Thread(() => new Session(client, settings).Run()) { IsBackground = true }.Start();
            }
        }
    }
}
