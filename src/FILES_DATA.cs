/*
 * Stores 70 integers in a text file under Application.persistentDataPath, one value per line, and
 * moves them to and from PlayerCar_SUBARU.FilesDataDim. CreateFile writes a fixed set of default
 * values only when the file is absent. ResetFile deletes the file and writes the same defaults
 * again. SaveFile writes entries 0 to 69 of the array, and ReadFile parses each line back into the
 * array in the same order. All four methods build the path from the shared static fileName, so
 * changing it moves every read and write.
 */
using UnityEngine;
using System.IO;

[System.Serializable]
public class FILES_DATA : MonoBehaviour
{
	/// <summary>
	/// File name relative to Application.persistentDataPath, used by every method here.
	/// </summary>
	[System.NonSerialized]
	public static string fileName = "data001.txt";
	/// <summary>
	/// ReadFile sets this to the full path it tried, whether or not that file exists.
	/// </summary>
	[System.NonSerialized]
	public static string SaveTestText = "empty";
	
	// Use this for initialization
	void Start () {
	}
	/// <summary>
	/// Replaces any saved values with the default lines that CreateFile also writes.
	/// </summary>
	public static void ResetFile ()
	{
	string path = Application.persistentDataPath + "/" + fileName;
	// File.Delete does not throw when the file is absent, so this also works on the first run.
	File.Delete(path);
	StreamWriter theWriterr = File.CreateText(path);
	// These 70 values are in read order: after ReadFile, the first becomes FilesDataDim[0], the
	// second FilesDataDim[1], and so on. Reordering them shifts every index.
	theWriterr.WriteLine("6");
	theWriterr.WriteLine("500");
	theWriterr.WriteLine("1");
	theWriterr.WriteLine("0");
	theWriterr.WriteLine("0");
	theWriterr.WriteLine("0");
	theWriterr.WriteLine("250");
	theWriterr.WriteLine("300");
	theWriterr.WriteLine("400");
	theWriterr.WriteLine("450");
	theWriterr.WriteLine("500");
	theWriterr.WriteLine("500");
	theWriterr.WriteLine("550");
	theWriterr.WriteLine("600");
	theWriterr.WriteLine("700");
	theWriterr.WriteLine("750");
	theWriterr.WriteLine("800");
	theWriterr.WriteLine("1000");
	theWriterr.WriteLine("1");
	theWriterr.WriteLine("1");
	theWriterr.WriteLine("1");
	theWriterr.WriteLine("1");
	theWriterr.WriteLine("2");
	theWriterr.WriteLine("2");
	theWriterr.WriteLine("1");
	theWriterr.WriteLine("1");
	theWriterr.WriteLine("3");
	theWriterr.WriteLine("2");
	theWriterr.WriteLine("2");
	theWriterr.WriteLine("1");
	theWriterr.WriteLine("2");
	theWriterr.WriteLine("1");
	theWriterr.WriteLine("1");
	theWriterr.WriteLine("1");
	theWriterr.WriteLine("2");
	theWriterr.WriteLine("1");
	theWriterr.WriteLine("2");
	theWriterr.WriteLine("1");
	theWriterr.WriteLine("3");
	theWriterr.WriteLine("2");
	theWriterr.WriteLine("2");
	theWriterr.WriteLine("1");
	theWriterr.WriteLine("3");
	theWriterr.WriteLine("2");
	theWriterr.WriteLine("3");
	theWriterr.WriteLine("1");
	theWriterr.WriteLine("3");
	theWriterr.WriteLine("2");
	theWriterr.WriteLine("2");
	theWriterr.WriteLine("1");
	theWriterr.WriteLine("3");
	theWriterr.WriteLine("3");
	theWriterr.WriteLine("3");
	theWriterr.WriteLine("1");
	theWriterr.WriteLine("4");
	theWriterr.WriteLine("2");
	theWriterr.WriteLine("2");
	theWriterr.WriteLine("1");
	theWriterr.WriteLine("4");
	theWriterr.WriteLine("2");
	theWriterr.WriteLine("3");
	theWriterr.WriteLine("1");
	theWriterr.WriteLine("5");
	theWriterr.WriteLine("3");
	theWriterr.WriteLine("2");
	theWriterr.WriteLine("1");
	theWriterr.WriteLine("0");
	theWriterr.WriteLine("0");
	theWriterr.WriteLine("0");
	theWriterr.WriteLine("0");
	// Close flushes the buffered lines to disk; without it the file could be left empty or partly
	// written.
	theWriterr.Close();
	}
	
