// SqlServer stand-in: TDS tokens and values (MS-TDS 2.2.7).
// A stand-in for SQL Server for this project's tests and examples, not a database server.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

/// <summary>Builds the token stream of one server response.</summary>
class TdsOut
{
	public MemoryStream Buf = new MemoryStream();
	long lastDone = -1;

	public void B(int v) { Buf.WriteByte((byte)v); }
	public void U16(int v) { B(v); B(v >> 8); }
	public void I32(int v) { U16(v); U16(v >> 16); }
	public void I64(long v) { I32((int)v); I32((int)(v >> 32)); }
	public void Raw(byte[] b) { Buf.Write(b, 0, b.Length); }
	public void BVarChar(string s) { B(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }
	public void UsVarChar(string s) { U16(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }

	public void EnvChange(int type, string newValue, string oldValue)
	{
		B(0xE3); U16(3 + 2 * (newValue.Length + oldValue.Length)); B(type); BVarChar(newValue); BVarChar(oldValue);
	}

	public void EnvChange(int type, byte[] newValue, byte[] oldValue)
	{
		B(0xE3); U16(3 + newValue.Length + oldValue.Length); B(type);
		B(newValue.Length); Raw(newValue); B(oldValue.Length); Raw(oldValue);
	}

	/// <summary>DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF); every one is sent with MORE until Finish.</summary>
	public void Done(int token, int status, int curCmd, long count)
	{
		B(token); lastDone = Buf.Position; U16(status | 1); U16(curCmd); I64(count);
	}

	public void Error(int number, string message, int severity = 16)
	{
		if (message.Length > 4000) message = message.Substring(0, 4000);
		B(0xAA); U16(4 + 1 + 1 + 2 + 2 * message.Length + 1 + 2 * Server.Name.Length + 1 + 4);
		// The state and the line number are always 1 and the procedure name is always empty,
		// unlike SQL Server, which reports the line and procedure of the failing statement.
		I32(number); B(1); B(severity); UsVarChar(message); BVarChar(Server.Name); B(0); I32(1);
	}

	/// <summary>The response bytes: the last DONE loses its MORE bit; a final DONE is added if tokens follow it.</summary>
	public byte[] Finish()
	{
		if (lastDone < 0 || Buf.Length > lastDone + 12) Done(0xFD, 0, 0, 0);
		byte[] b = Buf.ToArray();
		b[lastDone] &= 0xFE;
		return b;
	}
}

/// <summary>Reads a client message: headers, strings and parameter values.</summary>
class TdsIn
{
	public static readonly DateTime Epoch = new DateTime(1900, 1, 1);
	public byte[] D;
	public int P;

	public TdsIn(byte[] d) { D = d; }
	public bool More => P < D.Length;
	public int B() => D[P++];
	public int U16() { P += 2; return D[P - 2] | D[P - 1] << 8; }
	public int I32() { P += 4; return BitConverter.ToInt32(D, P - 4); }
	public byte[] Bytes(int n) { var b = new byte[n]; Array.Copy(D, P, b, 0, n); P += n; return b; }
	public string Str(int chars) => Encoding.Unicode.GetString(Bytes(2 * chars));
	public string BVarChar() => Str(B());

	/// <summary>Skips ALL_HEADERS (transaction descriptor and the like): one transaction per session here.</summary>
	public void SkipHeaders() { P += BitConverter.ToInt32(D, P); }

	/// <summary>The TDS type of the last value read, for sending an OUTPUT parameter back.</summary>
	public Col Type;

	/// <summary>A parameter's TYPE_INFO and value, as the value SQLite stores (long, double, string, byte[] or null).</summary>
	public object Value()
	{
		int t = B();
		Type = new Col
		{
			T = t == 0x26 ? 'i' : t == 0x68 ? 'b' : t == 0x6D ? 'f' : t is 0x6E or 0x6A or 0x6C ? 'd' : t == 0x6F ? 't' : t == 0x24 ? 'g' : t is 0xA5 or 0xAD or 0x22 ? 'x' : 's',
			Size = D[P],
			Scale = t == 0x6E ? 4 : t is 0x6A or 0x6C ? D[P + 2] : 0
		};
		switch (t)
		{
			case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
			{
				B();
				int n = B(), p = P;
				if (n == 0) return null;
				P += n;
				switch (t)
				{
					case 0x26: return n == 1 ? D[p] : n == 2 ? BitConverter.ToInt16(D, p) : n == 4 ? BitConverter.ToInt32(D, p) : BitConverter.ToInt64(D, p);
					case 0x68: return D[p] != 0 ? 1L : 0L;
					case 0x6D: return n == 4 ? BitConverter.ToSingle(D, p) : BitConverter.ToDouble(D, p);
					case 0x6E: return n == 4 ? BitConverter.ToInt32(D, p) / 10000.0 : ((long)BitConverter.ToInt32(D, p) << 32 | BitConverter.ToUInt32(D, p + 4)) / 10000.0;
					case 0x6F:
						return Server.DateText(n == 4
							? Epoch.AddDays(BitConverter.ToUInt16(D, p)).AddMinutes(BitConverter.ToUInt16(D, p + 2))
							: Epoch.AddDays(BitConverter.ToInt32(D, p)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(D, p + 4) / 0.3)));
					default: return new Guid(Slice(p, 16)).ToString();
				}
			}
			case 0x6A: case 0x6C:
			{
				B(); B();
				int scale = B(), n = B();
				if (n == 0) return null;
				bool positive = D[P] == 1;
				var magnitude = new BigInteger(Slice(P + 1, n - 1), isUnsigned: true);
				P += n;
				if (!positive) magnitude = -magnitude;
				if (scale == 0 && magnitude >= long.MinValue && magnitude <= long.MaxValue) return (long)magnitude;
				return (double)magnitude / Math.Pow(10, scale);
			}
			case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD: case 0x23: case 0x63: case 0x22:
			{
				bool isLong = t == 0x23 || t == 0x63 || t == 0x22, binary = t == 0xA5 || t == 0xAD || t == 0x22;
				int max = isLong ? I32() : U16();
				if (!binary) P += 5;
				byte[] b;
				if (max == 0xFFFF && !isLong) b = Plp();
				else
				{
					int n = isLong ? I32() : U16();
					b = n == -1 || (!isLong && n == 0xFFFF) ? null : Bytes(n);
				}
				if (b == null || binary) return b;
				return t == 0xE7 || t == 0xEF || t == 0x63 ? Encoding.Unicode.GetString(b) : Server.Ansi.GetString(b);
			}
			default:
				// Parameters of other TDS types, such as date, time, datetime2, datetimeoffset,
				// xml or table-valued ones, are refused here, although SQL Server takes them.
				throw new TsqlError(8016, "The stand-in does not take parameters of TDS type 0x" + t.ToString("X2") + ".");
		}
	}

	byte[] Slice(int p, int n) { var b = new byte[n]; Array.Copy(D, p, b, 0, n); return b; }

	byte[] Plp()
	{
		if (BitConverter.ToUInt64(D, P) == ulong.MaxValue) { P += 8; return null; }
		P += 8;
		var ms = new MemoryStream();
		for (int n = I32(); n != 0; n = I32()) ms.Write(Bytes(n), 0, n);
		return ms.ToArray();
	}
}

/// <summary>A result column and the TDS type it is sent as: i intN, b bit, f float, d decimal, t datetime, g guid, s nvarchar(max), x varbinary(max).</summary>
class Col
{
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
	public string Name;
	public char T;
	public int Size, Scale;

