using UnityEngine;
using System.IO;

/// <summary>
/// Stores each track's three lap records ("mm:ss.hh") and its "ok"/"no" mark in a text file under
/// the persistent data path, four lines per track, in the order of PlayerCar_SUBARU.Recors1,
/// Recors2, Recors3 and OkNoPinakas.
/// </summary>
[System.Serializable]
public class FILES : MonoBehaviour
{
	[System.NonSerialized]
	public static string fileName = "records001.txt";

	/// <summary>
	/// Replaces the four tables with the file's entries, then adds default entries until track
	/// JSelectMenu.PistaSelect has one, so that entry PistaSelect-1 always exists. A missing file
	/// leaves only defaults, and an unfinished last entry is left out.
	/// </summary>
	public static void ReadFile ()
	{
	string path = Application.persistentDataPath + "/" + fileName;
	PlayerCar_SUBARU.Recors1.Clear();
	PlayerCar_SUBARU.Recors2.Clear();
	PlayerCar_SUBARU.Recors3.Clear();
	PlayerCar_SUBARU.OkNoPinakas.Clear();
		if (File.Exists(path)) {
			string[] lines = File.ReadAllLines(path);
			for (int i = 0; i + 3 < lines.Length; i += 4) {
				PlayerCar_SUBARU.Recors1.Add(lines[i]);
				PlayerCar_SUBARU.Recors2.Add(lines[i + 1]);
				PlayerCar_SUBARU.Recors3.Add(lines[i + 2]);
				PlayerCar_SUBARU.OkNoPinakas.Add(lines[i + 3]);
			}
		}
		while (PlayerCar_SUBARU.Recors1.length < JSelectMenu.PistaSelect) {
			PlayerCar_SUBARU.Recors1.Add("00:00.00");
			PlayerCar_SUBARU.Recors2.Add("00:00.00");
			PlayerCar_SUBARU.Recors3.Add("00:00.00");
			PlayerCar_SUBARU.OkNoPinakas.Add("no");
		}
	}

	/// <summary>
	/// Rewrites the whole file from every entry, so that ReadFile gives them back.
	/// </summary>
	public static void SaveFile ()
	{
	string path = Application.persistentDataPath + "/" + fileName;
	StreamWriter theWriter = File.CreateText(path);
	for (int i = 0; i < PlayerCar_SUBARU.Recors1.length; i++) {
			theWriter.WriteLine(PlayerCar_SUBARU.Recors1[i]);
			theWriter.WriteLine(PlayerCar_SUBARU.Recors2[i]);
			theWriter.WriteLine(PlayerCar_SUBARU.Recors3[i]);
			theWriter.WriteLine(PlayerCar_SUBARU.OkNoPinakas[i]);
		}
	theWriter.Close();
	}
}
