// SqlServer stand-in: one client connection and its TDS messages (PRELOGIN, LOGIN7, SQL batch, RPC,
// transaction manager requests, attention).
// A stand-in for SQL Server for this project's tests and examples, not a database server.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn;

class Session
{
	public int Spid;
	public string Login = "", Host = "", App = "", Db = "";
	readonly TcpClient client;
	readonly Stream net;
	int packetSize = 4096;
	Engine sql;

	public Session(TcpClient c) { client = c; net = c.GetStream(); }

	public void Kill()
	{
		try { client.Client.Shutdown(SocketShutdown.Both); } catch (SocketException) { }
		client.Close();
	}

	public void Run()
	{
		try
		{
			for (byte[] m = Read(out int type, out int status); m != null; m = Read(out type, out status))
			{
				// PRELOGIN gets the same fixed answer whatever the client asks and always refuses
				// encryption, so a client that requires encryption cannot connect, unlike SQL
				// Server, which can offer TLS.
				if (type == 18) { Send(PreLogin()); continue; }
				var o = new TdsOut();
				try
				{
					if ((status & 0x18) != 0 && sql != null) { sql.Reset(); o.EnvChange(18, new byte[0], new byte[0]); }
					if (type == 16) LogIn(m, o);
					else if (type == 6) o.Done(0xFD, 0x20, 0, 0);
					else if (sql == null) throw new TsqlError(18456, "Login first.");
					else if (type == 1) Batch(m, o);
					else if (type == 3) Rpc(m, o);
					else if (type == 14) Transaction(m, o);
					else throw new TsqlError(50000, "The stand-in does not take TDS messages of type " + type + ".");
				}
				catch (Exception e) when (!(e is IOException))
				{
					o.Error(e is TsqlError t ? t.Number : 50000, e.Message);
					o.Done(type == 3 ? 0xFE : 0xFD, 2, 0, 0);
				}
				Send(o.Finish());
			}
		}
		catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException) { }
		finally
		{
			Server.Remove(this);
			sql?.Close();
			client.Close();
		}
	}

	byte[] Read(out int type, out int status)
	{
		var ms = new MemoryStream();
		var h = new byte[8];
		type = status = -1;
		while (true)
		{
			if (!Fill(h)) return null;
			if (type < 0) { type = h[0]; status = h[1]; }
			var body = new byte[(h[2] << 8 | h[3]) - 8];
			if (!Fill(body)) return null;
			ms.Write(body, 0, body.Length);
			if ((h[1] & 1) != 0) return ms.ToArray();
		}
	}

	bool Fill(byte[] b)
	{
		for (int p = 0, k; p < b.Length; p += k)
			if ((k = net.Read(b, p, b.Length - p)) <= 0) return false;
		return true;
	}

	/// <summary>Sends one response as tabular-result packets no larger than the agreed packet size.</summary>
	void Send(byte[] data)
	{
		int max = packetSize - 8, id = 1;
		for (int p = 0; ; p += max)
		{
			int n = Math.Min(max, data.Length - p);
			bool last = p + n >= data.Length;
			var pk = new byte[n + 8];
			pk[0] = 4; pk[1] = (byte)(last ? 1 : 0); pk[2] = (byte)((n + 8) >> 8); pk[3] = (byte)(n + 8);
			pk[4] = (byte)(Spid >> 8); pk[5] = (byte)Spid; pk[6] = (byte)id++;
			Array.Copy(data, p, pk, 8, n);
			net.Write(pk, 0, pk.Length);
			if (last) break;
		}
	}

	/// <summary>PRELOGIN answer: version 11.0, encryption not supported (ENCRYPT_NOT_SUP), instance OK, no MARS.</summary>
	static byte[] PreLogin() => new byte[]
	{
		0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF,
		11, 0, 0x08, 0x34, 0, 0, 2, 0, 0
	};

	void LogIn(byte[] m, TdsOut o)
	{
		string Field(int at) => Encoding.Unicode.GetString(m, m[at] | m[at + 1] << 8, 2 * (m[at + 2] | m[at + 3] << 8));
		Host = Field(36);
		Login = Field(40);
		App = Field(48);
		string db = Field(68);
		if (db == "") db = "master";
		sql = new Engine(this, Server.Open(ref db), db);
		Db = db;
		int size = BitConverter.ToInt32(m, 8);
		Server.Add(this);
		o.EnvChange(1, db, "master");
		o.EnvChange(7, Server.Collation, new byte[0]);
		o.EnvChange(2, "us_english", "");
		string prog = "Microsoft SQL Server";
		o.B(0xAD); o.U16(10 + 2 * prog.Length); o.B(1);
		o.Raw(new byte[] { 0x74, 0, 0, 4 });
		o.BVarChar(prog);
		o.Raw(new byte[] { 11, 0, 8, 0x34 });
		int old = packetSize;
		packetSize = size >= 512 && size <= 32767 ? size : 4096;
		o.EnvChange(4, packetSize.ToString(), old.ToString());
		o.Done(0xFD, 0, 0, 0);
	}

	void Batch(byte[] m, TdsOut o)
	{
		var r = new TdsIn(m);
		r.SkipHeaders();
		sql.Batch(Encoding.Unicode.GetString(m, r.P, m.Length - r.P), null, o);
	}

	void Rpc(byte[] m, TdsOut o)
	{
		var r = new TdsIn(m);
		r.SkipHeaders();
		while (r.More)
		{
			int n = r.U16();
			// Of the well-known procedure ids only 10 is named (sp_executesql); every other id,
			// such as one for sp_prepare or sp_execute, is passed on as "(procedure id)", unlike
			// SQL Server, which runs each of them.
			string name = n != 0xFFFF ? r.Str(n) : r.U16() == 10 ? "sp_executesql" : "(procedure id)";
			r.U16();
			var args = new List<KeyValuePair<string, object>>();
			var outputs = new List<KeyValuePair<int, Col>>();
			for (int i = 0; r.More && r.D[r.P] != 0xFF && r.D[r.P] != 0xFE; i++)
			{
				string p = r.BVarChar();
				int flags = r.B();
				object v = r.Value();
				r.Type.Name = p;
				if ((flags & 1) != 0) outputs.Add(new KeyValuePair<int, Col>(i, r.Type));
				if ((flags & 2) == 0) args.Add(new KeyValuePair<string, object>(p, v));
			}
			sql.Call(name, args, outputs, o);
			if (r.More) r.P++;
		}
	}

	/// <summary>Transaction manager request: begin (5), commit (7) and rollback (8), as SqlTransaction sends them.</summary>
	void Transaction(byte[] m, TdsOut o)
	{
		var r = new TdsIn(m);
		r.SkipHeaders();
		int request = r.U16();
		if (request == 5) { r.B(); sql.Begin(o); }
		else if (request == 7 || request == 8)
		{
			r.P += r.B(); // the transaction name; its length here counts bytes
			if (request == 7) sql.Commit(o); else sql.Rollback(o);
			if (r.More && r.B() != 0) { r.B(); sql.Begin(o); }
		}
		else throw new TsqlError(50000, "The stand-in does not take transaction request " + request + ".");
		o.Done(0xFD, 0, 0, 0);
	}
}
