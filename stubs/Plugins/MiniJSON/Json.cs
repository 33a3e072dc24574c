// Stand-in for MiniJSON: hands on to System.Text.Json, giving dictionaries, lists, strings, long/double, bool and null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		/// <summary>Dictionary&lt;string, object&gt; for objects, List&lt;object&gt; for arrays, long or double for numbers; null if the text is not JSON.</summary>
		public static object Deserialize(string json)
		{
			if (json == null) return null;
			try {
				using (var doc = JsonDocument.Parse(json)) {
					return ToObject(doc.RootElement);
				}
			} catch (JsonException) {
				return null;
			}
		}

		static object ToObject(JsonElement e)
		{
			switch (e.ValueKind) {
			case JsonValueKind.Object:
				var dict = new Dictionary<string, object>();
				foreach (var p in e.EnumerateObject()) dict[p.Name] = ToObject(p.Value);
				return dict;
			case JsonValueKind.Array:
				var list = new List<object>();
				foreach (var item in e.EnumerateArray()) list.Add(ToObject(item));
				return list;
			case JsonValueKind.String:
				return e.GetString();
			case JsonValueKind.Number:
				long l;
				// MiniJSON picks long only when the text has no '.'. This stub also gives double
				// for an exponent, as in 1e3, and for an integer too large for long.
				if (e.GetRawText().IndexOfAny(new[] { '.', 'e', 'E' }) < 0 && e.TryGetInt64(out l)) return l;
				return e.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
			}
		}

		public static string Serialize(object obj)
		{
			var stream = new MemoryStream();
			using (var writer = new Utf8JsonWriter(stream)) {
				Write(writer, obj);
			}
			return Encoding.UTF8.GetString(stream.ToArray());
		}

		static void Write(Utf8JsonWriter w, object value)
		{
			if (value == null) {
				w.WriteNullValue();
			} else if (value is string || value is char) {
				w.WriteStringValue(value.ToString());
			} else if (value is bool) {
				w.WriteBooleanValue((bool)value);
			} else if (value is IDictionary) {
				w.WriteStartObject();
				foreach (DictionaryEntry entry in (IDictionary)value) {
					w.WritePropertyName(entry.Key.ToString());
					Write(w, entry.Value);
				}
				w.WriteEndObject();
			} else if (value is IList) {
				w.WriteStartArray();
				foreach (var item in (IList)value) Write(w, item);
				w.WriteEndArray();
			} else if (value is float) {
				w.WriteNumberValue((float)value);
			} else if (value is double || value is decimal) {
				w.WriteNumberValue(Convert.ToDouble(value));
			} else if (value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint || value is long) {
				w.WriteNumberValue(Convert.ToInt64(value));
			} else if (value is ulong) {
				w.WriteNumberValue((ulong)value);
			} else {
				w.WriteStringValue(value.ToString());
			}
		}
	}
}
