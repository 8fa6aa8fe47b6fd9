using System;
using System.Collections;
using System.IO;

namespace solmerel.NET.Compressing
{
	/// <summary>
	/// Informationen über die zu komprimierende Datei.
	/// </summary>
	public struct MetaData
	{
		/// <summary>
		/// Leeres <see cref="MetaData"/> Objekt.
		/// </summary>
		public static MetaData Empty;

		/// <summary>
		/// Die zuoperarbeitende Datei.
		/// </summary>
		public string TargetFileName;
		
		/// <summary>
		/// Die Ausgabedatei.
		/// </summary>
		public string OutPutFileName;

		/// <summary>
		/// Zu verarbeitender Dateiabschnitt.
		/// </summary>
		public string Part;

		/// <summary>
		/// Animationstilte.
		/// </summary>
		public string Title;

		/// <summary>
		/// Autor der Animation.
		/// </summary>
		public string Author;

		/// <summary>
		/// Copyrightinfo.
		/// </summary>
		public string Copyright;

		/// <summary>
		/// Beschreibung der Animation.
		/// </summary>
		public string Description;

		/// <summary>
		/// Zeitstempel der Animationserstellung.
		/// </summary>
		public string FileStamp;

		/// <summary>
		/// Administrative URL.
		/// </summary>
		public string OwnerURL;

		/// <summary>
		/// Administrative IP-Addr.
		/// </summary>
		public string OwnerIP;

		/// <summary>
		/// Anzahl zu verarbeitender Frames.
		/// </summary>
		public long ExpectedFrames;

		/// <summary>
		/// Framerate (Frames per seconds).
		/// </summary>
		public double FrameRate;
		
		/// <summary>
		/// Information die hier unverändert weitergegeben wird.
		/// </summary>
		public object Tag;

		//static constructor
		static MetaData()
		{
			// Empty is the default struct value: every string and Tag are null, ExpectedFrames and
			// FrameRate are zero.
			Empty = new MetaData();
		}

		/// <summary>
		/// Only the target file is checked, and it must exist when the job is created. Every other
		/// value, including null strings and zero frames, is stored as given.
		/// </summary>
		public MetaData(string targetFileName, string outPutFileName, long expectedFrames, double frameRate, string part, 
			string title, string author, string copyright, string description, string fileStamp, string ownerURL, string ownerIP,
			object tag)
		{
			if(! File.Exists(targetFileName))
			{
				throw new ArgumentException("Der angegebene Pfad ist ungültig!", "TargetFile");
			}

			TargetFileName = targetFileName;
			OutPutFileName = outPutFileName;
			ExpectedFrames = expectedFrames;
			FrameRate      = frameRate;
			Part           = part;
			Title          = title;
			Author         = author;
			Copyright      = copyright;
			Description    = description;
			FileStamp      = fileStamp;
			OwnerURL       = ownerURL;
			OwnerIP        = ownerIP;
			Tag            = tag;

			return;
		}
	}

	/// <summary>
	/// Warteschlange von <see cref="MetaData"/> Objekten.
	/// </summary>
	public class TargetFiles : Queue
	{
		/// <summary>
		/// Erstellt eine neues Objekt.
		/// </summary>
		public TargetFiles() : base()
		{
		}
		
		/// <summary>
		/// Fügt Informationen über zu verarbeitende Datien hinzu.
		/// </summary>
		/// <param name="Data">Informationen.</param>
		public void Add(MetaData Data)
		{
			// Enqueueing boxes the struct, so later changes to the caller's copy do not reach the
			// queued entry.
			base.Enqueue(Data);
		}

		/// <summary>
		/// Gibt die Dateiinformationen zurück.
		/// </summary>
		public new MetaData Get()
		{ 
			// Dequeue throws InvalidOperationException on an empty queue. The cast throws if
			// something other than MetaData was enqueued through the inherited Queue methods.
			return (MetaData)base.Dequeue();
		}
	}
}
