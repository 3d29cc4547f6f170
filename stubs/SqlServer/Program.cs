// SqlServer stand-in: start-up, the list of sessions and the database files.
// A stand-in for SQL Server for this project's tests and examples, not a database server:
// it speaks the part of TDS that System.Data.SqlClient uses and keeps the data in SQLite.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

static class Server
{
	public const string Name = "SqlServerStandIn";
	/// <summary>Arabic_CI_AS: varchar parameters arrive in code page 1256, which also holds Persian letters.</summary>
	public static readonly byte[] Collation = { 0x01, 0x04, 0xD0, 0x00, 0x00 };
	public static Encoding Ansi;
	static string dir, script;
	static readonly object gate = new object();
	static readonly List<Session> sessions = new List<Session>();
	static readonly Dictionary<string, long> dbIds = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase) { ["master"] = 1 };
	static long lastTran;

	static int Main(string[] args)
	{
		if (args.Length < 2 || !int.TryParse(args[0], out int port))
		{
			Console.Error.WriteLine("usage: SqlServer <port> <data folder> [<schema script>]");
			return 2;
		}
		Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
		Ansi = Encoding.GetEncoding(1256);
		dir = Path.GetFullPath(args[1]);
		Directory.CreateDirectory(dir);
		script = args.Length > 2 ? File.ReadAllText(args[2]) : null;
		var listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Console.WriteLine("listening on 127.0.0.1:" + port);
		Console.Out.Flush();
		while (true)
		{
			TcpClient client = listener.AcceptTcpClient();
			client.NoDelay = true;
			new Thread(new Session(client).Run) { IsBackground = true }.Start();
		}
	}

	public static string DateText(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);

	public static long NextTran() => Interlocked.Increment(ref lastTran);

	/// <summary>Opens the SQLite file of a database; a new file first gets the schema script, as SQL Server copies model.</summary>
	public static SqliteConnection Open(ref string db)
	{
		if (db.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || db.StartsWith(".")) throw new TsqlError(4060, "Bad database name.");
		lock (gate)
		{
			string wanted = db;
			db = Databases().FirstOrDefault(n => n.Equals(wanted, StringComparison.OrdinalIgnoreCase)) ?? db;
			string path = Path.Combine(dir, db + ".db");
			// A database name with no file yet gets a new file here, with the schema script run on
			// it. SQL Server rejects a login to a database that does not exist.
			bool fresh = !File.Exists(path);
			var c = new SqliteConnection("Data Source=" + path + ";Pooling=False");
			c.Open();
			var cmd = c.CreateCommand();
			cmd.CommandText = "PRAGMA journal_mode=WAL; CREATE TABLE IF NOT EXISTS tsql_modules(name TEXT PRIMARY KEY COLLATE NOCASE, kind TEXT, def TEXT)";
			cmd.ExecuteNonQuery();
			if (fresh && script != null && !db.Equals("master", StringComparison.OrdinalIgnoreCase))
			{
				var engine = new Engine(null, c, db);
				int n = 0;
				try
				{
					foreach (string batch in Regex.Split(script, @"^\s*GO\s*;?\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
					{
						n++;
						engine.Batch(batch, null, new TdsOut());
					}
				}
				catch (Exception e)
				{
					c.Dispose();
					foreach (string f in new[] { "", "-wal", "-shm" }) File.Delete(path + f);
					Console.Error.WriteLine("schema script, batch " + n + ": " + e.Message);
					throw new TsqlError(4060, "The schema script failed in batch " + n + ": " + e.Message);
				}
			}
			return c;
		}
	}

	static IEnumerable<string> Databases() =>
		Directory.GetFiles(dir, "*.db").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n, StringComparer.OrdinalIgnoreCase);

	public static long DbId(string db)
	{
		lock (gate)
		{
			// Ids are handed out in order of first use from 5, beside master's 1, and live only in
			// memory. A database's id can therefore change between runs, unlike SQL Server, where
			// it is stored with the database.
			if (!dbIds.TryGetValue(db, out long id)) dbIds[db] = id = dbIds.Values.Max() < 5 ? 5 : dbIds.Values.Max() + 1;
			return id;
		}
	}

	public static long? DbIdIfExists(string db) =>
		db != null && (db.Equals("master", StringComparison.OrdinalIgnoreCase) || Databases().Any(n => n.Equals(db, StringComparison.OrdinalIgnoreCase))) ? DbId(db) : (long?)null;

	public static string DbName(long id)
	{
		lock (gate) return dbIds.FirstOrDefault(p => p.Value == id).Key;
	}

	public static int Add(Session s)
	{
		lock (gate)
		{
			int spid = 51;
			while (sessions.Any(x => x.Spid == spid)) spid++;
			s.Spid = spid;
			sessions.Add(s);
			return spid;
		}
	}

	public static void Remove(Session s)
	{
		lock (gate) sessions.Remove(s);
	}

	/// <summary>KILL: closes that session's socket. Returns the error, or null.</summary>
	public static string Kill(int spid, Session self)
	{
		Session s;
		lock (gate) s = sessions.FirstOrDefault(x => x.Spid == spid);
		if (s == null) return "Process ID " + spid + " is not an active process ID.";
		if (s == self) return "Cannot use KILL to kill your own process.";
		s.Kill();
		return null;
	}

	/// <summary>Fills this connection's temp tables sysdatabases and sysprocesses from the stand-in's own state.</summary>
	public static void Catalog(SqliteConnection c)
	{
		List<string> dbs;
		List<Session> ss;
		lock (gate)
		{
			dbs = Databases().ToList();
			ss = sessions.ToList();
		}
		var cmd = c.CreateCommand();
		cmd.CommandText =
			"CREATE TEMP TABLE IF NOT EXISTS sysdatabases(name nvarchar(128) COLLATE NOCASE, dbid smallint);" +
			"CREATE TEMP TABLE IF NOT EXISTS sysprocesses(spid smallint, loginame nvarchar(128) COLLATE NOCASE, hostname nvarchar(128) COLLATE NOCASE," +
			" program_name nvarchar(128), dbid smallint, dbname nvarchar(128) COLLATE NOCASE);" +
			"DELETE FROM temp.sysdatabases; DELETE FROM temp.sysprocesses;";
		cmd.ExecuteNonQuery();
		cmd.CommandText = "INSERT INTO temp.sysdatabases VALUES(@n, @i)";
		foreach (string db in dbs)
		{
			cmd.Parameters.Clear();
			cmd.Parameters.AddWithValue("@n", db);
			cmd.Parameters.AddWithValue("@i", DbId(db));
			cmd.ExecuteNonQuery();
		}
		cmd.CommandText = "INSERT INTO temp.sysprocesses VALUES(@s, @l, @h, @a, @i, @d)";
		foreach (Session s in ss)
		{
			cmd.Parameters.Clear();
			cmd.Parameters.AddWithValue("@s", s.Spid);
			cmd.Parameters.AddWithValue("@l", s.Login);
			cmd.Parameters.AddWithValue("@h", s.Host);
			cmd.Parameters.AddWithValue("@a", s.App);
			cmd.Parameters.AddWithValue("@i", DbId(s.Db));
			cmd.Parameters.AddWithValue("@d", s.Db);
			cmd.ExecuteNonQuery();
		}
	}
}

class TsqlError : Exception
{
	public int Number;
	public TsqlError(int number, string message) : base(message) { Number = number; }
}
