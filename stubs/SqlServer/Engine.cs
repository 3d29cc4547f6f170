// SqlServer stand-in: runs the T-SQL of one session on its SQLite file. Control flow (IF/ELSE, BEGIN..END,
// DECLARE/SET, EXEC, RETURN), stored procedures, inline table-valued functions, transactions and KILL are
// handled here; every other statement is rewritten to SQLite's dialect (Rewrite) and run by SQLite.
// A stand-in for SQL Server for this project's tests and examples, not a database server.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlServerStandIn;

enum K { Word, Quoted, Var, Str, Num, Op }

class Tok
{
	public K K;
	public string S;
	public Tok(K k, string s) { K = k; S = s; }
	public bool Is(string w) => K == K.Word && S.Equals(w, StringComparison.OrdinalIgnoreCase);
	public bool Op(string o) => K == K.Op && S == o;
	public string Low => K == K.Word ? S.ToLowerInvariant() : "";
}

partial class Engine
{
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
	static readonly HashSet<string> Starts = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
	{
		"select", "insert", "update", "delete", "if", "else", "begin", "end", "declare", "set", "exec", "execute",
		"create", "drop", "alter", "kill", "print", "return", "commit", "rollback", "while", "truncate"
	};

	readonly Session session;
	readonly SqliteConnection db;
	TdsOut o;
	Dictionary<string, object> vars;
	int inProc, rowCount, ret, tranCount;
	bool stop, noCount;
	long tran;
	HashSet<string> textCols;
	Dictionary<string, string> funcs;

	public Engine(Session s, SqliteConnection c, string dbName)
	{
		session = s;
		db = c;
		// NEWID here gives the GUID as text, and GETDATE gives text in the yyyy-MM-dd HH:mm:ss.fff
		// form. SQL Server instead returns a uniqueidentifier and a datetime value.
		c.CreateFunction("newid", () => Guid.NewGuid().ToString());
		c.CreateFunction("getdate", () => Server.DateText(DateTime.Now));
		c.CreateFunction("len", (string v) => v?.TrimEnd(' ').Length);
		c.CreateFunction("year", (string v) => v == null ? (int?)null : DateTime.Parse(v, Inv).Year);
		c.CreateFunction("month", (string v) => v == null ? (int?)null : DateTime.Parse(v, Inv).Month);
		c.CreateFunction("day", (string v) => v == null ? (int?)null : DateTime.Parse(v, Inv).Day);
		// CHARINDEX is registered with two arguments only and always ignores case. SQL Server also
		// accepts a third start-position argument and compares by the collation.
		c.CreateFunction("charindex", (string f, string v) => f == null || v == null ? (int?)null : v.IndexOf(f, StringComparison.OrdinalIgnoreCase) + 1);
		c.CreateFunction("db_name", () => dbName);
		c.CreateFunction("db_name", (long id) => Server.DbName(id));
		c.CreateFunction("db_id", () => Server.DbId(dbName));
		c.CreateFunction("db_id", (string n) => Server.DbIdIfExists(n));
	}

	public void Close() => db.Dispose();

	public void Batch(string sql, Dictionary<string, object> args, TdsOut output)
	{
		Start(output, args);
		Block(Lex(sql));
	}

	/// <summary>An RPC: sp_executesql (how SqlClient sends text with parameters) or a stored procedure by name.</summary>
	public void Call(string name, List<KeyValuePair<string, object>> args, List<KeyValuePair<int, Col>> outputs, TdsOut output)
	{
		Start(output, null);
		name = name.Split('.').Last().Trim('[', ']');
		Dictionary<string, object> locals = vars;
		if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
		{
			for (int i = 2; i < args.Count; i++) vars[At(args[i].Key)] = args[i].Value;
			inProc = 1;
			Block(Lex(args.Count > 0 ? Convert.ToString(args[0].Value, Inv) : ""));
		}
		else
		{
			int status = Proc(name, args, out locals);
			o.B(0x79);
			o.I32(status);
		}
		foreach (var p in outputs) p.Value.Output(o, p.Key, locals.TryGetValue(At(p.Value.Name), out object v) ? v : null);
		o.Done(0xFE, 0, 0, 0);
	}

