// Stand-in for the maker's online service: the SOAP 1.1 (RPC/encoded, namespace urn:cv-oneservice) server that
// the program's proxy NorveBex.Core.com.elviro.www.NORVEBEXService calls. It answers the proxy's 16 operations
// from the data files beside it (update.txt, languages.txt, examples.txt, companies.txt, accounts.txt) and
// writes mails, error reports and upload reports into the folders outbox/, errors/ and uploads/ beside it.
// The licence operations (Activate, Aquire, Validate, ValidateCorporate) always refuse.
// Start: mono OnlineService.exe   (address: http://127.0.0.1:8734/soap/norvebex/index.php)
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;

static class OnlineService
{
	const string Prefix = "http://127.0.0.1:8734/";
	const string Env = "http://schemas.xmlsoap.org/soap/envelope/";
	const string Enc = "http://schemas.xmlsoap.org/soap/encoding/";
	const string Xsi = "http://www.w3.org/2001/XMLSchema-instance";
	// ActivationAnswers.SerialNotFound: this service knows no serial numbers and no tickets
	const string SerialNotFound = "2";
	static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;

	static void Main()
	{
		var listener = new HttpListener();
		listener.Prefixes.Add(Prefix);
		listener.Start();
		Console.WriteLine("online service stand-in at " + Prefix + "soap/norvebex/index.php");
		while (true)
		{
			var context = listener.GetContext();
			try { Answer(context); }
			catch (Exception ex) { Console.Error.WriteLine(ex); }
		}
	}

