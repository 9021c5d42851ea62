using System.Collections.Generic;
using System.Text;

namespace Unclassified
{
	public static class EasyConvert
	{
		/// <summary>
		/// Splits the text at white space into words; text in double quotes stays one word, without
		/// its quotes. Empty words are dropped.
		/// </summary>
		public static string[] SplitQuoted(string text)
		{
			List<string> words = new List<string>();
			StringBuilder word = new StringBuilder();
			bool quoted = false;
			foreach (char c in text)
			{
				if (c == '"')
					quoted = !quoted;
				else if (char.IsWhiteSpace(c) && !quoted)
				{
					if (word.Length > 0) words.Add(word.ToString());
					word.Length = 0;
				}
				else
					word.Append(c);
			}
			if (word.Length > 0) words.Add(word.ToString());
			return words.ToArray();
		}
	}
}
