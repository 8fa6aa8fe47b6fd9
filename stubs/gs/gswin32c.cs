// Stand-in for the bundled Ghostscript (gswin32c.exe) that turns the printed PostScript of a
// résumé document into PDF: hands its arguments on to Debian's ghostscript (gs) and returns its
// exit code.
using System.Diagnostics;

class GsWin32c
{
	static int Main(string[] args)
	{
		ProcessStartInfo info = new ProcessStartInfo("gs");
		info.UseShellExecute = false;
		foreach (string arg in args)
			info.Arguments += " \"" + arg.Replace("\"", "\\\"") + "\"";

		using (Process gs = Process.Start(info))
		{
			gs.WaitForExit();
			return gs.ExitCode;
		}
	}
}