	void Start(TdsOut output, Dictionary<string, object> args)
	{
		o = output;
		vars = new Dictionary<string, object>(args ?? new Dictionary<string, object>(), StringComparer.OrdinalIgnoreCase);
		inProc = ret = 0;
		stop = false;
		textCols = null;
		funcs = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		using var cmd = db.CreateCommand();
		cmd.CommandText = "SELECT name, def FROM tsql_modules WHERE kind = 'F'";
		using var r = cmd.ExecuteReader();
		while (r.Read()) funcs[r.GetString(0)] = r.GetString(1);
	}

	static string At(string name) => name.StartsWith("@") ? name : "@" + name;

	// ---- transactions: one SQLite transaction per session; nested BEGINs only count, as @@TRANCOUNT does ----

	public void Begin(TdsOut t)
	{
		if (tranCount > 0) { tranCount++; return; }
		Raw("BEGIN IMMEDIATE");
		tranCount = 1;
		tran = Server.NextTran();
		t.EnvChange(8, BitConverter.GetBytes(tran), new byte[0]);
	}

	public void Commit(TdsOut t)
	{
		if (tranCount == 0) throw new TsqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
		if (--tranCount > 0) return;
		Raw("COMMIT");
		t.EnvChange(9, new byte[0], BitConverter.GetBytes(tran));
	}

	public void Rollback(TdsOut t)
	{
		if (tranCount == 0) throw new TsqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
		Reset();
		t.EnvChange(10, new byte[0], BitConverter.GetBytes(tran));
	}

	/// <summary>Rolls back what is open (connection reset, or ROLLBACK).</summary>
	public void Reset()
	{
		if (tranCount == 0) return;
		tranCount = 0;
		try { Raw("ROLLBACK"); } catch (SqliteException) { }
	}

	void Raw(string sql)
	{
		using var cmd = db.CreateCommand();
		cmd.CommandText = sql;
		cmd.ExecuteNonQuery();
	}

	// ---- statements ----

	void Block(List<Tok> t)
	{
		for (int i = 0; i < t.Count;) i = Run(t, i, true);
	}

	/// <summary>Runs (or, when exec is false, only steps over) the statement at i; returns the index after it.</summary>
	int Run(List<Tok> t, int i, bool exec)
	{
		exec = exec && !stop;
		if (t[i].Op(";")) return i + 1;
		if (t[i].Is("if"))
		{
			int c = End(t, i);
			if (c >= t.Count) throw new TsqlError(102, "Incorrect syntax near 'IF'.");
			bool yes = exec && Truth(t.GetRange(i + 1, c - i - 1));
			int j = Run(t, c, exec && yes);
			if (j < t.Count && t[j].Is("else")) j = Run(t, j + 1, exec && !yes);
			return j;
		}
		if (t[i].Is("begin") && !(i + 1 < t.Count && (t[i + 1].Is("tran") || t[i + 1].Is("transaction"))))
		{
			int j = i + 1;
			while (j < t.Count && !t[j].Is("end")) j = Run(t, j, exec);
			return Math.Min(j + 1, t.Count);
		}
		int e = End(t, i);
		if (exec) Exec(t.GetRange(i, e - i));
		return e < t.Count && t[e].Op(";") ? e + 1 : e;
	}

	/// <summary>Where the statement starting at i ends: at ';' or at the next statement keyword outside parentheses.</summary>
	static int End(List<Tok> t, int i)
	{
		string first = t[i].Low;
		if ((first == "create" || first == "alter") && i + 1 < t.Count && t[i + 1].Low is "proc" or "procedure" or "function" or "view" or "trigger")
			return t.Count;
		int depth = 0, cases = 0;
		bool select = false, set = false;
		for (int j = i + 1; j < t.Count; j++)
		{
			if (t[j].Op("(")) depth++;
			else if (t[j].Op(")")) depth--;
			else if (depth == 0 && t[j].Op(";")) return j;
			if (depth > 0 || t[j].K != K.Word) continue;
			string u = t[j].Low;
			if (u == "case") cases++;
			else if (u == "end" && cases > 0) cases--;
			else if (u == "values") select = true;
			else if (Starts.Contains(u))
			{
				if (u == "select" && (t[j - 1].Low is "union" or "all" or "except" or "intersect" || (first == "insert" || first == "with") && !select)) select = true;
				else if (u == "set" && first == "update" && !set) set = true;
				else return j;
			}
		}
		return t.Count;
	}