	/// <summary>The type follows the declared type of the column in the schema, else the values' own SQLite types.</summary>
	public static Col Make(string name, string decl, List<object[]> rows, int i)
	{
		var c = new Col { Name = name, T = 's' };
		string d = string.IsNullOrEmpty(decl) ? ByValues(rows, i) : decl.ToLowerInvariant();
		if (d.StartsWith("uniqueidentifier")) c.T = 'g';
		else if (d.StartsWith("bigint")) { c.T = 'i'; c.Size = 8; }
		else if (d.StartsWith("smallint")) { c.T = 'i'; c.Size = 2; }
		else if (d.StartsWith("tinyint")) { c.T = 'i'; c.Size = 1; }
		else if (d.StartsWith("bit")) c.T = 'b';
		else if (d.Contains("int")) { c.T = 'i'; c.Size = 4; }
		else if (d.StartsWith("float") || d.StartsWith("double")) { c.T = 'f'; c.Size = 8; }
		else if (d.StartsWith("real")) { c.T = 'f'; c.Size = 4; }
		else if (d.Contains("money") || d.StartsWith("decimal") || d.StartsWith("numeric"))
		{
			c.T = 'd';
			string[] ps = d.Split('(', ',', ')');
			c.Scale = d.Contains("money") ? 4 : ps.Length > 2 ? int.Parse(ps[2].Trim(), Inv) : ps.Length > 1 ? 0 : -1;
			if (c.Scale < 0)
				foreach (var r in rows)
					if (!(r[i] is DBNull)) c.Scale = Math.Min(10, Math.Max(c.Scale, decimal.GetBits(Convert.ToDecimal(r[i], Inv))[3] >> 16 & 0xFF));
			c.Scale = Math.Max(0, c.Scale);
		}
		else if (d.Contains("date") || d.Contains("time")) c.T = 't';
		else if (d.Contains("binary") || d.Contains("image") || d == "blob") c.T = 'x';
		return c;
	}

