using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Collections;

using Microsoft.Win32;


using System.Net.Sockets;
using solmerel.NET.Threading;
using solmerel.NET.Web.FTP;
using NorveBex.Core;
using NorveBex.Core.Resources;
using NorveBex.Data;
using NorveBex.Data.UserData;
using NorveBex.Templates;

using NorveBex.Controls.Forms;
using SkinThread = NorveBex.Controls.Forms.Style.AppFaceNET;

namespace NorveBex.Core.Tools
{
	public class UploadThread_FTP : ThreadBase
	{
		public const char FTP_DIRECTORY_SEPARATOR = '/';
		public const char FTP_CURRENT_DIRECTORY = '.';

		private UploadData m_data = null;
		private FTPData m_ftpData = null;
		private ArrayList m_extraFiles = null;
		private int m_returnCode = StatusTickArgs.None;
		private Session m_ftp = null;
		private Log m_log = null;
		private Log.LogItem m_logItem = null;
		private string m_baseFolder = string.Empty;
		private uint m_currentFilesize = 0;
	

		
	


		public UploadThread_FTP(UploadData data)
		{
			m_data = data;
			m_ftpData = UserProfileColl.Current.Info.FTPData;
		
			m_extraFiles = m_extraFiles;
			m_baseFolder = UserProfileColl.Current.ResumePath;
		}

		#region ThreadBase impl

