using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace NorveBex.Core
{
	/// <include file="../Documentations/Core/NorveBex.Core.c_Common.CryptoProvider.xml" path='docs/member[@name="CryptoProvider"]/*'/>
	public sealed class CryptoProvider : IDisposable
	{
		/// <include file="../Documentations/Core/NorveBex.Core.c_Common.CryptoProvider.xml" path='docs/member[@name="CryptoProvider.CryptingErrorEventArgs"]/*'/>
		public class CryptingErrorEventArgs : System.EventArgs
		{
			/// <include file="../Documentations/Core/NorveBex.Core.c_Common.CryptoProvider.xml" path='docs/member[@name="CryptoProvider.CryptingErrorEventArgs.Message"]/*'/>
			public string Message;

			/// <include file="../Documentations/Core/NorveBex.Core.c_Common.CryptoProvider.xml" path='docs/member[@name="CryptoProvider.CryptingErrorEventArgs.CryptingErrorEventArgs"]/*'/>
			public CryptingErrorEventArgs(string ErrorMessage)
			{
				this.Message = ErrorMessage;
			}
		}

		/// <summary>
		/// Delegat für das Ereignis, wenn das Ver-/Entschlüsseln fehlschlägt
		/// </summary>
		public delegate void CryptingError(object sender, CryptoProvider.CryptingErrorEventArgs e);

		#region - Properties -
		/// <include file="../Documentations/Core/NorveBex.Core.c_Common.CryptoProvider.xml" path='docs/member[@name="CryptoProvider.BytesComputed"]/*'/>
		public long BytesComputed { get { return this.m_readLength; } }
		#endregion

		#region - Feld deklaration -
		private CryptoStream m_encStream;
		private readonly int m_iCryptBufferLength;
		//Gibt den Enschlüsselungsstream an
		private DESCryptoServiceProvider DES;
		private CryptoProvider.CryptingError s;
		private ICryptoTransform trans;
		readonly byte[] rgbKeyArray;
		byte[] rgbIVArray;
		private long m_readLength;
		private bool disposed;
		#endregion

		/// <include file="../Documentations/Core/NorveBex.Core.c_Common.CryptoProvider.xml" path='docs/member[@name="CryptoProvider.CryptoProvider"]/*'/>
		public CryptoProvider(int CryptBufferToUse)
		{
			System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
			try
			{
				this.rgbKeyArray = new byte[8];
				this.rgbIVArray = ascii.GetBytes(solmerel.NET.Security.UIDGenerator.UID);

				byte i =0;
				for(byte j = 0; j < rgbIVArray.Length; j += 4)
				{
					this.rgbKeyArray[i++] = this.rgbIVArray[j];
				}

				this.rgbIVArray = new byte[8];
			}
			catch(Exception ex)
			{
				throw new ApplicationException("Die Benutzerdatenverschlüsselung konnte nicht initialisiert werden!",ex);
			}
			finally
			{
				ascii = null;
			}
			//Gibt die Grösse der Blöcke an in welchen Verschlüsselt wird
			m_iCryptBufferLength = CryptBufferToUse;
			DES = new DESCryptoServiceProvider();
		}

		/// <param name="FileIn">Dateininhalt der Datei die en- bzw. entschlüsselt werden soll!</param>
		/// <param name="FileOut">Dateister der in die verschlüsselten bzw. entschlüsselten Daten geschreiben werden sollen!</param>
		/// <include file="../Documentations/Core/NorveBex.Core.c_Common.CryptoProvider.xml" path='docs/member[@name="CryptoProvider.Crypt"]/*'/>
		private void Crypt(bool EnOrDeCrypt, Stream FileIn, Stream FileOut)
		{
			byte[] InBuffer = new byte[m_iCryptBufferLength];	//Buffer in welchem Daten gelesen und diese verabeitet werden
			int bytesRead;	// Gibt die Anzahl Bytes welche in den Buffer geschrieben wurden
			m_readLength = 0L;	//Gibt die Grösse der zu schreibenen Datei an

			if(EnOrDeCrypt)
				m_encStream = new CryptoStream(FileOut,	DES.CreateEncryptor(rgbKeyArray, rgbIVArray), CryptoStreamMode.Write);
			else
				m_encStream = new CryptoStream(FileOut,	DES.CreateDecryptor(rgbKeyArray, rgbIVArray), CryptoStreamMode.Write);
			
			//verschlüsselt die Daten in den Buffer und schreibt diese in den Stream
			while((bytesRead = FileIn.Read(InBuffer,0,InBuffer.Length))>0)
			{
				m_encStream.Write(InBuffer,0,bytesRead);
			}

			m_readLength = FileOut.Length;
			
			m_encStream.FlushFinalBlock();
			m_encStream.Close();
		}

		/// <include file="../Documentations/Core/NorveBex.Core.c_Common.CryptoProvider.xml" path='docs/member[@name="CryptoProvider.Crypt;string;string"]/*'/>
		public bool Crypt(bool EnOrDeCrypt, bool DeleteWhenFailed, string TartgetFile, string OutputFile)
		{
			bool cryptFailed = false;

			try
			{
				//Gibt das lesbare Attribut im Filesystem der File zu verschlüsseln
				File.SetAttributes(TartgetFile,FileAttributes.Normal);

				//Öffnet einen Stream mit der Datei zu werschlüsseln 
				using(FileStream FileIn = new FileStream(TartgetFile, FileMode.Open,FileAccess.Read))
				{
					// Gibt das lesbare Attribut im Filesystem der Output datei
					if(File.Exists(OutputFile))
						File.SetAttributes(OutputFile,FileAttributes.Normal);
						//Prüft ob der Ausgabeordner existiert, wenn nciht wird der selbe erstellt
					else if(Directory.Exists(OutputFile.Substring(0,OutputFile.LastIndexOf(System.IO.Path.DirectorySeparatorChar)))==false)
						Directory.CreateDirectory(OutputFile.Substring(0,OutputFile.LastIndexOf(System.IO.Path.DirectorySeparatorChar)));

					//Öffnet einen Stream in welchem verschlüsselt/entscshlüsselt Daten geschrieben werden können
					using(FileStream FileOut = new FileStream(OutputFile, FileMode.OpenOrCreate, FileAccess.Write))
					{
						// Überschreibt den Ausgabe-Stream mit leeren daten
						FileOut.SetLength(0);

						//Ruft die Methode zum ver-/entschlüssel auf
						Crypt(EnOrDeCrypt, FileIn, FileOut);
					}
				}	
			}
			#region - try/catch/finally -
			catch(System.Security.Cryptography.CryptographicException)
			{
				MessageBox.Show("Die Benuterdaten sind beschädigt und können nicht mehr verwendet werden!\n",
					"Benutzerdaten beschädigt!",MessageBoxButtons.OK,MessageBoxIcon.Error);
				cryptFailed = true;
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
				return false;
			}
			finally
			{
				if(DeleteWhenFailed)
				{
					if(cryptFailed)
					{
						try
						{
							if(File.Exists(TartgetFile)) File.Delete(TartgetFile);
							if(File.Exists(OutputFile)) File.Delete(OutputFile);
						}
						catch{;}
					}
				}

			}
			#endregion
			//Gibt ein Evenet wenn das Ver/Entschlüssel scheiterte
			if(!cryptFailed)
				return true;
			else
			{
				return false;
			}
		}

		/// <param name="TartgetFile">Der zu ent-/verschlüsselnde Buffer der Datei</param>
		/// <param name="memoryStream">Geschriebene De- oder verschlüsselte Werte</param>
		/// <include file="../Documentations/Core/NorveBex.Core.c_Common.CryptoProvider.xml" path='docs/member[@name="CryptoProvider.Crypt;string;MemoryStream"]/*'/>
		public bool Crypt(bool EnOrDeCrypt, bool DeleteWhenFailed, string TartgetFile, MemoryStream memoryStream)
		{
			bool cryptFailed = false;

			try
			{
				//Gibt das lesbare Attribut im Filesystem der File zu versclüsseln
				File.SetAttributes(TartgetFile,FileAttributes.Normal);

				//Öffnet einen Stream mit der Datei zu werschlüsseln 
				using (FileStream FileIn = new FileStream(TartgetFile, FileMode.Open,FileAccess.ReadWrite))
				{
					FileIn.Lock(0, FileIn.Length);
					// Überschreibt den Ausgabe-Stream mit leeren daten
					memoryStream.SetLength(0);

					//Ruft die Methode zum ver-/entschlüssel auf
					Crypt(EnOrDeCrypt, FileIn, memoryStream);

					FileIn.Unlock(0, FileIn.Length);
				}
			}
			#region - catch/finally - 
			catch(System.Security.Cryptography.CryptographicException)
			{
				cryptFailed = true;
			}

			catch(Exception e)
			{
				MessageBox.Show(e.Message);
				return false;
			}
			finally
			{
				if(DeleteWhenFailed)
				{
					if(cryptFailed)
					{
						try{ if(File.Exists(TartgetFile)) File.Delete(TartgetFile); }catch{;}
					}
				}
			}
			#endregion

			//Gibt ein Evenet wenn das Ver/Entschlüssel scheiterte
			if(!cryptFailed)
				return true;
			else
				return false;
		}

		/// <param name="memoryStream">Geschriebene De- oder verschlüsselte Werte</param>
		/// <include file="../Documentations/Core/NorveBex.Core.c_Common.CryptoProvider.xml" path='docs/member[@name="CryptoProvider.Crypt;MemoryStream;string"]/*'/>
		public bool Crypt(bool EnOrDeCrypt, bool DeleteWhenFailed, MemoryStream memoryStream, string OutputFile)
		{
			bool cryptFailed = false;
			try
			{
				//Prüft ob der Ausgabeordner existiert, wenn nicht wird der selbe erstellt
				if(File.Exists(OutputFile))
					File.SetAttributes(OutputFile,FileAttributes.Normal);
					//Gibt das lesbare Attribut im Filesystem der Output datei
				else if(!Directory.Exists(OutputFile.Substring(0,OutputFile.LastIndexOf(System.IO.Path.DirectorySeparatorChar))))
					Directory.CreateDirectory(OutputFile.Substring(0,OutputFile.LastIndexOf(System.IO.Path.DirectorySeparatorChar)));

				//Öffnet einen Stream in welchem verschlüsselt/entscshlüsselt Daten geschrieben werden können
				using(FileStream FileOut = new FileStream(OutputFile, FileMode.OpenOrCreate,FileAccess.Write))
				{
					// Überschreibt den Ausgabe-Stream mit leeren daten
					FileOut.SetLength(0);

					//Ruft die Methode zum ver-/entschlüssel auf
					Crypt(EnOrDeCrypt, memoryStream, FileOut);
				}
			}
			#region - catch/finally - 
			catch(System.Security.Cryptography.CryptographicException)
			{
				cryptFailed = true;
			}

			catch(Exception ex)
			{
				throw new Exception("Kritischer Ausnahmefehler während der Dateiverarbeitung!", ex);
			}
			finally
			{
				if(DeleteWhenFailed)
				{
					if(cryptFailed)
					{
						try{ if(File.Exists(OutputFile)) File.Delete(OutputFile); }catch{;}
					}
				}
			}
			#endregion

			//Gibt ein Evenet wenn das Ver/Entschlüssel scheiterte
			if(!cryptFailed)
				return true;
			else
				return false;
		}

		/// <param name="File">Buffer der entschlüsselten Datei</param>
		/// <include file="../Documentations/Core/NorveBex.Core.c_Common.CryptoProvider.xml" path='docs/member[@name="CryptoProvider.DeCryptFileToBuffer"]/*'/>
		public long DeCryptFileToBuffer(out FileBuffer File, string TartgetFile)
		{
			long retVal = 0;	//Anzahl entschlüsselte Bytes
			File = new FileBuffer();	//Ausgabebuffer der enschlüsselten Daten

			try
			{
				//Öffnet einen Stream mit der Datei zu entschlüsseln
				using (FileStream FileIn = new FileStream(TartgetFile,  FileMode.Open, FileAccess.Read))
				{
					//Öffnet den CryptStream mit den Cryptding-Informationen
					using (CryptoStream encStream = new CryptoStream(FileIn, DES.CreateDecryptor(rgbKeyArray, rgbIVArray), CryptoStreamMode.Read))
					{
						//Initialisiert die Länge des Buffers auf die des zum entschlüsseln übergebenen Datenbuffers
						File.Value = new byte[FileIn.Length];
						//Recouce des Buffers für die entschlüsselten Daten
						byte[] InBuffer=new byte[m_iCryptBufferLength];
						//LängedesStreams bestimmen für interne Kontrolle
						long FileLen=FileIn.Length;

						//Liest den Inputstream in den ausgabebuffer und überprüft dabei stetig die Position im InputStream
						//und in die Ausgabebuffer in die das Entschlüsselte geschreiben wird
						while (retVal<FileLen)
						{
							InBuffer=new byte[m_iCryptBufferLength < FileLen-retVal ? m_iCryptBufferLength : FileLen-retVal];
							int bytesRead=encStream.Read(InBuffer,0,InBuffer.Length);
							if (bytesRead==m_iCryptBufferLength)
								Buffer.BlockCopy(InBuffer,0,File.Value,(int)retVal,m_iCryptBufferLength);
							else 
							{
								for (uint j=0; j<bytesRead; j++)
									File.Value[retVal+j]=InBuffer[j];
								retVal+=bytesRead;
								break;
							}
							retVal+=bytesRead;
						}
						if(!encStream.HasFlushedFinalBlock)
							encStream.FlushFinalBlock();
					}
				}
			}
			catch(System.Security.Cryptography.CryptographicException)
			{
				MessageBox.Show("Die Benuterdaten sind beschädigt und können nicht mehr verwendet werden!",
					"Benutzerdaten beschädigt!",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return 0;
			}

			catch(Exception ex)
			{
				throw new ApplicationException(ex.Message, ex);
			}
			return retVal;
		}

		/// <param name="TargetBlock">Datenblock der en- bzw. entschlüsselt werden soll!</param>
		/// <param name="Offset">In welchem Datenblock geschriebenmwerden soll!</param>
		/// <param name="InputCount">Anzahl der zu schreibenden Werte</param>
		/// <include file="../Documentations/Core/NorveBex.Core.c_Common.CryptoProvider.xml" path='docs/member[@name="CryptoProvider.CryptBlockOfBytes"]/*'/>
		public int CryptBlockOfBytes(ref byte[] TargetBlock, int Offset,int InputCount)
		{
			this.trans = DES.CreateDecryptor(rgbKeyArray, rgbIVArray);
			int cbDecrypted=0;

			try
			{
				//Entschlüsselt einen Datenblock 
				cbDecrypted = this.trans.TransformBlock(TargetBlock, Offset, InputCount, TargetBlock, Offset);
			}
			catch(System.ArgumentException ex)
			{
				string MessageCore = string.Empty;
				MessageCore=ex.Message.IndexOf("\r\n") >= 0 ? ex.Message.Substring(0, ex.Message.IndexOf("\r\n")) : ex.Message;
				if(MessageCore == "Buffergröße")
				{
					MessageCore = "Der Parameter \""+ ex.ParamName +"\" hat eine Ausnahme ausgelöst!\n"
						+"Die "+ MessageCore +" \""+ m_iCryptBufferLength +"\" kann nicht zum entschlüsseln verwendet werden!";
				}
				MessageBox.Show(MessageCore, "Enschlüsselungsfehler",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return 0;
			}
			return cbDecrypted;
		}

		/// <include file="../Documentations/Core/NorveBex.Core.c_Common.CryptoProvider.xml" path='docs/member[@name="CryptoProvider.CryptUnicode"]/*'/>
		public static string CryptUnicode(string Value)
		{
			MD5 md5 = new MD5CryptoServiceProvider();	//Objekt für Krpt mit MD5 Hash
			UnicodeEncoding UE= new UnicodeEncoding();	//Unicode Umwanlungsobjekt

			byte[] retVal;
			string texmessage = string.Empty;
			byte[] Buffer = UE.GetBytes(Value);	//Unicodestring in ein Byte-Array wandeln

			retVal =md5.ComputeHash(Buffer);

			foreach ( byte p in retVal )
			{
				texmessage += string.Format("{0:x2}", p);
			}
			return texmessage;
		}

		/// <include file="../Documentations/Core/NorveBex.Core.c_Common.CryptoProvider.xml" path='docs/member[@name="CryptoProvider.CryptUnicode#2"]/*'/>
		public static string CryptUnicode(string Value, int HashLength)
		{
			return CryptoProvider.CryptUnicode(Value).Substring(0,HashLength);
		}

		/// <include file="../Documentations/Core/NorveBex.Core.c_Common.CryptoProvider.xml" path='docs/member[@name="CryptoProvider.CryptASCII"]/*'/>
		public static string CryptASCII(string Value)
		{
			MD5 md5 = new MD5CryptoServiceProvider();	//Objekt für Krpt mit MD5 Hash
			ASCIIEncoding ascii =new ASCIIEncoding();	//ASCII Umwanlungsobjekt

			byte[] retVal;
			string texmessage = string.Empty;
			byte[] Buffer = ascii.GetBytes(Value);	//Unicodestring in ein Byte-Array wandeln
			retVal =md5.ComputeHash(Buffer);

			foreach ( byte p in retVal )
			{
				texmessage += string.Format("{0:x2}", p);
			}
			return texmessage;
		}

		/// <include file="../Documentations/Core/NorveBex.Core.c_Common.CryptoProvider.xml" path='docs/member[@name="CryptoProvider.ShowCryptingTest"]/*'/>
		[Conditional ("DEBUG")]
		public static void ShowCryptingTest(string Password)
		{
			string bMessage = "Unicode Crypted\n"+Password+":\nHash:"+CryptoProvider.CryptUnicode(Password,32)
				+"\nCheck = "+ CryptoProvider.CheckHash(Password, CryptoProvider.CryptUnicode(Password,32),Encoding.Unicode)
				+"\n\n"
				+"ASCII Crypted\n"+Password+":\nHash:"+CryptoProvider.CryptASCII(Password)
				+"\nCheck = "+ CryptoProvider.CheckHash(Password, CryptoProvider.CryptASCII(Password),Encoding.ASCII);
			MessageBox.Show(bMessage,"Crypt Test!");	// test ausgabe
		}

		/// <include file="../Documentations/Core/NorveBex.Core.c_Common.CryptoProvider.xml" path='docs/member[@name="CryptoProvider.CheckHash"]/*'/>
		public static bool CheckHash(string sOriginal, string sHash, Encoding encoding)
		{
			string sHashedOriginal;
			if(encoding==Encoding.Unicode)
				sHashedOriginal = CryptUnicode(sOriginal);
			else if(encoding==Encoding.ASCII)
				sHashedOriginal = CryptASCII(sOriginal);
			else
				return false;
			return sHashedOriginal==sHash;
		}

		
		/// <include file="../Documentations/Core/NorveBex.Core.c_Common.CryptoProvider.xml" path='docs/member[@name="CryptoProvider.CryptingFailed"]/*'/>
		public event CryptingError CryptingFailed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				/*
				* Verschlüsseln fehlgeschlagen
				*/
				this.s += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				/*
				* Verschlüsseln fehlgeschlagen
				*/
				this.s -= value;
			}
		}

		/// <include file="../Documentations/Core/NorveBex.Core.c_Common.CryptoProvider.xml" path='docs/member[@name="CryptoProvider.OnCryptingError"]/*'/>
		private void OnCryptingError(CryptingErrorEventArgs e)
		{
			s(this, e);
		}

		/// <exclude />
		~CryptoProvider()
		{
			this.Dispose(false);
		}

		/// <include file="../Documentations/Core/NorveBex.Core.c_Common.CryptoProvider.xml" path='docs/member[@name="CryptoProvider.Dispose"]/*'/>
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		/// <include file="../Documentations/Core/NorveBex.Core.c_Common.CryptoProvider.xml" path='docs/member[@name="CryptoProvider.Dispose;Boolean"]/*'/>
		public void Dispose(bool disposing)
		{
			if(disposed == false)
			{
				if(disposing == true)
				{
					if(this.m_encStream != null)
					{
						this.m_encStream.Clear();
						this.m_encStream = null;
					}

					this.DES.Clear();
					this.DES = null;
				}
			}
			disposed = true;
		}
	}
}