	static string ByValues(List<object[]> rows, int i)
	{
		string t = null;
		foreach (var r in rows)
		{
			object v = r[i];
			if (v is DBNull) continue;
			string k = v is long l ? (l >= int.MinValue && l <= int.MaxValue ? "int" : "bigint") : v is double ? "float" : v is byte[] ? "blob" : "nvarchar";
			t = t == null || t == k ? k : Number(t) && Number(k) ? (t == "float" || k == "float" ? "float" : "bigint") : "nvarchar";
		}
		return t ?? "nvarchar";
	}

	static bool Number(string type) => type is "int" or "bigint" or "float";

	public void Meta(TdsOut o)
	{
		TypeInfo(o);
		o.BVarChar(Name);
	}

	/// <summary>RETURNVALUE of an OUTPUT parameter.</summary>
	public void Output(TdsOut o, int ordinal, object v)
	{
		o.B(0xAC); o.U16(ordinal); o.BVarChar(Name); o.B(1);
		TypeInfo(o);
		Value(o, v);
	}

	void TypeInfo(TdsOut o)
	{
		o.I32(0);
		o.U16(1);
		switch (T)
		{
			case 'i': o.B(0x26); o.B(Size); break;
			case 'b': o.B(0x68); o.B(1); break;
			case 'f': o.B(0x6D); o.B(Size); break;
			// Decimal columns are always sent with precision 38, whatever precision the schema
			// declares, unlike SQL Server, which sends the declared precision.
			case 'd': o.B(0x6A); o.B(17); o.B(38); o.B(Scale); break;
			// Every date or time column is sent as an 8-byte datetime, so date, time and datetime2
			// values come back with datetime's 1/300-second steps, unlike SQL Server, which keeps
			// each type.
			case 't': o.B(0x6F); o.B(8); break;
			case 'g': o.B(0x24); o.B(16); break;
			// Every text column is sent as nvarchar(max) with the server collation, and binary
			// columns as varbinary(max), so a declared length such as varchar(10) never reaches
			// the client, unlike SQL Server.
			case 's': o.B(0xE7); o.U16(0xFFFF); o.Raw(Server.Collation); break;
			default: o.B(0xA5); o.U16(0xFFFF); break;
		}
	}

	public void Value(TdsOut o, object v)
	{
		if (v is DBNull || v == null)
		{
			if (T == 's' || T == 'x') o.I64(-1); else o.B(0);
			return;
		}
		switch (T)
		{
			case 'i':
				long n = Convert.ToInt64(v, Inv);
				o.B(Size);
				if (Size == 1) o.B(checked((byte)n));
				else if (Size == 2) o.U16(checked((short)n));
				else if (Size == 4) o.I32(checked((int)n));
				else o.I64(n);
				break;
			case 'b':
				o.B(1);
				o.B(v is string s ? (s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase) ? 1 : 0) : Convert.ToDouble(v, Inv) != 0 ? 1 : 0);
				break;
			case 'f':
				double f = Convert.ToDouble(v, Inv);
				o.B(Size);
				if (Size == 4) o.I32(BitConverter.SingleToInt32Bits((float)f)); else o.I64(BitConverter.DoubleToInt64Bits(f));
				break;
			case 'd':
				decimal m = Math.Round(Convert.ToDecimal(v, Inv), Scale);
				byte[] mag = new BigInteger(Math.Abs(m) * (decimal)Math.Pow(10, Scale)).ToByteArray(isUnsigned: true);
				o.B(17); o.B(m < 0 ? 0 : 1); o.Raw(mag); o.Raw(new byte[16 - mag.Length]);
				break;
			case 't':
				DateTime dt = v is string ds ? DateTime.Parse(ds, Inv) : TdsIn.Epoch.AddDays(Convert.ToDouble(v, Inv));
				int days = (dt.Date - TdsIn.Epoch).Days;
				long ticks = (long)Math.Round(dt.TimeOfDay.Ticks * 0.3 / TimeSpan.TicksPerMillisecond);
				if (ticks >= 300L * 86400) { days++; ticks = 0; }
				o.B(8); o.I32(days); o.I32((int)ticks);
				break;
			case 'g':
				o.B(16); o.Raw((v is byte[] gb ? new Guid(gb) : Guid.Parse(Convert.ToString(v, Inv))).ToByteArray());
				break;
			default:
				byte[] b = v as byte[] ?? (T == 's' ? Encoding.Unicode : Encoding.UTF8).GetBytes(Convert.ToString(v, Inv));
				if (T == 's' && v is byte[]) b = Encoding.Unicode.GetBytes(Convert.ToHexString(b));
				o.I64(b.Length);
				if (b.Length > 0) { o.I32(b.Length); o.Raw(b); }
				o.I32(0);
				break;
		}
	}
}