	void Exec(List<Tok> st)
	{
		switch (st[0].Low)
		{
			case "declare":
				foreach (var p in Split(st, 1, st.Count))
				{
					if (p.Count == 0 || p[0].K != K.Var) throw new TsqlError(102, "Incorrect syntax near 'DECLARE'.");
					int eq = p.FindIndex(k => k.Op("="));
					vars[p[0].S] = eq < 0 ? null : Eval(p.GetRange(eq + 1, p.Count - eq - 1));
				}
				return;
			case "set":
				if (st.Count > 2 && st[1].K == K.Var && st[2].Op("=")) vars[st[1].S] = Eval(st.GetRange(3, st.Count - 3));
				else if (st.Count > 2 && st[1].Is("nocount")) noCount = st[2].Is("on");
				return;
			case "exec": case "execute": ExecProc(st); return;
			// PRINT is dropped without output, whereas SQL Server sends its text to the client as
			// an informational message.
			case "print": return;
			case "return":
				if (st.Count > 1) ret = Convert.ToInt32(Eval(st.GetRange(1, st.Count - 1)), Inv);
				stop = true;
				return;
			case "begin": Begin(o); return;
			case "commit": Commit(o); return;
			case "rollback": Rollback(o); return;
			case "kill":
				if (st.Count != 2 || st[1].K != K.Num) throw new TsqlError(102, "Incorrect syntax near 'kill'.");
				string err = Server.Kill(int.Parse(st[1].S, Inv), session);
				if (err != null) throw new TsqlError(err.StartsWith("Cannot") ? 6104 : 6106, err);
				return;
			case "create": case "alter": case "drop":
				if (Module(st)) return;
				break;
		}
		Query(st);
	}

	/// <summary>CREATE/ALTER/DROP PROCEDURE or FUNCTION: kept as text in the table tsql_modules of the database file.</summary>
	bool Module(List<Tok> st)
	{
		string kind = st.Count < 3 ? null : st[1].Low is "proc" or "procedure" ? "P" : st[1].Is("function") ? "F" : null;
		if (kind == null) return false;
		string name = st[2].S;
		for (int i = 3; i + 1 < st.Count && st[i].Op("."); i += 2) name = st[i + 1].S;
		using var cmd = db.CreateCommand();
		cmd.Parameters.AddWithValue("@n", name);
		cmd.Parameters.AddWithValue("@k", kind);
		cmd.Parameters.AddWithValue("@d", Text(st));
		cmd.CommandText = "SELECT count(*) FROM tsql_modules WHERE name = @n";
		bool exists = (long)cmd.ExecuteScalar() > 0;
		if (st[0].Is("create") && exists) throw new TsqlError(2714, "There is already an object named '" + name + "' in the database.");
		if (!st[0].Is("create") && !exists) throw new TsqlError(3701, "Cannot drop or alter '" + name + "', because it does not exist.");
		cmd.CommandText = st[0].Is("drop") ? "DELETE FROM tsql_modules WHERE name = @n" : "INSERT OR REPLACE INTO tsql_modules VALUES(@n, @k, @d)";
		cmd.ExecuteNonQuery();
		if (kind == "F") funcs[name] = Text(st);
		if (st[0].Is("drop")) funcs.Remove(name);
		return true;
	}