	/// <summary>
	/// Does nothing if the file exists, so saved values survive; call it before ReadFile so there
	/// is a file to read.
	/// </summary>
	public static void CreateFile ()
	{
	string path = Application.persistentDataPath + "/" + fileName;
		if (File.Exists(path))
			return;
		else {
	// Holds the same 70 defaults as ResetFile; the two lists must be changed together to stay
	// consistent.
	StreamWriter theWriter = File.CreateText(path);
	theWriter.WriteLine("6");
	theWriter.WriteLine("500");
	theWriter.WriteLine("1");
	theWriter.WriteLine("0");
	theWriter.WriteLine("0");
	theWriter.WriteLine("0");
	theWriter.WriteLine("250");
	theWriter.WriteLine("300");
	theWriter.WriteLine("400");
	theWriter.WriteLine("450");
	theWriter.WriteLine("500");
	theWriter.WriteLine("500");
	theWriter.WriteLine("550");
	theWriter.WriteLine("600");
	theWriter.WriteLine("700");
	theWriter.WriteLine("750");
	theWriter.WriteLine("800");
	theWriter.WriteLine("1000");
	theWriter.WriteLine("1");
	theWriter.WriteLine("1");
	theWriter.WriteLine("1");
	theWriter.WriteLine("1");
	theWriter.WriteLine("2");
	theWriter.WriteLine("2");
	theWriter.WriteLine("1");
	theWriter.WriteLine("1");
	theWriter.WriteLine("3");
	theWriter.WriteLine("2");
	theWriter.WriteLine("2");
	theWriter.WriteLine("1");
	theWriter.WriteLine("2");
	theWriter.WriteLine("1");
	theWriter.WriteLine("1");
	theWriter.WriteLine("1");
	theWriter.WriteLine("2");
	theWriter.WriteLine("1");
	theWriter.WriteLine("2");
	theWriter.WriteLine("1");
	theWriter.WriteLine("3");
	theWriter.WriteLine("2");
	theWriter.WriteLine("2");
	theWriter.WriteLine("1");
	theWriter.WriteLine("3");
	theWriter.WriteLine("2");
	theWriter.WriteLine("3");
	theWriter.WriteLine("1");
	theWriter.WriteLine("3");
	theWriter.WriteLine("2");
	theWriter.WriteLine("2");
	theWriter.WriteLine("1");
	theWriter.WriteLine("3");
	theWriter.WriteLine("3");
	theWriter.WriteLine("3");
	theWriter.WriteLine("1");
	theWriter.WriteLine("4");
	theWriter.WriteLine("2");
	theWriter.WriteLine("2");
	theWriter.WriteLine("1");
	theWriter.WriteLine("4");
	theWriter.WriteLine("2");
	theWriter.WriteLine("3");
	theWriter.WriteLine("1");
	theWriter.WriteLine("5");
	theWriter.WriteLine("3");
	theWriter.WriteLine("2");
	theWriter.WriteLine("1");
	theWriter.WriteLine("0");
	theWriter.WriteLine("0");
	theWriter.WriteLine("0");
	theWriter.WriteLine("0");
	theWriter.Close();
	}
	}
	/// <summary>
	/// Deletes and rewrites the file from the array, so FilesDataDim needs at least 70 elements or
	/// indexing throws.
	/// </summary>
	public static void SaveFile ()
	{
	string path = Application.persistentDataPath + "/" + fileName;
	File.Delete(path);
	StreamWriter theWriter = File.CreateText(path);
	// The count of 70 matches the number of default lines, so a save reads back into the same
	// indices.
	for (int i = 0; i < 70; i++) {
			theWriter.WriteLine(PlayerCar_SUBARU.FilesDataDim[i]);			
		}
	theWriter.Close();
	}
	/// <summary>
	/// If the file is missing, the array keeps its current values.
	/// </summary>
	public static void ReadFile ()
	{
	string path = Application.persistentDataPath + "/" + fileName;
	SaveTestText = path;
		if (File.Exists(path)) {
			using StreamReader theReader = new StreamReader(path);
			string line = theReader.ReadLine();
			// Reads until end of file, so a file with more lines than the array has elements
			// throws. A blank or non-numeric line makes int.Parse throw.
			for (int readFilesData = 0; line != null; readFilesData++) {
					PlayerCar_SUBARU.FilesDataDim[readFilesData] = int.Parse(line);
					line = theReader.ReadLine();
				}
			theReader.Close();
			}
	}
}
