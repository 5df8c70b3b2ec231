/*
 * Extracts a zip archive into a folder and overwrites files that already exist.
 */
using System.IO.Compression;

public class zipit
{
	public static void UnZip(string zipFile, string path)
	{
		ZipFile.ExtractToDirectory (zipFile, path, true);
	}
}