	/// <summary>The parameters (name, default) of a stored module; returns the index of its body, after AS.</summary>
	static int Header(List<Tok> t, List<KeyValuePair<string, List<Tok>>> ps)
	{
		int i = 3;
		while (i + 1 < t.Count && t[i].Op(".")) i += 2;
		int a = i, depth = 0;
		for (; i < t.Count && !(depth == 0 && (t[i].Is("as") || t[i].Is("returns") || t[i].Is("with"))); i++)
			depth += t[i].Op("(") ? 1 : t[i].Op(")") ? -1 : 0;
		int b = i;
		if (b > a && t[a].Op("(") && Match(t, a) == b - 1) { a++; b--; }
		if (b > a)
			foreach (var p in Split(t, a, b))
			{
				int eq = p.FindIndex(k => k.Op("="));
				var def = eq < 0 ? null : p.GetRange(eq + 1, p.Count - eq - 1);
				while (def != null && def.Count > 0 && def.Last().Low is "output" or "out" or "readonly") def.RemoveAt(def.Count - 1);
				ps.Add(new KeyValuePair<string, List<Tok>>(p[0].S, def));
			}
		while (i < t.Count && !t[i].Is("as")) i++;
		return i + 1;
	}

	int Proc(string name, List<KeyValuePair<string, object>> args, out Dictionary<string, object> v)
	{
		string def;
		using (var cmd = db.CreateCommand())
		{
			cmd.CommandText = "SELECT def FROM tsql_modules WHERE name = @n AND kind = 'P'";
			cmd.Parameters.AddWithValue("@n", name);
			def = cmd.ExecuteScalar() as string ?? throw new TsqlError(2812, "Could not find stored procedure '" + name + "'.");
		}
		if (inProc >= 32) throw new TsqlError(217, "Maximum stored procedure nesting level exceeded (limit 32).");
		var t = Lex(def);
		var ps = new List<KeyValuePair<string, List<Tok>>>();
		int body = Header(t, ps);
		v = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Count; i++)
		{
			string n = args[i].Key;
			if (string.IsNullOrEmpty(n))
			{
				if (i >= ps.Count) throw new TsqlError(8144, "Procedure or function " + name + " has too many arguments specified.");
				n = ps[i].Key;
			}
			v[At(n)] = args[i].Value;
		}
		// A parameter with neither a default nor an argument gets null here, where SQL Server
		// refuses the call because the parameter was not supplied. A named argument that matches
		// no parameter is also kept without error, while SQL Server rejects it.
		foreach (var p in ps)
			if (!v.ContainsKey(p.Key)) v[p.Key] = p.Value == null ? null : Eval(p.Value);
		var saved = (vars, stop, ret, noCount);
		(vars, stop, ret) = (v, false, 0);
		inProc++;
		try
		{
			Block(t.GetRange(body, t.Count - body));
			return ret;
		}
		finally
		{
			inProc--;
			(vars, stop, ret, noCount) = saved;
		}
	}

	void ExecProc(List<Tok> st)
	{
		int i = 1;
		string target = null;
		if (i + 1 < st.Count && st[i].K == K.Var && st[i + 1].Op("=")) { target = st[i].S; i += 2; }
		if (i >= st.Count) throw new TsqlError(102, "Incorrect syntax near 'EXEC'.");
		string name = st[i++].S;
		for (; i + 1 < st.Count && st[i].Op("."); i += 2) name = st[i + 1].S;
		var args = new List<KeyValuePair<string, object>>();
		if (i < st.Count)
			foreach (var p in Split(st, i, st.Count))
			{
				var q = p;
				string n = null;
				if (q.Count > 2 && q[0].K == K.Var && q[1].Op("=")) { n = q[0].S; q = q.GetRange(2, q.Count - 2); }
				if (q.Count > 1 && q.Last().Low is "output" or "out") q.RemoveAt(q.Count - 1);
				if (q.Count == 1 && q[0].Is("default")) continue;
				args.Add(new KeyValuePair<string, object>(n, Eval(q)));
			}
		int status = Proc(name, args, out _);
		if (target != null) vars[target] = (long)status;
	}

	/// <summary>Runs one statement in SQLite: a result set (COLMETADATA, ROW..., DONE) or a row count (DONE).</summary>
	void Query(List<Tok> st)
	{
		var names = new List<string>();
		if (st[0].Is("select") && st.Count > 2 && st[1].K == K.Var && st[2].Op("=")) st = Assignments(st, names);
		var hints = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		using var cmd = Command(Rewrite(st, hints));
		using var r = cmd.ExecuteReader();
		string first = st[0].Low;
		if (first is "create" or "alter" or "drop") textCols = null;
		if (r.FieldCount == 0)
		{
			rowCount = Math.Max(0, r.RecordsAffected);
			Done(first == "insert" ? 0xC3 : first == "delete" ? 0xC4 : first == "update" ? 0xC5 : 0, rowCount);
			return;
		}
		var decl = new string[r.FieldCount];
		raw.sqlite3_prepare_v2(db.Handle, cmd.CommandText, out sqlite3_stmt types);
		using (types)
			for (int i = 0; i < decl.Length; i++)
				decl[i] = hints.TryGetValue(r.GetName(i), out string h) ? h : raw.sqlite3_column_decltype(types, i).utf8_to_string();
		var rows = new List<object[]>();
		while (r.Read())
		{
			var row = new object[r.FieldCount];
			r.GetValues(row);
			rows.Add(row);
		}
		rowCount = rows.Count;
		if (names.Count > 0)
		{
			if (rows.Count > 0)
				for (int i = 0; i < names.Count; i++) vars[names[i]] = Norm(rows.Last()[i]);
			return;
		}
		var cols = new Col[decl.Length];
		var part = new TdsOut();
		part.B(0x81);
		part.U16(cols.Length);
		for (int i = 0; i < cols.Length; i++) (cols[i] = Col.Make(r.GetName(i), decl[i], rows, i)).Meta(part);
		foreach (var row in rows)
		{
			part.B(0xD1);
			for (int i = 0; i < cols.Length; i++) cols[i].Value(part, row[i]);
		}
		o.Raw(part.Buf.ToArray());
		Done(0xC1, rows.Count);
	}

	/// <summary>SELECT @a = x, @b = y FROM ...: the select without the targets; names gets the targets.</summary>
	static List<Tok> Assignments(List<Tok> st, List<string> names)
	{
		var l = new List<Tok>();
		int depth = 0;
		bool list = true;
		for (int i = 0; i < st.Count; i++)
		{
			depth += st[i].Op("(") ? 1 : st[i].Op(")") ? -1 : 0;
			if (depth == 0 && st[i].Is("from")) list = false;
			if (list && depth == 0 && st[i].K == K.Var && i + 1 < st.Count && st[i + 1].Op("=") && (st[i - 1].Is("select") || st[i - 1].Op(",")))
			{
				names.Add(st[i++].S);
				continue;
			}
			l.Add(st[i]);
		}
		return l;
	}

	void Done(int curCmd, long count)
	{
		bool counted = curCmd != 0 && !noCount;
		o.Done(inProc > 0 ? 0xFF : 0xFD, counted ? 0x10 : 0, curCmd, counted ? count : 0);
	}

	/// <summary>The value of an expression, computed by SQLite.</summary>
	object Eval(List<Tok> e)
	{
		var l = new List<Tok> { new Tok(K.Word, "SELECT") };
		l.AddRange(e);
		using var cmd = Command(Rewrite(l, null));
		using var r = cmd.ExecuteReader();
		return r.Read() ? Norm(r.GetValue(0)) : null;
	}

	bool Truth(List<Tok> cond)
	{
		var l = new List<Tok> { new Tok(K.Word, "CASE"), new Tok(K.Word, "WHEN") };
		l.AddRange(cond);
		l.AddRange(Lex("THEN 1 ELSE 0 END"));
		return Equals(Eval(l), 1L);
	}

	static object Norm(object v) => v is DBNull ? null : v;

	/// <summary>A SQLite command for rewritten tokens; every @name is bound from the variables, whatever its case.</summary>
	SqliteCommand Command(List<Tok> rw)
	{
		if (rw.Exists(k => k.Is("sysdatabases") || k.Is("sysprocesses"))) Server.Catalog(db);
		var cmd = db.CreateCommand();
		cmd.CommandText = Text(rw);
		foreach (var k in rw)
			if (k.K == K.Var && !cmd.Parameters.Contains(k.S))
				cmd.Parameters.AddWithValue(k.S, vars.TryGetValue(k.S, out object v) && v != null ? v : DBNull.Value);
		return cmd;
	}
}
