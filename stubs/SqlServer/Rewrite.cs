// SqlServer stand-in: the T-SQL tokenizer and the plain rewrite of one statement into SQLite's dialect
// (TOP, [names], DELETE without FROM, string +, CAST/CONVERT, 0x literals, master.. names, @@ values,
// inline table-valued functions, T-SQL column types in CREATE TABLE).
// A stand-in for SQL Server for this project's tests and examples, not a database server.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SqlServerStandIn;

partial class Engine
{
	/// <summary>
	/// Only these type names get COLLATE NOCASE in CREATE TABLE and become text in CAST, so a
	/// column of another string type, such as sql_variant, compares case-sensitively here, unlike a
	/// case-insensitive SQL Server collation.
	/// </summary>
	static readonly string[] TextTypes = { "uniqueidentifier", "char", "varchar", "nchar", "nvarchar", "text", "ntext", "sysname" };

	static Tok W(string s) => new Tok(K.Word, s);

	public static List<Tok> Lex(string s)
	{
		var t = new List<Tok>();
		int i = 0, n = s.Length;
		while (i < n)
		{
			char c = s[i];
			int st = i;
			if (char.IsWhiteSpace(c)) i++;
			else if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; }
			else if (c == '/' && i + 1 < n && s[i + 1] == '*') { int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal); i = e < 0 ? n : e + 2; }
			else if (c == '\'' || (c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') t.Add(new Tok(K.Str, Quoted(s, ref i, c == '\'' ? 0 : 1, '\'')));
			else if (c == '[' || c == '"') t.Add(new Tok(K.Quoted, Quoted(s, ref i, 0, c == '[' ? ']' : '"')));
			else if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
			{
				for (i += 2; i < n && Uri.IsHexDigit(s[i]);) i++;
				t.Add(Hex(s.Substring(st + 2, i - st - 2)));
			}
			else if (char.IsDigit(c) || c == '.' && i + 1 < n && char.IsDigit(s[i + 1]))
			{
				while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
				if (i + 1 < n && (s[i] == 'e' || s[i] == 'E') && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+'))
					for (i += 2; i < n && char.IsDigit(s[i]);) i++;
				t.Add(new Tok(K.Num, s.Substring(st, i - st)));
			}
			else if (c == '@' || c == '_' || c == '#' || char.IsLetter(c))
			{
				for (i++; i < n && (char.IsLetterOrDigit(s[i]) || "_@#$".IndexOf(s[i]) >= 0);) i++;
				t.Add(new Tok(c == '@' ? K.Var : K.Word, s.Substring(st, i - st)));
			}
			else
			{
				string two = i + 1 < n ? s.Substring(i, 2) : "";
				i += two is "<=" or ">=" or "<>" or "!=" or "||" ? 2 : 1;
				t.Add(new Tok(K.Op, s.Substring(st, i - st)));
			}
		}
		return t;
	}

	/// <summary>A quoted string or name starting at i (after a prefix of the given length); a doubled closing quote stands for one.</summary>
	static string Quoted(string s, ref int i, int prefix, char close)
	{
		var b = new StringBuilder();
		for (i += prefix + 1; i < s.Length; i++)
		{
			if (s[i] == close && i + 1 < s.Length && s[i + 1] == close) b.Append(s[i++]);
			else if (s[i] == close) { i++; return b.ToString(); }
			else b.Append(s[i]);
		}
		throw new TsqlError(105, "Unclosed quotation mark after the character string '" + b + "'.");
	}

	/// <summary>0x literals: all zeros is the empty GUID (as in "cast(0x00 as uniqueidentifier)"), up to 8 bytes a number, else a blob.</summary>
	static Tok Hex(string h)
	{
		if (h.Trim('0') == "") return new Tok(K.Str, Guid.Empty.ToString());
		if (h.Length <= 16) return new Tok(K.Num, ((long)ulong.Parse(h, NumberStyles.HexNumber)).ToString(CultureInfo.InvariantCulture));
		return W("x'" + (h.Length % 2 == 1 ? "0" : "") + h + "'");
	}

	public static string Text(List<Tok> t)
	{
		var b = new StringBuilder();
		foreach (var k in t)
		{
			if (b.Length > 0) b.Append(' ');
			b.Append(k.K == K.Str ? "'" + k.S.Replace("'", "''") + "'" : k.K == K.Quoted ? "\"" + k.S.Replace("\"", "\"\"") + "\"" : k.S);
		}
		return b.ToString();
	}

	static int Match(List<Tok> t, int i)
	{
		for (int depth = 0; i < t.Count; i++)
		{
			depth += t[i].Op("(") ? 1 : t[i].Op(")") ? -1 : 0;
			if (depth == 0) return i;
		}
		throw new TsqlError(102, "Incorrect syntax: a '(' is not closed.");
	}

	/// <summary>The tokens in [a, b) split at commas outside parentheses.</summary>
	static List<List<Tok>> Split(List<Tok> t, int a, int b)
	{
		var parts = new List<List<Tok>> { new List<Tok>() };
		for (int i = a, depth = 0; i < b; i++)
		{
			depth += t[i].Op("(") ? 1 : t[i].Op(")") ? -1 : 0;
			if (depth == 0 && t[i].Op(",")) parts.Add(new List<Tok>());
			else parts.Last().Add(t[i]);
		}
		return parts;
	}

	/// <summary>Rewrites one statement (or expression) to SQLite. hints gets "alias → type" of CAST(... AS type) AS alias.</summary>
	List<Tok> Rewrite(List<Tok> t, Dictionary<string, string> hints)
	{
		t = Expand(t, 0);
		bool table = t.Count > 1 && t[0].Is("create") && t[1].Is("table");
		var o = new List<Tok>();
		var limits = new List<KeyValuePair<int, List<Tok>>>();
		int depth = 0;
		for (int i = 0; i < t.Count; i++)
		{
			Tok k = t[i], next = i + 1 < t.Count ? t[i + 1] : null;
			string u = k.Low;
			if (k.Op("(") && next != null && next.Is("max") && i + 2 < t.Count && t[i + 2].Op(")")) { i += 2; continue; }
			if (k.Op("(")) depth++;
			else if (k.Op(")")) Limit(o, limits, depth--);
			else if (u == "top" && next != null && i > 0 && (t[i - 1].Is("select") || t[i - 1].Is("distinct")))
			{
				int e = next.Op("(") ? Match(t, i + 1) : i + 1;
				limits.Add(new KeyValuePair<int, List<Tok>>(depth, t.GetRange(i + 1, e - i)));
				i = e;
				continue;
			}
			else if ((u == "cast" || u == "convert") && next != null && next.Op("("))
			{
				int e = Match(t, i + 1);
				o.AddRange(Cast(t, i, e, hints));
				i = e;
				continue;
			}
			else if ((u == "master" || (k.K == K.Word || k.K == K.Quoted) && k.S.Equals("dbo", StringComparison.OrdinalIgnoreCase)) && next != null && next.Op("."))
			{
				if (++i + 1 < t.Count && t[i + 1].Op(".")) i++;
				continue;
			}
			else if (u == "delete" && o.Count == 0 && next != null && !next.Is("from")) { o.Add(k); k = W("FROM"); }
			else if (u == "isnull") k = W("ifnull");
			else if (u == "substring") k = W("substr");
			else if (u == "clustered" || u == "nonclustered") continue;
			else if (u == "collate" && next != null)
			{
				o.Add(k);
				o.Add(W(next.Low is "binary" or "rtrim" or "nocase" ? next.S : "NOCASE"));
				i++;
				continue;
			}
			else if (table && u == "on" && next != null && (next.K == K.Quoted || next.Is("primary"))) { i++; continue; }
			else if (table && u == "with" && next != null && next.Op("(")) { i = Match(t, i + 1); continue; }
			else if (table && depth == 1 && (t[i - 2].Op("(") || t[i - 2].Op(",")) && k.K != K.Str && TextTypes.Contains(k.S.ToLowerInvariant()))
			{
				// T-SQL's default collation is case-insensitive: text and GUID columns get COLLATE NOCASE.
				o.Add(k);
				int j = i + 1;
				if (j < t.Count && t[j].Op("("))
				{
					int e = Match(t, j);
					if (!t[j + 1].Is("max")) o.AddRange(t.GetRange(j, e - j + 1));
					j = e + 1;
				}
				if (!(j < t.Count && t[j].Is("collate"))) { o.Add(W("COLLATE")); o.Add(W("NOCASE")); }
				i = j - 1;
				continue;
			}
			else if (k.Op("+") && (TextOperand(o.LastOrDefault()) || TextOperand(RightOperand(t, i)))) k = new Tok(K.Op, "||");
			else if (k.K == K.Var && k.S.StartsWith("@@")) { o.AddRange(Global(k.S)); continue; }
			o.Add(k);
		}
		Limit(o, limits, 0);
		return o;
	}

	/// <summary>TOP n becomes LIMIT n at the end of the query it belongs to (where its parenthesis closes).</summary>
	static void Limit(List<Tok> o, List<KeyValuePair<int, List<Tok>>> limits, int depth)
	{
		foreach (var l in limits.Where(l => l.Key == depth).ToList())
		{
			o.Add(W("LIMIT"));
			o.AddRange(l.Value);
			limits.Remove(l);
		}
	}

	static Tok RightOperand(List<Tok> t, int i)
	{
		int j = i + 1;
		while (j + 2 < t.Count && t[j + 1].Op(".")) j += 2;
		return j < t.Count ? t[j] : null;
	}

	/// <summary>Whether + next to this operand joins strings: a string literal, a string variable or a text column of the schema.</summary>
	bool TextOperand(Tok k)
	{
		if (k == null) return false;
		if (k.K == K.Str) return true;
		if (k.K == K.Var) return vars.TryGetValue(k.S, out object v) && v is string;
		if (k.K != K.Word && k.K != K.Quoted) return false;
		if (textCols == null)
		{
			textCols = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			using var cmd = db.CreateCommand();
			cmd.CommandText = "SELECT p.name, lower(p.type) FROM sqlite_master AS m JOIN pragma_table_info(m.name) AS p WHERE m.type IN ('table', 'view')";
			using var r = cmd.ExecuteReader();
			while (r.Read())
				if (r.GetString(1).Contains("char") || r.GetString(1).Contains("text")) textCols.Add(r.GetString(0));
		}
		return textCols.Contains(k.S);
	}

	List<Tok> Global(string name)
	{
		switch (name.ToLowerInvariant())
		{
			case "@@rowcount": return Lex(rowCount.ToString(Inv));
			case "@@trancount": return Lex(tranCount.ToString(Inv));
			case "@@spid": return Lex((session?.Spid ?? 0).ToString(Inv));
			case "@@error": return Lex("0");
			case "@@identity": return Lex("last_insert_rowid()");
			default: throw new TsqlError(137, "Must declare the scalar variable \"" + name + "\".");
		}
	}

	/// <summary>CAST(x AS type) and CONVERT(type, x[, style]) from t[i] to the closing parenthesis at e.</summary>
	List<Tok> Cast(List<Tok> t, int i, int e, Dictionary<string, string> hints)
	{
		List<Tok> x, type;
		if (t[i].Is("cast"))
		{
			int at = -1;
			for (int j = i + 2, depth = 0; j < e; j++)
			{
				depth += t[j].Op("(") ? 1 : t[j].Op(")") ? -1 : 0;
				if (depth == 0 && t[j].Is("as")) at = j;
			}
			if (at < 0) throw new TsqlError(102, "Incorrect syntax near 'cast'.");
			x = t.GetRange(i + 2, at - i - 2);
			type = t.GetRange(at + 1, e - at - 1);
		}
		else
		{
			var parts = Split(t, i + 2, e);
			if (parts.Count < 2) throw new TsqlError(102, "Incorrect syntax near 'convert'.");
			(type, x) = (parts[0], parts[1]);
		}
		string ty = type[0].S.ToLowerInvariant();
		if (hints != null && e + 2 < t.Count && t[e + 1].Is("as")) hints[t[e + 2].S] = ty;
		var r = new List<Tok>();
		string[] wrap =
			ty == "uniqueidentifier" ? new[] { "lower(", ")" } :
			TextTypes.Contains(ty) ? new[] { "cast(", "as text)" } :
			ty is "int" or "bigint" or "smallint" or "tinyint" or "bit" ? new[] { "cast(", "as integer)" } :
			ty is "float" or "real" or "decimal" or "numeric" or "money" or "smallmoney" ? new[] { "cast(", "as real)" } :
			ty == "date" ? new[] { "(substr(", ", 1, 10) || ' 00:00:00.000')" } :
			new[] { "(", ")" };
		r.AddRange(Lex(wrap[0]));
		r.AddRange(Rewrite(x, null));
		r.AddRange(Lex(wrap[1]));
		return r;
	}

	/// <summary>Inline table-valued functions: "fn(args)" becomes "(body)" with the arguments put in place of the parameters.</summary>
	List<Tok> Expand(List<Tok> t, int level)
	{
		if (funcs.Count == 0) return t;
		var o = new List<Tok>();
		bool changed = false;
		for (int i = 0; i < t.Count; i++)
		{
			if ((t[i].K == K.Word || t[i].K == K.Quoted) && i + 1 < t.Count && t[i + 1].Op("(") && funcs.TryGetValue(t[i].S, out string def))
			{
				int e = Match(t, i + 1);
				var args = Split(t, i + 2, e);
				var f = Lex(def);
				var ps = new List<KeyValuePair<string, List<Tok>>>();
				int b = Header(f, ps);
				while (b < f.Count && (f[b].Is("return") || f[b].Is("begin"))) b++;
				var body = f.GetRange(b, f.Count - b);
				if (body.Count > 0 && body[0].Op("(") && Match(body, 0) == body.Count - 1) body = body.GetRange(1, body.Count - 2);
				o.Add(new Tok(K.Op, "("));
				foreach (var k in body)
				{
					int p = k.K == K.Var ? ps.FindIndex(q => q.Key.Equals(k.S, StringComparison.OrdinalIgnoreCase)) : -1;
					if (p >= 0 && p < args.Count) { o.Add(new Tok(K.Op, "(")); o.AddRange(args[p]); o.Add(new Tok(K.Op, ")")); }
					else o.Add(k);
				}
				o.Add(new Tok(K.Op, ")"));
				i = e;
				changed = true;
			}
			else o.Add(t[i]);
		}
		// Expansion fails with error 217 once a tenth round still finds a function call, a much
		// lower nesting limit than SQL Server's 32 levels.
		if (changed && level > 8) throw new TsqlError(217, "Functions nest too deep.");
		return changed ? Expand(o, level + 1) : o;
	}
}