	static void Answer(HttpListenerContext context)
	{
		var request = new XmlDocument();
		request.Load(context.Request.InputStream);
		var call = request.GetElementsByTagName("Body", Env)[0].ChildNodes.OfType<XmlElement>().First();
		Func<string, string> arg = name => call.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == name).Select(e => e.InnerText).FirstOrDefault() ?? "";
		byte[] answer;
		try
		{
			string name;
			object value = Call(call, arg, context.Request.RemoteEndPoint, out name);
			answer = Envelope(w =>
			{
				w.WriteStartElement("ns1", call.LocalName + "Response", "urn:cv-oneservice");
				Value(w, name, value);
				w.WriteEndElement();
			});
		}
		catch (Exception ex)
		{
			context.Response.StatusCode = 500;
			answer = Envelope(w =>
			{
				w.WriteStartElement("SOAP-ENV", "Fault", Env);
				w.WriteElementString("faultcode", "SOAP-ENV:Server");
				w.WriteElementString("faultstring", ex.Message);
				w.WriteEndElement();
			});
		}
		context.Response.ContentType = "text/xml; charset=utf-8";
		context.Response.ContentLength64 = answer.Length;
		context.Response.OutputStream.Write(answer, 0, answer.Length);
		context.Response.Close();
	}

	// The answer of one operation and the name of its return element (the proxy's [return: SoapElement]).
	static object Call(XmlElement call, Func<string, string> arg, IPEndPoint caller, out string name)
	{
		switch (call.LocalName)
		{
			case "GetTime":
				name = "aktuhrzeit";
				return DateTime.Now.ToString("HH:mm:ss");
			case "GetIP":
				name = "ip_adresse";
				return caller.Address.ToString();
			case "GetProgUpdate":
				name = "update";
				return ProgUpdate(arg("version"), arg("lang"));
			case "ValidateEmail":
				name = "profil";
				return Account(arg("email")) != null ? "00" : "01";
			case "ValidateCompanyID":
				name = "profil";
				return Lines("companies.txt").Any(l => l[0] == arg("id").Trim()) ? "00" : "01";
			case "accountCheck":
				name = "accCheck";
				return AccountCheck(arg("email"), arg("password"));
			case "PasswordForgetSendMail":
				name = "feedback";
				Store("outbox", ".eml", "To: " + arg("email") + "\r\nSubject: " + arg("subject") + "\r\n\r\n" + arg("mailtext"));
				return "1";
			case "GetLanguages":
				name = "langcodes";
				return Lines("languages.txt").Select(l => l[0]).Distinct().ToArray();
			case "GetLocatizedLanguages":
				name = "sprachen";
				return Lines("languages.txt").Where(l => l[0] == arg("langcode")).SelectMany(l => new[] { l[1], l[2] }).ToArray();
			case "GetAppExamples":
				name = "examples";
				return Lines("examples.txt").Where(l => l[0] == arg("langcode") && (l[1] == "0" || l[1] == arg("companyID")))
					.Select(l => l[2] + "|" + l[3].Replace("\\n", "\n")).ToArray();
			case "PostError":
				name = "response";
				Store("errors", ".txt", Report(call));
				return "true";
			case "UploadFinished":
				name = "errorcode";
				Store("uploads", ".txt", Report(call));
				return new[] { "00" };
			case "Activate":
				name = "errorcode";
				return SerialNotFound;
			case "Aquire":
				name = "response";
				return null;
			case "Validate":
			case "ValidateCorporate":
				name = "errorcode";
				return new[] { SerialNotFound };
		}
		throw new ArgumentException("unknown operation " + call.LocalName);
	}

	// version is "<program version>-<machine id>"; update.txt holds "newest version|download address ({0} = language)".
	static string[] ProgUpdate(string version, string lang)
	{
		var newest = Lines("update.txt").First();
		if (new Version(version.Split('-')[0]) >= new Version(newest[0]))
			return new[] { "none" };
		return new[] { "updateCheck", string.Format(newest[1], lang) };
	}

	// A known address must come with its password; an unknown one signs up with the password given.
	static string AccountCheck(string email, string password)
	{
		var account = Account(email);
		if (account == null)
			File.AppendAllText(Path.Combine(Dir, "accounts.txt"), email.ToLower() + "|" + password + "\n");
		return account == null || account[1] == password ? "true" : "false";
	}

	static string[] Account(string email)
	{
		return Lines("accounts.txt").FirstOrDefault(l => string.Equals(l[0], email, StringComparison.OrdinalIgnoreCase));
	}

	static string Report(XmlElement call)
	{
		return string.Join("\r\n", call.ChildNodes.OfType<XmlElement>().Select(e => e.LocalName + ": " + e.InnerText));
	}

	static void Store(string folder, string extension, string text)
	{
		var dir = Directory.CreateDirectory(Path.Combine(Dir, folder)).FullName;
		File.WriteAllText(Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd-HHmmss-fffffff") + extension), text);
	}

	// The '|' fields of the lines of a data file, without blank lines and '#' comments.
	static string[][] Lines(string file)
	{
		return File.ReadAllLines(Path.Combine(Dir, file), Encoding.UTF8).Where(l => l.Trim().Length > 0 && !l.StartsWith("#"))
			.Select(l => l.Split(new[] { '|' }, 4)).ToArray();
	}

	static byte[] Envelope(Action<XmlWriter> body)
	{
		var stream = new MemoryStream();
		using (var w = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
		{
			w.WriteStartElement("SOAP-ENV", "Envelope", Env);
			w.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
			w.WriteAttributeString("xmlns", "xsi", null, Xsi);
			w.WriteAttributeString("xmlns", "SOAP-ENC", null, Enc);
			w.WriteAttributeString("SOAP-ENV", "encodingStyle", Env, Enc);
			w.WriteStartElement("SOAP-ENV", "Body", Env);
			body(w);
			w.WriteEndElement();
			w.WriteEndElement();
		}
		return stream.ToArray();
	}

	// A string, an array of strings or (null) a nil element, typed the way RPC/encoded wants it.
	static void Value(XmlWriter w, string name, object value)
	{
		w.WriteStartElement(name);
		var items = value as string[];
		if (value == null)
			w.WriteAttributeString("xsi", "nil", Xsi, "true");
		else if (items == null)
		{
			w.WriteAttributeString("xsi", "type", Xsi, "xsd:string");
			w.WriteString((string)value);
		}
		else
		{
			w.WriteAttributeString("xsi", "type", Xsi, "SOAP-ENC:Array");
			w.WriteAttributeString("SOAP-ENC", "arrayType", Enc, "xsd:string[" + items.Length + "]");
			foreach (var item in items)
			{
				w.WriteStartElement("item");
				w.WriteAttributeString("xsi", "type", Xsi, "xsd:string");
				w.WriteString(item);
				w.WriteEndElement();
			}
		}
		w.WriteEndElement();
	}
}