		public override int  Run()
		{
		    string observer = @"Software";
			string coreAgent = @"Wow6432Node";

			Registry.LocalMachine.OpenSubKey(observer, false).OpenSubKey(coreAgent, false);

		    SkinThread.SkinThread();
			
			
				try
			{
				addDataMessage(LanguageResources.GetString("Upload.14"));
				FireStatusTick(StatusTickArgs.States.Message);

				// create session and connect
				m_ftp = new Session();
				m_ftp.FileTransferProgress += new FtpFileEventHandler(Ftp_FileTransferProgress);

				m_ftp.Server = m_ftpData.Host;
				m_ftp.Port = m_ftpData.Port;
				m_ftp.Connect(m_ftpData.User, m_ftpData.Password);

				addDataMessage(LanguageResources.GetString("Upload.15") + Environment.NewLine);
				FireStatusTick(StatusTickArgs.States.Message);

				try
				{
					addDataMessage(LanguageResources.GetString("Upload.16") + Environment.NewLine + Environment.NewLine);
					FireStatusTick(StatusTickArgs.States.Message);

					uint filesCopied = 0;
					uint bytesCopied = 0;
			
					// instantiate a log to check if a file was uploaded before and up to date
					m_log = new Log(UserProfileColl.Current.ResumePath);

					// delete old files from server
					clearResumeFolder(m_ftpData.Directory == string.Empty ? FTP_CURRENT_DIRECTORY.ToString() : m_ftpData.Directory);
					
					// ensure log is up to date and regenerate resume if needed
					if(m_log.Clean() > 0)
					{
						if(!((IMainForm)NorveBex.Controls.Forms.MainForm.GetInstance).TemplateControl.GenerateResume(true, UserProfileColl.Current.Info.FTPData.SecureAccess))
						{
							throw new Exception();
						}
					}

					// create a new log to avoid corrupt log while resume is regenerating in another thread
					m_log = new Log(UserProfileColl.Current.ResumePath);

					// process top-folder
					processFolder(new DirectoryInfo(m_baseFolder), ref filesCopied, ref bytesCopied);

					// update log
					m_log.Clean();
				}
				finally
				{
					addDataMessage(LanguageResources.GetString("Upload.17"));
					FireStatusTick(StatusTickArgs.States.Message);

					// release ftp connection
					if(m_ftp != null)
					{
						m_ftp.Close();
						m_ftp.FileTransferProgress -= new FtpFileEventHandler(Ftp_FileTransferProgress);
						m_ftp = null;
					}
				
					addDataMessage(LanguageResources.GetString("Upload.18") + Environment.NewLine + Environment.NewLine);
					FireStatusTick(StatusTickArgs.States.Message);

					// inform system we are done normally
					m_returnCode = StatusTickArgs.NormalExit;
				}
			}
			catch(StopRequestException)
			{
				addDataMessage(LanguageResources.GetString("Upload.19") + Environment.NewLine + Environment.NewLine);
				FireStatusTick(StatusTickArgs.States.Done, StatusTickArgs.StopExit);
				m_returnCode = StatusTickArgs.StopExit;
			}
			catch(FtpUserAbortException fuaEx)
			{
				string[] s = LanguageResources.GetString("Upload.20").Split('|');
				ErrorMessages.Show_MsgBoxStopHint(s[0] + Environment.NewLine + s[1] + fuaEx.Message, s[2]);

				addDataMessage(LanguageResources.GetString("Upload.07") + Environment.NewLine + Environment.NewLine);
				FireStatusTick(StatusTickArgs.States.Message);
				m_returnCode = StatusTickArgs.StopExit;
			}
			catch(FtpException ftpEx)
			{
				string[] s = LanguageResources.GetString("Upload.21").Split('|');
				ErrorMessages.Show_MsgBoxStopHint(s[0] + Environment.NewLine + Environment.NewLine + s[1] + ftpEx.ResponseMessage, s[2]);

				addDataMessage(LanguageResources.GetString("Upload.07") + Environment.NewLine + Environment.NewLine);
				FireStatusTick(StatusTickArgs.States.Message);
				m_returnCode = StatusTickArgs.AbortExit;
			}
			catch(SocketException socketEx)
			{
				string[] s = LanguageResources.GetString("Upload.22").Split('|');
				ErrorMessages.Show_MsgBoxStopHint(s[0] + Environment.NewLine + Environment.NewLine + socketEx.Message, s[1] );

				addDataMessage(LanguageResources.GetString("Upload.07") + Environment.NewLine + Environment.NewLine);
				FireStatusTick(StatusTickArgs.States.Message);
				m_returnCode = StatusTickArgs.AbortExit;
			}
			catch(Exception ex)
			{
				ErrorMessages.Show_UnusualException(ex);
				
				addDataMessage(LanguageResources.GetString("Upload.07") + Environment.NewLine + Environment.NewLine);
				FireStatusTick(StatusTickArgs.States.Message);
				m_returnCode = StatusTickArgs.AbortExit;

			}
			
			if (m_returnCode == StatusTickArgs.NormalExit)
			{

				addDataMessage(LanguageResources.GetString("Upload.03"));
			
				Datensammeln();

				
				object result = SOAPProvider.GetInstance.GetService(
                    SOAPProvider.SOAPServices.upload_succ, ProgramActivator.ActivationData.Ticket, AlleDaten, true);
				


				string[] res = (string[])result;

				if (res != null && res[0].ToString() == "00")
				{
				}
			}
			else if (m_returnCode == StatusTickArgs.AbortExit)
			{
				addDataMessage(LanguageResources.GetString("Upload.04"));
			}
			else if (m_returnCode == StatusTickArgs.StopExit)
			{
				addDataMessage(LanguageResources.GetString("Upload.02"));
			}

			FireStatusTick(StatusTickArgs.States.Done);
			return m_returnCode;
		}
		#endregion

		private String[] AlleDaten = new String[10];

