// Stand-in for the bundled unzip.exe that the profile import runs as
// "unzip.exe -o -q <zip> -d <dir>": extracts the zip into the folder through SharpZipLib,
// overwriting what is there.
using System;
using ICSharpCode.SharpZipLib.Zip;

class Unzip
{
	static int Main(string[] args)
	{
		string zip = null, dir = ".";

		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "-d")
				dir = args[++i];
			else if (!args[i].StartsWith("-"))
				zip = args[i];
		}

		if (zip == null)
		{
			Console.Error.WriteLine("usage: unzip [-o] [-q] <zip> -d <dir>");
			return 1;
		}

		new FastZip().ExtractZip(zip, dir, null);
		return 0;
	}
}
