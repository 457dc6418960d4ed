// Working replacement of PreviewLabs' PlayerPrefs: ints by key, read from
// persistentDataPath/PlayerPrefs.txt on first use (and again when that folder changes); Flush writes them back.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;
		static string file;

		static Dictionary<string, int> Values
		{
			get
			{
				string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
				if (path != file)
				{
					file = path;
					values = File.Exists(path)
						? File.ReadLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
						: new Dictionary<string, int>();
				}
				return values;
			}
		}

		public static void SetInt(string key, int value) => Values[key] = value;

		public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;

		public static void Flush()
		{
			Dictionary<string, int> all = Values;
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(file, all.Select(p => p.Key + "=" + p.Value));
		}
	}
}
