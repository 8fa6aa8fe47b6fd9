using System;
using System.IO;
using System.Net;


namespace solmerel.NET.Web
{

	/// <summary>
	/// Die Downloader Klasse stellt einige Funktionen für das herunterladen von 
	/// Dateien bereit. 
	/// </summary>
	public sealed class Downloader
	{
		/// <summary>
		/// Größe des Lesepuffers. Die Prozedur lässt sich damit schneller ausführen, 
		/// als unter Verwendung von ReadByte().
		/// </summary>
		const Int32 READ_BUFFER = 1024; 

		private WebClient _WebClient;


		/// <summary>
		/// Each instance holds one WebClient, so it runs only one download at a time.
		/// </summary>
		public Downloader()
		{				
			this._WebClient = new WebClient(); 
		}


		
		/// <summary>
		/// Die Download-Routine.
		/// </summary>
		/// <param name="url">Der öffentliche Url, der die herunter zuladende Datei beschreibt.</param>
		/// <param name="targetFolder">Zielverzeichnis; wird angelegt, falls es noch nicht existiert.</param>
		/// <param name="fileName">Name der Zieldatei im Zielverzeichnis.</param>
		public void DownloadFileFromURL(string url, string targetFolder, string fileName) 
		{
			// The URL is opened before anything is created on disk, so a failing request leaves
			// the target folder untouched.
			using (System.IO.Stream inputStream = this._WebClient.OpenRead(url))
			{
				// Fehlerprovension beim öffnen des Eingabe Streams. 
				if (inputStream == null) 
				{
					throw new System.IO.FileNotFoundException(
						"Die Url ist ungülig!", url);
				}


				DirectoryInfo d = new DirectoryInfo(targetFolder);
				if (!d.Exists) 
				{
					// Create also builds any missing parent folders.
					d.Create(); 
				}


				// öffne, schreibe datei im Binary Mode
				using (System.IO.FileStream outputStream = 
					new System.IO.FileStream(Path.Combine(targetFolder, fileName),
						System.IO.FileMode.Create, System.IO.FileAccess.Write, 
						System.IO.FileShare.Write, READ_BUFFER)) 
				{

					try 
					{
						// FileMode.Create above truncates an existing file with the same name. The
						// copy runs in chunks of at most READ_BUFFER bytes until Read returns 0.
						byte[] readbuffer = new byte[READ_BUFFER];
						int readQty; 

						// lade zum Dateistream runter 
						while ((readQty = inputStream.Read(readbuffer, 0, 
							readbuffer.Length)) > 0)
						{
							// schreibe direkt in die Datei
							outputStream.Write(readbuffer, 0, readQty);
						}
					} 
					// werfe die Exceptions weiter, der Aufrufer soll sich darum kümmern 
					catch(Exception) 
					{
						throw;
					} 
					finally 
					{
						if (outputStream != null) 
						{ 
							outputStream.Flush();
							outputStream.Close();
						}
					}
				}
			}
		}


	}
}
