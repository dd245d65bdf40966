// Stand-in for Microsoft SQL Server: a small SQL Server replacement for the tests and the example, not SQL Server.
// It listens on 127.0.0.1 only, speaks the part of TDS that Mono's System.Data.SqlClient uses and keeps the
// data in SQLite (Mono.Data.Sqlite over Debian's libsqlite3). Only the T-SQL forms the library sends are
// rewritten for SQLite (see TSql.cs).
//   mono SqlServer.exe --port 14330 --db <file.sqlite> [--init schema.sql seed.sql ...]
// --init runs the scripts only when the database file is new or empty. It prints "listening on 127.0.0.1:PORT"
// when ready and runs until it is killed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace MSRP.Stubs.SqlServer
{
    internal static class Program
    {
        static int Main(string[] args)
        {
            int port = 14330;
            string db = null;
            List<string> init = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port" && i + 1 < args.Length) port = int.Parse(args[++i], CultureInfo.InvariantCulture);
                else if (args[i] == "--db" && i + 1 < args.Length) db = args[++i];
                else if (args[i] == "--init")
                {
                    while (i + 1 < args.Length && !args[i + 1].StartsWith("--")) init.Add(args[++i]);
                }
                else
                {
                    Console.Error.WriteLine("unknown argument: " + args[i]);
                    return Usage();
                }
            }
            if (db == null) return Usage();
            db = Path.GetFullPath(db);

            SqlFunctions.Register();
            TdsSession.ChooseCollation();
            try
            {
                SqlEngine.Initialize(db, init);
            }
            catch (SqlError e)
            {
                Console.Error.WriteLine("SqlServer: init failed: " + e.Message);
                try { File.Delete(db); File.Delete(db + "-wal"); File.Delete(db + "-shm"); } catch (Exception) { }
                return 1;
            }

            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("listening on 127.0.0.1:" + port);
            Console.Out.Flush();
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                TdsSession session = new TdsSession(client, db);
                Thread t = new Thread(session.Run);
                t.IsBackground = true;
                t.Start();
            }
        }

        static int Usage()
        {
            Console.Error.WriteLine("usage: mono SqlServer.exe --port 14330 --db <file.sqlite> [--init schema.sql seed.sql ...]");
            return 2;
        }
    }
}
