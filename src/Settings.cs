using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Unclassified;

namespace AmateurRadioLog
{
	/// <summary>
	/// Called when the value of a setting has changed.
	/// </summary>
	public delegate void SettingChangedHandler(string key, object oldValue, object newValue);

	/// <summary>
	/// The settings of a log, kept in a plain text file beside it, one "key = value" a line. Values
	/// are written as literals: true/false, whole numbers, "text" and ["item", "item"].
	/// </summary>
	public class Settings
	{
		private readonly string fileName;
		private readonly Dictionary<string, object> values = new Dictionary<string, object>();
		private readonly Dictionary<string, object> defaults = new Dictionary<string, object>();
		private readonly Dictionary<string, List<SettingChangedHandler>> handlers = new Dictionary<string, List<SettingChangedHandler>>();
		private readonly DelayedCall saveTimeout;

		public Settings(string fileName)
		{
			this.fileName = fileName;
			saveTimeout = DelayedCall.Create(SaveNow, 0);
			if (!File.Exists(fileName)) return;
			foreach (string line in File.ReadAllLines(fileName, Encoding.UTF8))
			{
				int pos = line.IndexOf('=');
				if (pos > 0 && !line.TrimStart().StartsWith("#"))
					values[line.Substring(0, pos).Trim()] = Parse(line.Substring(pos + 1).Trim());
			}
		}

		#region Reading

		private object Get(string key)
		{
			object value;
			if (values.TryGetValue(key, out value) || defaults.TryGetValue(key, out value))
				return value;
			return null;
		}

		public bool GetBool(string key)
		{
			return GetBool(key, false);
		}

		public bool GetBool(string key, bool fallback)
		{
			object value = Get(key);
			return value is bool ? (bool) value : fallback;
		}

		public int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public int GetInt(string key, int fallback)
		{
			object value = Get(key);
			return value is int ? (int) value : fallback;
		}

		public string GetString(string key)
		{
			return GetString(key, "");
		}

		public string GetString(string key, string fallback)
		{
			return Get(key) as string ?? fallback;
		}

		public string[] GetStringArray(string key)
		{
			return Get(key) as string[] ?? new string[0];
		}

		#endregion Reading

		#region Writing

		/// <summary>
		/// Registers the key's default. With notify, the key's handlers are called when the
		/// default changes the value that the key has now.
		/// </summary>
		public void SetDefault(string key, object value)
		{
			SetDefault(key, value, true);
		}

		public void SetDefault(string key, object value, bool notify)
		{
			object oldValue = Get(key);
			defaults[key] = value;
			if (notify)
				Changed(key, oldValue);
		}

		public void Set(string key, object value)
		{
			object oldValue = Get(key);
			values[key] = value;
			if (Changed(key, oldValue))
				saveTimeout.Reset(1000);
		}

		public void Unset(string key)
		{
			object oldValue = Get(key);
			if (values.Remove(key))
			{
				Changed(key, oldValue);
				saveTimeout.Reset(1000);
			}
		}

		/// <summary>
		/// Calls the key's handlers, in the order they were added, when its value differs from
		/// oldValue.
		/// </summary>
		private bool Changed(string key, object oldValue)
		{
			object newValue = Get(key);
			if (Equals(oldValue, newValue) ||
				oldValue is string[] && newValue is string[] && ((string[]) oldValue).SequenceEqual((string[]) newValue))
				return false;
			List<SettingChangedHandler> list;
			if (handlers.TryGetValue(key, out list))
				foreach (SettingChangedHandler handler in list.ToArray())
					handler(key, oldValue, newValue);
			return true;
		}

		public void SaveNow()
		{
			saveTimeout.Cancel();
			StringBuilder sb = new StringBuilder();
			foreach (string key in values.Keys.OrderBy(k => k, StringComparer.Ordinal))
				sb.Append(key).Append(" = ").Append(Format(values[key])).Append("\n");
			File.WriteAllText(fileName, sb.ToString(), new UTF8Encoding(false));
		}

		#endregion Writing

		#region Handlers and controls

		/// <summary>
		/// Adds a handler for the key's changes; with callNow it is called at once with the
		/// current value.
		/// </summary>
		public void AddHandler(string key, SettingChangedHandler handler, bool callNow)
		{
			if (!handlers.ContainsKey(key))
				handlers[key] = new List<SettingChangedHandler>();
			handlers[key].Add(handler);
			if (callNow)
				handler(key, null, Get(key));
		}

		/// <summary>
		/// Keeps a CheckBox (bool), NumericUpDown (int) or TextBox (string) and the setting in step
		/// both ways; with showNow the control shows the current value at once.
		/// </summary>
		public void BindControl(string key, Control control, bool showNow)
		{
			CheckBox checkBox = control as CheckBox;
			NumericUpDown numeric = control as NumericUpDown;
			if (checkBox != null)
			{
				AddHandler(key, delegate { checkBox.Checked = GetBool(key); }, showNow);
				checkBox.CheckedChanged += delegate { Set(key, checkBox.Checked); };
			}
			else if (numeric != null)
			{
				AddHandler(key, delegate { numeric.Value = Math.Max(numeric.Minimum, Math.Min(numeric.Maximum, GetInt(key))); }, showNow);
				numeric.ValueChanged += delegate { Set(key, (int) numeric.Value); };
			}
			else
			{
				AddHandler(key, delegate { control.Text = GetString(key); }, showNow);
				control.TextChanged += delegate { Set(key, control.Text); };
			}
		}

		#endregion Handlers and controls

		#region File format

		private static string Format(object value)
		{
			if (value is bool)
				return (bool) value ? "true" : "false";
			if (value is int)
				return ((int) value).ToString(CultureInfo.InvariantCulture);
			if (value is string[])
				return "[" + string.Join(", ", ((string[]) value).Select(Quote)) + "]";
			return Quote(Convert.ToString(value, CultureInfo.InvariantCulture));
		}

		private static string Quote(string s)
		{
			return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n") + "\"";
		}

		private static object Parse(string s)
		{
			int i;
			if (s == "true" || s == "false")
				return s == "true";
			if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
				return i;
			if (s.StartsWith("["))
			{
				List<string> items = new List<string>();
				int pos = 1;
				while ((pos = s.IndexOf('"', pos)) >= 0)
					items.Add(Unquote(s, ref pos));
				return items.ToArray();
			}
			if (s.StartsWith("\""))
			{
				int pos = 0;
				return Unquote(s, ref pos);
			}
			return s;
		}

		/// <summary>
		/// Reads the quoted text that starts at pos and moves pos behind its closing quote.
		/// </summary>
		private static string Unquote(string s, ref int pos)
		{
			StringBuilder sb = new StringBuilder();
			for (pos++; pos < s.Length && s[pos] != '"'; pos++)
			{
				if (s[pos] == '\\' && pos + 1 < s.Length)
				{
					pos++;
					sb.Append(s[pos] == 'n' ? '\n' : s[pos] == 'r' ? '\r' : s[pos]);
				}
				else
					sb.Append(s[pos]);
			}
			pos++;
			return sb.ToString();
		}

		#endregion File format
	}
}
