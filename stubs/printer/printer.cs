// Stand-in for the printer "CutePDF Writer" that ProfileControl prints a text document on, into a
// PostScript file: Mono's printing asks CUPS (libcups) for its printers, and CUPS names can't hold
// a space, so this small IPP print server (CUPS_SERVER=127.0.0.1:8631) offers that one printer and
// its PPD (CutePDF.ppd beside it). The program prints to a file, so no job ever reaches it.
// Start: mono printer.exe
using System;
using System.IO;
using System.Net;
using System.Text;

static class Printer
{
	const string Name = "CutePDF Writer";
	const byte Boolean = 0x22, Enum = 0x23, Text = 0x41, NameTag = 0x42, Uri = 0x45, Charset = 0x47, Language = 0x48;

	static void Main()
	{
		var listener = new HttpListener();
		// libcups names the server "localhost" in its requests
		listener.Prefixes.Add("http://127.0.0.1:8631/");
		listener.Prefixes.Add("http://localhost:8631/");
		listener.Start();
		Console.WriteLine("printer stand-in \"" + Name + "\" at ipp://127.0.0.1:8631/");
		while (true)
		{
			var context = listener.GetContext();
			try { Answer(context); }
			catch (Exception ex) { Console.Error.WriteLine(ex); }
		}
	}

	// GET of the PPD, or an IPP request: whatever it asks (the default printer, the list of printers, the
	// printer's attributes), the answer is this printer.
	static void Answer(HttpListenerContext context)
	{
		byte[] answer;
		if (context.Request.HttpMethod != "POST")
		{
			answer = File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CutePDF.ppd"));
			context.Response.ContentType = "text/plain";
		}
		else
		{
			var request = new BinaryReader(context.Request.InputStream).ReadBytes(8);
			var ipp = new MemoryStream();
			ipp.Write(new byte[] { 2, 0, 0, 0 }, 0, 4); // IPP 2.0, successful-ok
			ipp.Write(request, 4, 4); // request-id
			ipp.WriteByte(1); // operation attributes
			Attribute(ipp, Charset, "attributes-charset", "utf-8");
			Attribute(ipp, Language, "attributes-natural-language", "en");
			ipp.WriteByte(4); // printer attributes
			Attribute(ipp, NameTag, "printer-name", Name);
			Attribute(ipp, Uri, "printer-uri-supported", "ipp://localhost:8631/printers/" + System.Uri.EscapeDataString(Name));
			Attribute(ipp, Uri, "device-uri", "file:///dev/null");
			Attribute(ipp, Enum, "printer-type", 0);
			Attribute(ipp, Enum, "printer-state", 3); // idle
			Attribute(ipp, Boolean, "printer-is-accepting-jobs", 1);
			Attribute(ipp, Text, "printer-info", Name);
			Attribute(ipp, Text, "printer-make-and-model", Name);
			ipp.WriteByte(3); // end of attributes
			answer = ipp.ToArray();
			context.Response.ContentType = "application/ipp";
		}
		context.Response.ContentLength64 = answer.Length;
		context.Response.OutputStream.Write(answer, 0, answer.Length);
		context.Response.Close();
	}

	// tag, name and value, each length before it in two bytes (big-endian); integers and enums in four, booleans in one
	static void Attribute(Stream ipp, byte tag, string name, object value)
	{
		byte[] v = value is string ? Encoding.UTF8.GetBytes((string)value)
			: tag == Boolean ? new[] { (byte)(int)value } : BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)value));
		byte[] n = Encoding.ASCII.GetBytes(name);
		ipp.WriteByte(tag);
		ipp.Write(new[] { (byte)(n.Length >> 8), (byte)n.Length }, 0, 2);
		ipp.Write(n, 0, n.Length);
		ipp.Write(new[] { (byte)(v.Length >> 8), (byte)v.Length }, 0, 2);
		ipp.Write(v, 0, v.Length);
	}
}
