// Part of the Semper server stand-in: turns the forms' T-SQL into SQLite, outside string literals:
// TOP n to LIMIT n (at the end of its sub-query), ISNULL( to IFNULL(, GETDATE(), (NOLOCK) hints
// dropped, + beside a string literal (or after a CONVERT to text) to ||, DATEADD / DATEDIFF / DATEPART / CONVERT
// as SQLite functions (their date part or type quoted), the statements of a batch that T-SQL runs one
// after another without a ';' separated by one, a number written against AND / OR ("=1AND") parted
// from it, and an aggregate of the outer query in a sub-query's WHERE written as a sub-query of its own.
// A table dropped where it exists (IF OBJECT_ID(...) IS NOT NULL DROP TABLE) is DROP TABLE IF EXISTS.
// EncryptByPassPhrase / DecryptByPassPhrase encrypt with AES under a key made from the pass phrase.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SdlBase.SemperWCF
{
	internal static class TSql
	{
		private const string DateFormat = "yyyy-MM-dd HH:mm:ss";

		public static string toSQLite(string pSQL)
		{
			// A table dropped where it exists: "IF OBJECT_ID('dbo.T', 'U') IS NOT NULL DROP TABLE dbo.T".
			pSQL = Regex.Replace(pSQL, @"\bIF\s+OBJECT_ID\s*\(\s*'(?:dbo\.)?(\w+)'\s*(?:,\s*'U'\s*)?\)\s+IS\s+NOT\s+NULL\s+DROP\s+TABLE\s+(?:dbo\.)?\1\b", "DROP TABLE IF EXISTS $1", RegexOptions.IgnoreCase);
			// Even parts are SQL, odd parts string literals.
			string[] parts = Regex.Split(pSQL, "('(?:[^']|'')*')");
			for (int i = 0; i < parts.Length; i += 2)
			{
				string s = parts[i];
				s = Regex.Replace(s, @"\bTOP\s*\(?\s*(\d+)\s*\)?", m => Limit + m.Groups[1].Value + Limit, RegexOptions.IgnoreCase);
				s = Regex.Replace(s, @"\bISNULL\s*\(", "IFNULL(", RegexOptions.IgnoreCase);
				s = Regex.Replace(s, @"\b(\d+)(AND|OR)\b", "$1 $2", RegexOptions.IgnoreCase);
				s = Regex.Replace(s, @"\bGETDATE\s*\(\s*\)", "datetime('now', 'localtime')", RegexOptions.IgnoreCase);
				s = Regex.Replace(s, @"(\bWITH\s*)?\(\s*NOLOCK\s*\)", "", RegexOptions.IgnoreCase);
				s = Regex.Replace(s, @"\b(DATEADD|DATEDIFF|DATEPART)\s*\(\s*(\w+)\s*,", "$1('$2',", RegexOptions.IgnoreCase);
				s = Regex.Replace((i > 0 ? "'" : "") + s, @"(?<=[^\s;(]\s+)(?<!\bON\s+)(?=\b(UPDATE|DELETE|INSERT)\b)", "; ", RegexOptions.IgnoreCase).Substring(i > 0 ? 1 : 0);
				s = Regex.Replace(s, @"\bCONVERT\s*\(\s*(\w+(?:\s*\(\s*\d+(?:\s*,\s*\d+)?\s*\))?)\s*,", "CONVERT('$1',", RegexOptions.IgnoreCase);
				// + after a CONVERT to text joins text.
				s = Regex.Replace(s, @"(\bCONVERT\('n?(?:var)?char[^']*',(?>[^()]+|\((?<d>)|\)(?<-d>))*(?(d)(?!))\)\s*)\+", "$1||", RegexOptions.IgnoreCase);
				if (i > 0)
					s = Regex.Replace(s, @"^\s*\+", " ||");
				if (i < parts.Length - 1)
					s = Regex.Replace(s, @"\+\s*$", "|| ");
				parts[i] = s;
			}
			return outerAggregates(placeLimits(string.Concat(parts).TrimEnd()));
		}

		// An aggregate in the WHERE of a sub-query is one of the outer query (T-SQL allows no other there):
		// SQLite takes it as such written as a sub-query of its own, "(SELECT MAX(x))".
		private static string outerAggregates(string pSQL)
		{
			StringBuilder sql = new StringBuilder();
			List<bool> inWhere = new List<bool> { false };
			for (int i = 0; i < pSQL.Length; i++)
			{
				char c = pSQL[i];
				Match word = char.IsLetter(c) && (i == 0 || !(char.IsLetterOrDigit(pSQL[i - 1]) || pSQL[i - 1] == '_' || pSQL[i - 1] == '.')) ? Regex.Match(pSQL.Substring(i), @"^\w+") : null;
				if (c == '\'')
				{
					int end = literalEnd(pSQL, i);
					sql.Append(pSQL, i, end - i + 1);
					i = end;
				}
				else if (c == '(')
				{
					inWhere.Add(false);
					sql.Append(c);
				}
				else if (c == ')')
				{
					if (inWhere.Count > 1)
						inWhere.RemoveAt(inWhere.Count - 1);
					sql.Append(c);
				}
				else if (word != null && inWhere.Count > 1 && inWhere[inWhere.Count - 1] && Regex.IsMatch(pSQL.Substring(i), @"^(MAX|MIN|SUM|AVG|COUNT)\s*\(", RegexOptions.IgnoreCase))
				{
					int end = pSQL.IndexOf('(', i), depth = 0;
					for (; end < pSQL.Length; end++)
						if (pSQL[end] == '\'')
							end = literalEnd(pSQL, end);
						else if (pSQL[end] == '(')
							depth++;
						else if (pSQL[end] == ')' && --depth == 0)
							break;
					sql.Append("(SELECT ").Append(pSQL, i, end - i + 1).Append(")");
					i = end;
				}
				else if (word != null)
				{
					if (Regex.IsMatch(word.Value, "^(WHERE|SELECT|GROUP|ORDER|HAVING|UNION)$", RegexOptions.IgnoreCase))
						inWhere[inWhere.Count - 1] = word.Value.ToUpperInvariant() == "WHERE";
					sql.Append(word.Value);
					i += word.Length - 1;
				}
				else
					sql.Append(c);
			}
			return sql.ToString();
		}

		// The index of the quote that closes the string literal opened at pStart.
		private static int literalEnd(string pSQL, int pStart)
		{
			int end = pStart + 1;
			while (end < pSQL.Length && (pSQL[end] != '\'' || (end + 1 < pSQL.Length && pSQL[end + 1] == '\'')))
				end += pSQL[end] == '\'' ? 2 : 1;
			return Math.Min(end, pSQL.Length - 1);
		}

		// Where a TOP n was (Limit n Limit), the LIMIT n goes at the end of its SELECT: before the parenthesis
		// that closes its sub-query, or at the end of the statement.
		private const char Limit = '\u0001';

		private static string placeLimits(string pSQL)
		{
			StringBuilder sql = new StringBuilder();
			List<string> limits = new List<string> { "" };
			for (int i = 0; i < pSQL.Length; i++)
			{
				char c = pSQL[i];
				if (c == '\'')
				{
					int end = literalEnd(pSQL, i);
					sql.Append(pSQL, i, end - i + 1);
					i = end;
				}
				else if (c == Limit)
				{
					int end = pSQL.IndexOf(Limit, i + 1);
					limits[limits.Count - 1] = " LIMIT " + pSQL.Substring(i + 1, end - i - 1);
					i = end;
				}
				else if (c == '(')
				{
					limits.Add("");
					sql.Append(c);
				}
				else if (c == ')' && limits.Count > 1)
				{
					sql.Append(limits[limits.Count - 1]).Append(c);
					limits.RemoveAt(limits.Count - 1);
				}
				else
					sql.Append(c);
			}
			return limits[0].Length == 0 ? sql.ToString() : sql.ToString().TrimEnd().TrimEnd(';') + limits[0];
		}

		public static void registerFunctions()
		{
			SqliteFunction.RegisterFunction(typeof(DateAdd));
			SqliteFunction.RegisterFunction(typeof(DateDiff));
			SqliteFunction.RegisterFunction(typeof(DatePart));
			SqliteFunction.RegisterFunction(typeof(ConvertTo));
			SqliteFunction.RegisterFunction(typeof(EncryptByPassPhrase));
			SqliteFunction.RegisterFunction(typeof(DecryptByPassPhrase));
		}

		private static Aes aes(object pPassPhrase)
		{
			Aes aes = Aes.Create();
			using (SHA256 sha = SHA256.Create())
				aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(Convert.ToString(pPassPhrase, CultureInfo.InvariantCulture)));
			return aes;
		}

		// The text encrypted: the IV, then the cipher text.
		[SqliteFunction(Name = "EncryptByPassPhrase", Arguments = 2, FuncType = FunctionType.Scalar)]
		private class EncryptByPassPhrase : SqliteFunction
		{
			public override object Invoke(object[] args)
			{
				if (args[1] == null || args[1] is DBNull)
					return null;
				using (Aes key = aes(args[0]))
				using (MemoryStream stream = new MemoryStream())
				{
					stream.Write(key.IV, 0, key.IV.Length);
					using (CryptoStream crypto = new CryptoStream(stream, key.CreateEncryptor(), CryptoStreamMode.Write))
					{
						byte[] text = Encoding.UTF8.GetBytes(Convert.ToString(args[1], CultureInfo.InvariantCulture));
						crypto.Write(text, 0, text.Length);
					}
					return stream.ToArray();
				}
			}
		}

		[SqliteFunction(Name = "DecryptByPassPhrase", Arguments = 2, FuncType = FunctionType.Scalar)]
		private class DecryptByPassPhrase : SqliteFunction
		{
			public override object Invoke(object[] args)
			{
				byte[] data = args[1] as byte[];
				if (data == null || data.Length < 16)
					return null;
				using (Aes key = aes(args[0]))
				{
					byte[] iv = new byte[16];
					Array.Copy(data, iv, 16);
					key.IV = iv;
					try
					{
						using (ICryptoTransform decryptor = key.CreateDecryptor())
							return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 16, data.Length - 16));
					}
					catch (CryptographicException)
					{
						return null; // not encrypted by this pass phrase, as T-SQL answers
					}
				}
			}
		}

		private static DateTime date(object pValue)
		{
			return pValue is DateTime ? (DateTime)pValue : DateTime.Parse(Convert.ToString(pValue, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		}

		// As in T-SQL, a date function of a NULL is NULL.
		private static bool isNull(object[] pArgs)
		{
			return Array.Exists(pArgs, a => a == null || a is DBNull);
		}

		// The T-SQL date part's unit in ticks, for the parts shorter than a month.
		private static long ticks(string pPart)
		{
			switch (pPart.ToLowerInvariant())
			{
				case "week": case "wk": case "ww": return TimeSpan.TicksPerDay * 7;
				case "day": case "dd": case "d": case "dayofyear": case "dy": case "y": return TimeSpan.TicksPerDay;
				case "hour": case "hh": return TimeSpan.TicksPerHour;
				case "minute": case "mi": case "n": return TimeSpan.TicksPerMinute;
				case "second": case "ss": case "s": return TimeSpan.TicksPerSecond;
				default: throw new ArgumentException("Unknown date part " + pPart);
			}
		}

		private static bool isYear(string pPart) { return Regex.IsMatch(pPart, "^(year|yy|yyyy)$", RegexOptions.IgnoreCase); }

		private static bool isMonth(string pPart) { return Regex.IsMatch(pPart, "^(month|mm|m)$", RegexOptions.IgnoreCase); }

		[SqliteFunction(Name = "DATEADD", Arguments = 3, FuncType = FunctionType.Scalar)]
		private class DateAdd : SqliteFunction
		{
			public override object Invoke(object[] args)
			{
				if (isNull(args))
					return DBNull.Value;
				string part = (string)args[0];
				int n = Convert.ToInt32(args[1]);
				DateTime d = date(args[2]);
				d = isYear(part) ? d.AddYears(n) : isMonth(part) ? d.AddMonths(n) : d.AddTicks(n * ticks(part));
				return d.ToString(DateFormat, CultureInfo.InvariantCulture);
			}
		}

		// As in T-SQL, the number of date-part boundaries crossed from the start to the end.
		[SqliteFunction(Name = "DATEDIFF", Arguments = 3, FuncType = FunctionType.Scalar)]
		private class DateDiff : SqliteFunction
		{
			public override object Invoke(object[] args)
			{
				if (isNull(args))
					return DBNull.Value;
				string part = (string)args[0];
				DateTime start = date(args[1]), end = date(args[2]);
				if (isYear(part))
					return (long)(end.Year - start.Year);
				if (isMonth(part))
					return (long)((end.Year - start.Year) * 12 + end.Month - start.Month);
				return end.Ticks / ticks(part) - start.Ticks / ticks(part);
			}
		}

		// DATEPART(part, date): the part of the date as a number (the week day from Sunday, 1).
		[SqliteFunction(Name = "DATEPART", Arguments = 2, FuncType = FunctionType.Scalar)]
		private class DatePart : SqliteFunction
		{
			public override object Invoke(object[] args)
			{
				if (isNull(args))
					return DBNull.Value;
				string part = ((string)args[0]).ToLowerInvariant();
				DateTime d = date(args[1]);
				if (isYear(part))
					return (long)d.Year;
				if (isMonth(part))
					return (long)d.Month;
				switch (part)
				{
					case "day": case "dd": case "d": return (long)d.Day;
					case "dayofyear": case "dy": case "y": return (long)d.DayOfYear;
					case "weekday": case "dw": return (long)d.DayOfWeek + 1;
					case "hour": case "hh": return (long)d.Hour;
					case "minute": case "mi": case "n": return (long)d.Minute;
					case "second": case "ss": case "s": return (long)d.Second;
					default: throw new ArgumentException("Unknown date part " + part);
				}
			}
		}

		// CONVERT(type, value[, style]): to a number, a date, or text (a date in the T-SQL style's format).
		[SqliteFunction(Name = "CONVERT", Arguments = -1, FuncType = FunctionType.Scalar)]
		private class ConvertTo : SqliteFunction
		{
			public override object Invoke(object[] args)
			{
				string type = ((string)args[0]).ToLowerInvariant();
				object value = args[1];
				if (value == null || value is DBNull)
					return null;
				if (Regex.IsMatch(type, "^(int|bigint|smallint|tinyint|bit)"))
					return Convert.ToInt64(value, CultureInfo.InvariantCulture);
				if (Regex.IsMatch(type, "^(decimal|numeric|money|float|real)"))
					return Convert.ToDouble(value, CultureInfo.InvariantCulture);
				if (type == "date")
					return date(value).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
				if (type.StartsWith("datetime") || type.StartsWith("smalldatetime"))
					return date(value).ToString(DateFormat, CultureInfo.InvariantCulture);
				string text = args.Length > 2 ? date(value).ToString(style(Convert.ToInt32(args[2])), CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture);
				Match size = Regex.Match(type, @"\((\d+)\)");
				return size.Success && text.Length > int.Parse(size.Groups[1].Value) ? text.Substring(0, int.Parse(size.Groups[1].Value)) : text;
			}

			private static string style(int pStyle)
			{
				switch (pStyle)
				{
					case 100: return "MMM dd yyyy hh:mmtt";
					case 101: return "MM/dd/yyyy";
					case 103: return "dd/MM/yyyy";
					case 104: return "dd.MM.yyyy";
					case 106: return "dd MMM yyyy";
					case 108: return "HH:mm:ss";
					case 112: return "yyyyMMdd";
					case 23: return "yyyy-MM-dd";
					default: return DateFormat;
				}
			}
		}
	}
}
