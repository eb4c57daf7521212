// Stand-in for this project of MiniJSON: Json.Deserialize gives Dictionary<string,object>, List<object>, string,
// long, double, bool or null (null for malformed input); Json.Serialize writes lists, dictionaries and values.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json)
		{
			if (json == null) return null;
			try { int i = 0; return Parse(json, ref i); }
			catch (System.Exception) { return null; }
		}

		static void Ws(string s, ref int i)
		{
			while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
		}

		static void Expect(string s, ref int i, char c)
		{
			Ws(s, ref i);
			if (s[i++] != c) throw new System.FormatException();
		}

		static object Parse(string s, ref int i)
		{
			Ws(s, ref i);
			char c = s[i];
			if (c == '{')
			{
				Dictionary<string, object> d = new Dictionary<string, object>();
				i++; Ws(s, ref i);
				if (s[i] == '}') { i++; return d; }
				while (true)
				{
					Ws(s, ref i);
					string key = Str(s, ref i);
					Expect(s, ref i, ':');
					d[key] = Parse(s, ref i);
					Ws(s, ref i);
					if (s[i++] == '}') return d;
					if (s[i - 1] != ',') throw new System.FormatException();
				}
			}
			if (c == '[')
			{
				List<object> l = new List<object>();
				i++; Ws(s, ref i);
				if (s[i] == ']') { i++; return l; }
				while (true)
				{
					l.Add(Parse(s, ref i));
					Ws(s, ref i);
					if (s[i++] == ']') return l;
					if (s[i - 1] != ',') throw new System.FormatException();
				}
			}
			if (c == '"') return Str(s, ref i);
			foreach (string w in new string[] { "true", "false", "null" })
				if (string.CompareOrdinal(s, i, w, 0, w.Length) == 0) { i += w.Length; return w == "null" ? null : (w == "true"); }
			int st = i;
			while (i < s.Length && "+-.eE0123456789".IndexOf(s[i]) >= 0) i++;
			string n = s.Substring(st, i - st);
			long v;
			if (n.IndexOfAny(new char[] { '.', 'e', 'E' }) < 0 && long.TryParse(n, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out v)) return v;
			return double.Parse(n, NumberStyles.Float, CultureInfo.InvariantCulture);
		}

		static string Str(string s, ref int i)
		{
			if (s[i++] != '"') throw new System.FormatException();
			StringBuilder sb = new StringBuilder();
			while (true)
			{
				char c = s[i++];
				if (c == '"') return sb.ToString();
				if (c != '\\') { sb.Append(c); continue; }
				c = s[i++];
				switch (c)
				{
					case 'b': sb.Append('\b'); break;
					case 'f': sb.Append('\f'); break;
					case 'n': sb.Append('\n'); break;
					case 'r': sb.Append('\r'); break;
					case 't': sb.Append('\t'); break;
					case 'u': sb.Append((char)int.Parse(s.Substring(i, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture)); i += 4; break;
					default: sb.Append(c); break;
				}
			}
		}

		public static string Serialize(object obj)
		{
			StringBuilder sb = new StringBuilder();
			Write(obj, sb);
			return sb.ToString();
		}

		static void Write(object v, StringBuilder sb)
		{
			if (v == null) sb.Append("null");
			else if (v is string) Quote((string)v, sb);
			else if (v is IDictionary)
			{
				sb.Append('{');
				bool first = true;
				foreach (DictionaryEntry e in (IDictionary)v)
				{
					if (!first) sb.Append(',');
					first = false;
					Quote(e.Key.ToString(), sb);
					sb.Append(':');
					Write(e.Value, sb);
				}
				sb.Append('}');
			}
			else if (v is IList)
			{
				sb.Append('[');
				bool first = true;
				foreach (object e in (IList)v)
				{
					if (!first) sb.Append(',');
					first = false;
					Write(e, sb);
				}
				sb.Append(']');
			}
			else sb.Append(System.Convert.ToString(v, CultureInfo.InvariantCulture));
		}

		static void Quote(string s, StringBuilder sb)
		{
			sb.Append('"');
			foreach (char c in s)
			{
				switch (c)
				{
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					default:
						if (c < 32 || c > 126) sb.Append("\\u").Append(((int)c).ToString("x4"));
						else sb.Append(c);
						break;
				}
			}
			sb.Append('"');
		}
	}
}
