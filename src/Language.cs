using System;
using System.Collections.Generic;
using System.IO;

namespace Shared
{
	/// <summary>
	/// The app's texts, from strings.txt in the app's folder: UTF-8, one id=text a line.
	/// </summary>
	public static class Language
	{
		static Dictionary<int, string> texts;

		public static string StringByID (int id)
		{
			if (texts == null) {
				texts = new Dictionary<int, string> ();
				foreach (var line in File.ReadAllLines (Path.Combine (AppContext.BaseDirectory, "strings.txt"))) {
					var split = line.IndexOf ('=');
					if (0 < split && int.TryParse (line.Substring (0, split), out var key)) {
						texts [key] = line.Substring (split + 1);
					}
				}
			}
			return texts.TryGetValue (id, out var text) ? text : "";
		}
	}
}
