// Stand-in for Prime31's P31CloudFile (iCloud file storage, not to be had): a small working file store in
// Application.dataPath.
using System.IO;
using UnityEngine;

public static class P31CloudFile
{
	static string PathOf(string name) { Directory.CreateDirectory(Application.dataPath); return Path.Combine(Application.dataPath, name); }
	public static bool writeAllText(string name, string text) { File.WriteAllText(PathOf(name), text); return true; }
	public static string[] readAllLines(string name) { return File.ReadAllLines(PathOf(name)); }
	public static bool exists(string name) { return File.Exists(PathOf(name)); }
}
