// Stand-in for the Windows host that NorveBex expects: the default web browser and the registry
// keys the program reads at start. "host.exe --register" writes the keys into Mono's registry
// (HKCR htmlfile/http open commands pointing at this program, HKLM\Software\Wow6432Node);
// "host.exe <url>" is the browser: it records each address it is asked to open, one a line, in
// browser.log beside itself.
using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

class Host
{
	static int Main(string[] args)
	{
		string self = Assembly.GetExecutingAssembly().Location;

		if (args.Length == 1 && args[0] == "--register")
		{
			string command = "\"" + self + "\" \"%1\"";
			Registry.ClassesRoot.CreateSubKey(@"htmlfile\shell\open\command").SetValue(null, command);
			Registry.ClassesRoot.CreateSubKey(@"http\shell\open\command").SetValue(null, command);
			Registry.LocalMachine.CreateSubKey(@"Software\Wow6432Node").Close();
			return 0;
		}

		File.AppendAllText(Path.Combine(Path.GetDirectoryName(self), "browser.log"), string.Join(" ", args) + Environment.NewLine);
		return 0;
	}
}
