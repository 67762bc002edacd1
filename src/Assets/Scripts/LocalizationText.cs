using System.Collections.Generic;
using System.IO;

public static class LocalizationText
{
	private static Dictionary<string, string> _texts;

	// The key's text from the language file lang_en.txt (one key=value line a text), read once; a key that it lacks is shown as it is.
	public static string GetText(string key)
	{
		if (_texts == null)
		{
			_texts = new Dictionary<string, string>();
			using (StreamReader reader = new StreamReader(typeof(LocalizationText).Assembly.GetManifestResourceStream("lang_en.txt")))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					int split = line.IndexOf('=');
					if (split > 0)
					{
						_texts[line.Substring(0, split)] = line.Substring(split + 1);
					}
				}
			}
		}
		string text;
		return _texts.TryGetValue(key, out text) ? text : key;
	}
}