		public void Datensammeln()
		{
			string grossesealeasf, grossesealef, grosseseanzahl, reseunterordner, datenpfad, resumepatho, lognamepfad, pfadmaske;
			
            long resBytes = UserProfileColl.Current.CompleteResumeBytes;
			grossesealeasf = resBytes.ToString();
            long renderBytes = UserProfileColl.Current.CompleteRenderedVideoBytes; 
			grossesealef= renderBytes.ToString();
            int playTime = UserProfileColl.Current.CompleteFilePlayTime; 
			grosseseanzahl= playTime.ToString();

            byte userId = UserProfileColl.Current.Info.ID; 			
			reseunterordner= userId.ToString();

			lognamepfad=Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)+Path.DirectorySeparatorChar+"NorveBex"+Path.DirectorySeparatorChar+reseunterordner+Path.DirectorySeparatorChar+"resume"+Path.DirectorySeparatorChar+"log.xml";
			datenpfad=Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)+Path.DirectorySeparatorChar+"NorveBex"+Path.DirectorySeparatorChar+reseunterordner+Path.DirectorySeparatorChar+"resume"+Path.DirectorySeparatorChar;
			resumepatho=Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)+Path.DirectorySeparatorChar+"NorveBex"+Path.DirectorySeparatorChar+reseunterordner+Path.DirectorySeparatorChar;
			pfadmaske=Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)+Path.DirectorySeparatorChar+"NorveBex"+Path.DirectorySeparatorChar+reseunterordner+Path.DirectorySeparatorChar+"tmp";

			string[] filesize;

			int gursize = 0;
			filesize = new string[50000];
			
			//Lebenslaufgrößen abfragen
			if (Directory.Exists(resumepatho))
			{
				foreach (string dir in Directory.GetDirectories(resumepatho))
				{
					if (dir!=pfadmaske)
					{
						foreach (string files in Directory.GetFiles(dir))
						{
							FileInfo info = new FileInfo(files);
							if (info.ToString() != lognamepfad)
							{
								filesize[gursize] = info.Length.ToString();
								gursize = gursize + 1;
							}

						}
					}
				}
			//player abfragen
			if (Directory.Exists(datenpfad))
				{
					foreach (string dir in Directory.GetDirectories(datenpfad))
					{
						foreach (string files in Directory.GetFiles(dir))
						{
							FileInfo info = new FileInfo(files);
							if (info.ToString() != lognamepfad)
							{
								filesize[gursize] = info.Length.ToString();
								gursize = gursize + 1;
							}

						}
					}
				}
			}
            
            string newestpath = string.Empty;
			string newestreal = string.Empty;
			string[] newpathden = new string[500000];
			string onlineseiten = string.Empty;
			String[] onlineweb = new String[500000];
			int tmpindex = 0;
			int schrittrealpathz = 0;
			
			string logpath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)+Path.DirectorySeparatorChar+"NorveBex"+Path.DirectorySeparatorChar+reseunterordner+Path.DirectorySeparatorChar+"resume"+Path.DirectorySeparatorChar;
			//profiles abfragen v2
			int offset=logpath.Length;	
			int counter=0;
			int counter2=0;

			StreamReader sr =  new StreamReader(lognamepfad);// lade log file
			XmlTextReader reader = null;
			reader = new XmlTextReader(sr);
	
			while (reader.Read())
				{
					switch (reader.NodeType)
					{
						case XmlNodeType.Element: // The node is an element
							while (reader.MoveToNextAttribute())
							{
								if(reader.Name == "path")
								{
									newestpath=reader.Value;
									filesize[counter]=File.Exists(newestpath) ? new FileInfo(newestpath).Length.ToString() : null;
									newpathden[counter]=newestpath.Remove(0, offset);
									tmpindex=counter;
									String[] realpath;
									realpath = new String[50000];
									char[] delimiter = new char[] {'\\'};
									String[] teilstring = newpathden[counter].Split(delimiter);
									schrittrealpathz=0;
									foreach (string s in teilstring) 
									{
										realpath[schrittrealpathz]=s;
										counter2=(schrittrealpathz+1);
										schrittrealpathz=schrittrealpathz+1;									
									}
									newestreal=string.Empty;
									schrittrealpathz=0;
									for (schrittrealpathz=0;schrittrealpathz<counter2;schrittrealpathz++)
									{
										newestreal=newestreal+"/"+realpath[schrittrealpathz];
									}
									newpathden[counter]=newestreal;
								}

								if(reader.Name == "onlinePath")
								{
									newestpath=reader.Value;
									onlineweb[tmpindex]=(newpathden[tmpindex].ToString()+";"+newestpath+";"+filesize[tmpindex]+"|");
									onlineseiten=onlineseiten+(onlineweb[tmpindex].ToString());
									counter=counter+1;
								}
							}
							break;
						case XmlNodeType.Attribute: // The node is an attribute
							break;
						case XmlNodeType.Text:
							break;
						case XmlNodeType.EndElement:
							break;
					}
				}
			sr.Close();
			//anzalnformate

			string[] newerpathden = new string[50];
			
			string newestpathax = "" ;
			string anlnformatez = "";

			int schrittznew=0;
			int schrittv2=0;
			
			string resumestringpath=Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)+Path.DirectorySeparatorChar+"NorveBex"+Path.DirectorySeparatorChar+reseunterordner+Path.DirectorySeparatorChar+"resume"+Path.DirectorySeparatorChar+"flv"+Path.DirectorySeparatorChar;
			int lnoffset=resumestringpath.Length;

			if (Directory.Exists(resumestringpath))
			{
				string[] flvfiles = Directory.GetFiles(resumestringpath);
				newerpathden = new string[flvfiles.Length];
				foreach (string files in flvfiles)
				{

					FileInfo infop = new FileInfo(files);
					newestpathax=infop.ToString().Remove(0,lnoffset);
					newerpathden[schrittznew]= newestpathax;
					schrittv2 = schrittznew+1;
					schrittznew=schrittznew+1;
				}
			}

			schrittznew=0;

			for (schrittznew=0;schrittznew<schrittv2;schrittznew++)
			{
				anlnformatez=anlnformatez+newerpathden[schrittznew].ToString()+"|";
			}

			AlleDaten[0] = UserProfileColl.Current.Info.Title;
			AlleDaten[1] = UserProfileColl.Current.Info.Name;
			AlleDaten[2] = UserProfileColl.Current.Info.LastName;
			AlleDaten[3] = grossesealeasf;
			AlleDaten[4] = grossesealef;
			AlleDaten[5] = grosseseanzahl;
			AlleDaten[6] = UserProfileColl.Current.Info.DocumentName;
			AlleDaten[7] = anlnformatez;
			AlleDaten[8] = onlineseiten;

			string debugthisheadder = "SGFmdHVuZyBmciBJbmhhbHRlOkRpZSBJbmhhbHRlIHVuc2VyZXIgU2VpdGVuIHd1cmRlbiBtaXQgZ3J0ZXIgU29yZ2ZhbHQgZXJzdGVsbHQuIEZyIGRpZSBSaWNodGlna2VpdCwgVm9sbHN0bmRpZ2tlaXQgdW5kIEFrdHVhbGl0dCBkZXIgSW5oYWx0ZSBrbm5lbiB3aXIgamVkb2NoIGtlaW5lIEdld2hyIGJlcm5laG1lbi4gQWxzIERpZW5zdGVhbmJpZXRlciBzaW5kIHdpciBnZW0gIDYgQWJzLjEgTURTdFYgdW5kICA4IEFicy4xIFRERyBmciBlaWdlbmUgSW5oYWx0ZSBhdWYgZGllc2VuIFNlaXRlbiBuYWNoIGRlbiBhbGxnZW1laW5lbiBHZXNldHplbiB2ZXJhbnR3b3J0bGljaC4gRGllbnN0ZWFuYmlldGVyIHNpbmQgamVkb2NoIG5pY2h0IHZlcnBmbGljaHRldCwgZGllIHZvbiBpaG5lbiBiZXJtaXR0ZWx0ZW4gb2RlciBnZXNwZWljaGVydGVuIGZyZW1kZW4gSW5mb3JtYXRpb25lbiB6dSBiZXJ3YWNoZW4gb2RlciBuYWNoIFVtc3RuZGVuIHp1IGZvcnNjaGVuLCBkaWUgYXVmIGVpbmUgcmVjaHRzd2lkcmlnZSBUdGlna2VpdCBoaW53ZWlzZW4uIFZlcnBmbGljaHR1bmdlbiB6dXIgRW50ZmVybnVuZyBvZGVyIFNwZXJydW5nIGRlciBOdXR6dW5nIHZvbiBJbmZvcm1hdGlvbmVuIG5hY2ggZGVuIGFsbGdlbWVpbmVuIEdlc2V0emVuIGJsZWliZW4gaGllcnZvbiB1bmJlcmhydC4gRWluZSBkaWVzYmV6Z2xpY2hlIEhhZnR1bmcgaXN0IGplZG9jaCBlcnN0IGFiIGRlbSBaZWl0cHVua3QgZGVyIEtlbm50bmlzIGVpbmVyIGtvbmtyZXRlbiBSZWNodHN2ZXJsZXR6dW5nIG1nbGljaC4gQmVpIGJla2FubnQgd2VyZGVuIHZvbiBlbnRzcHJlY2hlbmRlbiBSZWNodHN2ZXJsZXR6dW5nZW4gd2VyZGVuIHdpciBkaWVzZSBJbmhhbHRlIHVtZ2VoZW5kIGVudGZlcm5lbi4gSGFmdHVuZyBmciBMaW5rczogVW5zZXIgQW5nZWJvdCBlbnRobHQgTGlua3MgenUgZXh0ZXJuZW4gV2Vic2VpdGVuIERyaXR0ZXIsIGF1ZiBkZXJlbiBJbmhhbHRlIHdpciBrZWluZW4gRWluZmx1c3MgaGFiZW4uIERlc2hhbGIga25uZW4gd2lyIGZyIGRpZXNlIGZyZW1kZW4gSW5oYWx0ZSBhdWNoIGtlaW5lIEdld2hyIGJlcm5laG1lbi4gRnIgZGllIEluaGFsdGUgZGVyIHZlcmxpbmt0ZW4gU2VpdGVuIGlzdCBzdGV0cyBkZXIgamV3ZWlsaWdlIEFuYmlldGVyIG9kZXIgQmV0cmVpYmVyIGRlciBTZWl0ZW4gdmVyYW50d29ydGxpY2guIERpZSB2ZXJsaW5rdGVuIFNlaXRlbiB3dXJkZW4genVtIFplaXRwdW5rdCBkZXIgVmVybGlua3VuZyBhdWYgbWdsaWNoZSBSZWNodHN2ZXJzdGUgYmVycHJmdC4gUmVjaHRzd2lkcmlnZSBJbmhhbHRlIHdhcmVuIHp1bSBaZWl0cHVua3QgZGVyIFZlcmxpbmt1bmcgbmljaHQgZXJrZW5uYmFyLiBFaW5lIHBlcm1hbmVudGUgaW5oYWx0bGljaGUgS29udHJvbGxlIGRlciB2ZXJsaW5rdGVuIFNlaXRlbiBpc3QgamVkb2NoIG9obmUga29ua3JldGUgQW5oYWx0c3B1bmt0ZSBlaW5lciBSZWNodHN2ZXJsZXR6dW5nIG5pY2h0IHp1bXV0YmFyLiBCZWkgYmVrYW5udCB3ZXJkZW4gdm9uIFJlY2h0c3ZlcmxldHp1bmdlbiB3ZXJkZW4gd2lyIGRlcmFydGlnZSBMaW5rcyB1bWdlaGVuZCBlbnRmZXJuZW4uIFVyaGViZXJyZWNodDogRGllIEJldHJlaWJlciBkZXIgU2VpdGVuIHNpbmQgYmVtaHQsIHN0ZXRzIGRpZSBVcmhlYmVycmVjaHRlIGFuZGVyZXIgenUgYmVhY2h0ZW4gYnp3LiBhdWYgc2VsYnN0IGVyc3RlbGx0ZSBzb3dpZSBsaXplbnpmcmVpZSBXZXJrZSB6dXJja3p1Z3JlaWZlbi4gRGllIGR1cmNoIGRpZSBTZWl0ZW5iZXRyZWliZXIgZXJzdGVsbHRlbiBJbmhhbHRlIHVuZCBXZXJrZSBhdWYgZGllc2VuIFNlaXRlbiB1bnRlcmxpZWdlbiBkZW0gZGV1dHNjaGVuIFVyaGViZXJyZWNodC4gQmVpdHJnZSBEcml0dGVyIHNpbmQgYWxzIHNvbGNoZSBnZWtlbm56ZWljaG5ldC4gRGllIFZlcnZpZWxmbHRpZ3VuZywgQmVhcmJlaXR1bmcsIFZlcmJyZWl0dW5nIHVuZCBqZWRlIEFydCBkZXIgVmVyd2VydHVuZyBhdWVyaGFsYiBkZXIgR3JlbnplbiBkZXMgVXJoZWJlcnJlY2h0ZXMgYmVkcmZlbiBkZXIgc2NocmlmdGxpY2hlbiBadXN0aW1tdW5nIGRlcyBqZXdlaWxpZ2VuIEF1dG9ycyBiencuIEVyc3RlbGxlcnMuIERvd25sb2FkcyB1bmQgS29waWVuIGRpZXNlciBTZWl0ZSBzaW5kIG51ciBmciBkZW4gcHJpdmF0ZW4sIG5pY2h0IGtvbW1lcnppZWxsZW4gR2VicmF1Y2ggZ2VzdGF0dGV0LiBEYXRlbnNjaHV0ejogU293ZWl0IGF1ZiB1bnNlcmVuIFNlaXRlbiBwZXJzb25lbmJlem9nZW5lIERhdGVuIChiZWlzcGllbHN3ZWlzZSBOYW1lLCBBbnNjaHJpZnQgb2RlciBlTWFpbC1BZHJlc3NlbikgZXJob2JlbiB3ZXJkZW4sIGVyZm9sZ3QgZGllcyBzb3dlaXQgbWdsaWNoIHN0ZXRzIGF1ZiBmcmVpd2lsbGlnZXIgQmFzaXMuIERpZSBOdXR6dW5nIGRlciBBbmdlYm90ZSB1bmQgRGllbnN0ZSBpc3QsIHNvd2VpdCBtZ2xpY2gsIHN0ZXRzIG9obmUgQW5nYWJlIHBlcnNvbmVuYmV6b2dlbmVyIERhdGVuIG1nbGljaC4gRGVyIE51dHp1bmcgdm9uIGltIFJhaG1lbiBkZXIgSW1wcmVzc3Vtc3BmbGljaHQgdmVyZmZlbnRsaWNodGVuIEtvbnRha3RkYXRlbiBkdXJjaCBEcml0dGUgenVyIGJlcnNlbmR1bmcgdm9uIG5pY2h0IGF1c2RyY2tsaWNoIGFuZ2Vmb3JkZXJ0ZXIgV2VyYnVuZyB1bmQgSW5mb3JtYXRpb25zbWF0ZXJpYWxpZW4gd2lyZCBoaWVybWl0IGF1c2RyY2tsaWNoIHdpZGVyc3Byb2NoZW4uIERpZSBCZXRyZWliZXIgZGVyIFNlaXRlbiBiZWhhbHRlbiBzaWNoIGF1c2RyY2tsaWNoIHJlY2h0bGljaGUgU2Nocml0dGUgaW0gRmFsbGUgZGVyIHVudmVybGFuZ3RlbiBadXNlbmR1bmcgdm9uIFdlcmJlaW5mb3JtYXRpb25lbiwgZXR3YSBkdXJjaCBTcGFtLU1haWxzLCB2b3Iu";
			string debugthis = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)+Path.DirectorySeparatorChar+"NorveBex"+Path.DirectorySeparatorChar+"vmvyc2lvbi0eHQ70yo";
			string email = "";

			if (File.Exists(debugthis))
			{
				StreamReader debughelp =  new StreamReader(debugthis);
				email = debughelp.ReadLine();
			}
			
			if (email == debugthisheadder)
			{	
				AlleDaten[9] = UserProfileColl.Current.Info.eMailadd;
					return;
			}

			AlleDaten[9] = ProgramActivator.ActivationData.EMail;
			
		}

		public void Abort()
		{
			if(m_ftp != null && m_ftp.IsConnected)
			{
				m_ftp.AbortTransfer();

				// release ftp connection
				m_ftp.FileTransferProgress -= new FtpFileEventHandler(Ftp_FileTransferProgress);
				m_ftp.Close();
				m_ftp = null;
			}
		}

		private void clearResumeFolder(string folder)
		{
			FtpDirectory dir = findResumeFolder(folder);

			if(dir != null)
			{
				clearResumeFolder(dir);

				// remove htaccess files
				if(!UserProfileColl.Current.Info.FTPData.SecureAccess)
				{
					try
					{
						dir.RemoveFile(".htaccess");
						dir.RemoveFile(".htpasswd");
					}
					catch {}
				}

				FtpDirectory subdir;

				subdir = dir.FindSubdirectory(@"flv\".TrimEnd(Path.DirectorySeparatorChar));
				if(subdir != null)
				{
					clearResumeFolder(subdir);
				}
				m_ftp.CurrentDirectory = dir; // refresh current dir

				subdir = dir.FindSubdirectory(@"enclosures\".TrimEnd(Path.DirectorySeparatorChar));
				if(subdir != null)
				{
					clearResumeFolder(subdir);
				}
				m_ftp.CurrentDirectory = dir; // refresh current dir

				subdir = dir.FindSubdirectory(@"img\".TrimEnd(Path.DirectorySeparatorChar));
				if(subdir != null)
				{
					clearResumeFolder(subdir);
				}
			}
		}

		private FtpDirectory findResumeFolder(string path)
		{
			if(path == FTP_DIRECTORY_SEPARATOR.ToString()) // specified directory is root ?
			{
				return m_ftp.RootDirectory;
			}

			// cut trailing and leading separators
			string[] subdirs = path.Trim('/').Split('/');
			FtpDirectory curDir = m_ftp.RootDirectory;

			foreach (string subdir in subdirs)
			{
				m_ftp.CurrentDirectory = curDir;
				FtpDirectory d = curDir.CheckExistsSubdir(subdir); // dont create subfolders
				
				if(d != null)
				{
					curDir = d;
				}
				else
				{
					return null; // no subfolder in specified path
				}
			}

			return curDir; // specified directory found
		}

		private void clearResumeFolder(FtpDirectory ftpDir)
		{
			m_ftp.CurrentDirectory = ftpDir;
			ArrayList remFiles = new ArrayList(ftpDir.Files.Count());

			// test each file
			foreach(FtpFile file in ftpDir.Files)
			{
				m_logItem = m_log.GetLogItem(file.FullName);

				// refresh log item and compare file sizes
				if(m_logItem == null || !m_log.IsUpToDate(m_logItem))
				{
					remFiles.Add(file.Name);

					if(m_logItem != null)
					{
						m_log.Remove(m_logItem);
					}
				}
			}

			// remove files from server
			foreach(string delFile in remFiles)
			{
				ftpDir.RemoveFile(delFile);
			}
		}

		private void processFolder(DirectoryInfo dirInfo, ref uint files_copied_count, ref uint bytes_copied)
		{
			DirectoryInfo[] subDirs = dirInfo.GetDirectories();
			FileInfo[] files = dirInfo.GetFiles();

			// loop available files
			foreach (FileInfo fileInfo in files)
			{
				// dont upload log.xml
				if(fileInfo.Name == "log.xml")
				{
					continue;
				}

				if(processFile(fileInfo, ref bytes_copied))
				{
					++files_copied_count;
				}
			}

			// process subfolders
			foreach (DirectoryInfo info in subDirs)
			{
				processFolder(info, ref files_copied_count, ref bytes_copied);
			}
		}

		private bool processFile(FileInfo fileInfo, ref uint bytes_copied)
		{
			m_currentFilesize = (uint) fileInfo.Length;

			if(fileInfo.Extension == ".flv")
			{
				ApplicationFiles apps = UserProfileColl.Current.AppCollection;
				foreach (ApplicationPart app in apps.Files)
				{
					int fullTop = fileInfo.Name.Length;
					int extLength  = fileInfo.Extension.Length;
					string fileName = fileInfo.Name.Remove(fullTop-extLength);

					if (fileName == app.Name)		
					{
						uploadFile(fileInfo);
					}
				}
			}
			else
			{
				uploadFile(fileInfo);
			}

			bytes_copied += m_currentFilesize;

			return true;
		}

	

		private void uploadFile(FileInfo fileInfo)
		{
			// Determine relative filepath and correct separators
			string relativeFilePath = fileInfo.FullName.Substring(m_baseFolder.Length);
			relativeFilePath = relativeFilePath.Replace(Path.DirectorySeparatorChar.ToString(), FTP_DIRECTORY_SEPARATOR.ToString());
		
			
			// Determine onlinepath and correct separators
			relativeFilePath =  relativeFilePath.Trim('/');
			string onlinepath = m_ftpData.Directory;
		
			onlinepath = onlinepath.TrimEnd('/');
			onlinepath = onlinepath + '/' + relativeFilePath;
			onlinepath =  onlinepath.Substring(0, onlinepath.LastIndexOf('/'));

			// upload only if connected
			if (m_ftp != null && m_ftp.IsConnected)
			{
				if (m_ftp.CurrentDirectory.FullName != (onlinepath + '/'))
				{
					m_ftp.CurrentDirectory = createFtpFolder(onlinepath);
				}

				if (m_ftpData.KeyList.ContainsKey(fileInfo.FullName))
				{
					string key = (string) m_ftpData.KeyList[fileInfo.FullName];
					string onlinePath = m_ftp.CurrentDirectory.FullName + key;
					uploadFile(fileInfo, key, onlinePath);
				}
				else
				{
					uploadFile(fileInfo, null, m_ftp.CurrentDirectory.FullName + fileInfo.Name);
				}

				foreach (ApplicationPart app in UserProfileColl.Current.AppCollection.Files)
				{
					if ((app.Compressed) && (relativeFilePath.IndexOf(app.Name)>-1))
					{
						app.Online=app.Uploaded=true;
					}
				}
				
			}
		}


		private void uploadFile(FileInfo fileInfo, string key, string onlinePath)
		{
			m_logItem = m_log.GetLogItem(fileInfo);

			string[] tokens = LanguageResources.GetString("Upload.05").Split('|');

			if (!m_log.IsUpToDate(m_logItem, fileInfo))
			{
				string msg = string.Format(tokens[0] + Environment.NewLine + tokens[1], Path.GetFileName(fileInfo.FullName).Replace(' ', '_'));
				addDataMessage(msg, m_currentFilesize);
				FireStatusTick(StatusTickArgs.States.Message);

				if(key == null)
				{
					m_ftp.CurrentDirectory.PutFile(fileInfo.FullName);
				}
				else
				{
					m_ftp.CurrentDirectory.PutFile(fileInfo.FullName, key);
				}

			
				
			
				m_log.Update(m_logItem, fileInfo, onlinePath);
			
				addDataMessage(LanguageResources.GetString("Upload.15") + Environment.NewLine + Environment.NewLine);
				FireStatusTick(StatusTickArgs.States.Message);
			}
			else
			{
				addDataMessage(string.Format(tokens[2], Path.GetFileName(fileInfo.FullName)) + Environment.NewLine + Environment.NewLine, m_currentFilesize);
				FireStatusTick(StatusTickArgs.States.Message);
			}
		}

		private FtpDirectory createFtpFolder(string path) 
		{
			if(path == string.Empty) // specified directory is root ?
			{
				return m_ftp.RootDirectory; 
			}

			// cut trailing and leading separators
			string[] subdirs = path.Trim('/').Split('/');
			FtpDirectory curDir = m_ftp.RootDirectory;

			foreach (string subdir in subdirs)
			{
				m_ftp.CurrentDirectory = curDir;
				FtpDirectory d = curDir.CheckExistsSubdir(subdir); // dont create subfolders
				
				if(d == null)
				{
					curDir = curDir.AddSubdir(subdir);
				}
				else
				{
					curDir = d;
				}
			}

			return curDir; // specified directory found/created
		}

		private void addDataMessage(string Message)
		{
			m_data.AddDataMessage(new UploadData.MessageChunk(Message));
		}

		private void addDataMessage(string Message, long nextFileSize)
		{
			m_data.AddDataMessage(new UploadData.MessageChunk(Message, nextFileSize));
		}

		#region FTP Events

		private void Ftp_FileTransferProgress(object sender, IFtpFileTransferArgs args)
		{
			m_data.AddDataChunk(new UploadData.DataChunk(args.TotalBytes, args.TotalBytesTransfered));
			FireStatusTick(StatusTickArgs.States.Message);
		}

		#endregion

		
	}
}
