/*
 * Wraps a SOAP web service client behind one shared instance, exposed through GetInstance.
 * GetService maps each SOAPServices value to one client call, keeps the reply in m_buffer or
 * m_bufferArray, and records the outcome in m_soapReady. CheckConnection and GetProgUpdate are
 * built on GetService, while PostErrorLog calls the client directly. Failures are caught,
 * optionally shown through the nested ErrorHandler, and turned into null or false. Disposing the
 * instance aborts and releases the client, and the next GetInstance call then builds a new
 * provider.
 */
using System;
using System.Net;
using System.Xml;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Web.Services;
using System.Runtime.CompilerServices;


namespace NorveBex.Core
{
	/// <include file="../Documentations/Core/NorveBex.Core.c_Common.SOAPProvider.xml" path='docs/member[@name="SOAPProvider"]/*'/>
	[System.Web.Services.WebService(Namespace="http://soap.service.example/soap/service/?wsdl")]
	public sealed class SOAPProvider : IDisposable
	{
		#region - Properties -

		/// <include file="../Documentations/Core/NorveBex.Core.c_Common.SOAPProvider.xml" path='docs/member[@name="SOAPProvider.GetInstance"]/*'/>
		public static SOAPProvider GetInstance
		{
			get
			{
				// InstanceExists is false both before the first instance is made and after the
				// current one is disposed, so a disposed provider is replaced instead of being
				// returned.
				if (!InstanceExists)
				{
					lock (syncRoot) 
					{
						soapProvider = new SOAPProvider();
					}
				}
				return soapProvider;
			}
		}

		/// <include file="../Documentations/Core/NorveBex.Core.c_Common.SOAPProvider.xml" path='docs/member[@name="SOAPProvider.InstanceExists"]/*'/>
		public static bool InstanceExists
		{
			get 
			{
				return (soapProvider!=null && !soapProvider.disposed);
			}
		}

		/// <include file="../Documentations/Core/NorveBex.Core.c_Common.SOAPProvider.xml" path='docs/member[@name="SOAPProvider.Buffer"]/*'/>
		public string Buffer { get { return m_buffer;  } }

		/// <include file="../Documentations/Core/NorveBex.Core.c_Common.SOAPProvider.xml" path='docs/member[@name="SOAPProvider.BufferArray"]/*'/>
		public string[] BufferArray { get { return m_bufferArray; } }

		/// <include file="../Documentations/Core/NorveBex.Core.c_Common.SOAPProvider.xml" path='docs/member[@name="SOAPProvider.SOAPready"]/*'/>
		public bool SOAPready { get { return m_soapReady; } }
		#endregion

		/// <include file="../Documentations/Core/NorveBex.Core.c_Common.SOAPProvider.xml" path='docs/member[@name="SOAPProvider.NorveBexService"]/*'/>
		public SOAPProvider()
		{
			try
			{
				// If building the client throws a WebException, the provider still exists but
				// SOAPready stays false and BS is not assigned.
				this.BS = new NorveBex.Core.com.elviro.www.NORVEBEXService();
				m_soapReady = true;
				
			}
			catch(System.Net.WebException)
			{
				m_soapReady = false;
			}
		}

		#region - Methoden -
		/// <include file="../Documentations/Core/NorveBex.Core.c_Common.SOAPProvider.xml" path='docs/member[@name="SOAPProvider.GetService"]/*'/>
		public object GetService(SOAPServices services, string param1, string[] param2, bool showExMessage)
		{
			IPHostEntry ipHost;

			try
			{
				// Each case reads param2 by position, so callers must pass enough entries for that
				// service: ValidateCoperate reads param2[0] to param2[6] and UploadFinished reads
				// param2[0] to param2[9]. A shorter or null array throws, the catch blocks below
				// handle it, and the call returns null.
				switch (services)
				{
					case SOAPServices.GetProgUpdate:
						m_bufferArray = BS.GetProgUpdate(param2[0],param2[1]);
						m_soapReady = true;
						return m_bufferArray;
					// GetLocalIP makes no SOAP call. It resolves param1 through DNS, returns the
					// first address of the host and leaves m_soapReady unchanged.
					case SOAPServices.GetLocalIP:
						ipHost = Dns.GetHostByName(param1);
						return (ipHost.AddressList[0]);
					// Unlike the other SOAP cases, GetIP stores and returns the reply without
					// setting m_soapReady.
					case SOAPServices.GetIP:
						
						m_buffer = BS.GetIP();
						return m_buffer;
					// GetTime keeps the reply in m_buffer but returns a boxed true. The failure
					// path below returns false for this service, so callers can always unbox the
					// result as bool.
					case SOAPServices.GetTime:
						
						m_buffer = BS.GetTime();
						return (m_soapReady = true);
					case SOAPServices.ValidateEmail:
						m_buffer = BS.ValidateEmail(param1);
						m_soapReady = true;
						return m_buffer;
					case SOAPServices.PasswordForgetSendMail:
						m_buffer = BS.PasswordForgetSendMail(param1,param2[0],param2[1]);
						m_soapReady = true;
						return m_buffer;
					case SOAPServices.accountCheck:
						m_buffer = BS.accountCheck(param1,param2[0]);
						m_soapReady = true;
						return m_buffer;
					case SOAPServices.Activate:
						m_buffer = BS.Activate(param1,param2[0],param2[1]);
						m_soapReady = true;
						return m_buffer;
					case SOAPServices.Validate:
						m_bufferArray = BS.Validate(param1,param2[0],param2[1]);
						m_soapReady = true;
						return m_bufferArray;
					case SOAPServices.ValidateCoperate:
						m_bufferArray = BS.ValidateCorporate(param1,param2[0],param2[1],param2[2],param2[3],param2[4],param2[5],param2[6]);
						m_soapReady = true;
						return m_bufferArray;
					case SOAPServices.UploadFinished:
						m_bufferArray = BS.UploadFinished(param1,param2[0],param2[1],param2[2],param2[3],param2[4],param2[5],param2[6],param2[7],param2[8],param2[9]);
						m_soapReady = true;
						return m_bufferArray;
					case SOAPServices.Aquire:
						m_bufferArray = BS.Aquire(param1,param2[0],param2[1]);
						m_soapReady = true;
						return m_bufferArray;
					case SOAPServices.GetLanguages:
						m_bufferArray = BS.GetLanguages();
						m_soapReady = true;
						return m_bufferArray;
					case SOAPServices.GetLocatizedLanguages:
						m_bufferArray = BS.GetLocatizedLanguages(param1);
						m_soapReady = true;
						return m_bufferArray;
					case SOAPServices.GetAppExamples:
						m_bufferArray = BS.GetAppExamples(param1,param2[0]);
						m_soapReady = true;
						return m_bufferArray;
					case SOAPServices.ValidateCompanyID:
						m_buffer = BS.ValidateCompanyID(param1);
						m_soapReady = true;
						return m_buffer;
				}
			}
			catch(System.Net.WebException ex)
			{
				if(showExMessage==true)
					new ErrorHandler(ex);
			}
			catch(System.InvalidOperationException ex)
			{
				// An InvalidOperationException is only written to the error log and is never
				// shown, whatever showExMessage says.
				XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(ex.ToString()),ex.Message,ex.ToString());
			}
			catch(Exception ex)
			{
				if(showExMessage==true)
					new ErrorHandler(ex);
			}
			// Execution reaches this point after any caught exception, or when the value matches
			// no case. Alias members share their values with the main members, so they never
			// arrive here by themselves.
			if(services == SOAPServices.GetTime)
				return m_soapReady = false;
			else
			{
				m_soapReady = false;
				return null;
			}
		}

		/// <param name="url">Zu prüfende URL</param>
		/// <include file="../Documentations/Core/NorveBex.Core.c_Common.SOAPProvider.xml" path='docs/member[@name="SOAPProvider.CheckConnection"]/*'/>
		public bool CheckConnection(string url, bool showExMessage)
		{
			// The && skips the GetTime call when the DNS lookup of url fails. The bool cast relies
			// on GetTime returning a bool on both its success and failure paths.
			if(GetService(SOAPServices.GetLocalIP, url, null, showExMessage)!=null &&
				(bool)(GetInstance.GetService(SOAPServices.GetTime, null, null, showExMessage)))
				return true;
			else
				return false;
		}

		/// <include file="../Documentations/Core/NorveBex.Core.c_Common.SOAPProvider.xml" path='docs/member[@name="SOAPProvider.GetProgUpdate"]/*'/>
		public UpdateAnswer GetProgUpdate()
		{
			// The request sends the product version joined to the UID with '-', plus the parent
			// culture name; for a current culture of "de-CH" that name is "de".
			object oValue = this.GetService(
				SOAPServices.GetProgUpdate,
				null,
				new string[] {
								 Application.ProductVersion + "-" + solmerel.NET.Security.UIDGenerator.UID.ToString(),
								 System.Windows.Forms.Application.CurrentCulture.Parent.Name 
							 },
				true);

			if(oValue == null)
				return UpdateAnswer.Empty;
			else
			{
				m_bufferArray = (string[])oValue;
			}
			
			UpdateAnswers answer;
			// The first reply element is parsed as a member name or number. An unknown name makes
			// Enum.Parse throw, while a number with no matching member, such as "99", parses but
			// fails IsDefined and raises the ApplicationException.
			answer = (UpdateAnswers)Enum.Parse(typeof(UpdateAnswers), m_bufferArray[0]);
			if ((!(Enum.IsDefined(typeof(UpdateAnswers), answer))))
			{
				//Kritischer Fehler im Programm! Bitte überpüfen Sie die Programmversion!
				throw new ApplicationException("Kritischer Fehler im Programm! Bitte überpüfen Sie die Programmversion!");
			}

			UpdateAnswer retVal;
			// A one-element reply gives an answer with no text. With two or more elements, only
			// the second is passed on and any later ones are ignored.
			if (m_bufferArray.Length <= 1) 
			{
				retVal = new UpdateAnswer(answer);
			} 
			else 
			{
				retVal = new UpdateAnswer(answer, m_bufferArray[1]);
			}

			return retVal;
		}

		/// <include file="../Documentations/Core/NorveBex.Core.c_Common.SOAPProvider.xml" path='docs/member[@name="SOAPProvider.PostErrorLog"]/*'/>
		public bool PostErrorLog(string ProgrammVersion,string ExType,string ExMessage,string ExDetails,string VideoCodecs,string AudioCodecs, bool ShowExMessage)
		{
			try
			{
				bool retVal=false;
				// Convert.ToBoolean accepts only "True" or "False", ignoring case and surrounding
				// spaces. Any other reply text returns false without changing m_soapReady, while a
				// failing service call sets m_soapReady to false.
				string buffer = BS.PostError(ProgrammVersion,ExType,ExMessage,ExDetails,VideoCodecs,AudioCodecs);
				try
				{
					retVal = Convert.ToBoolean(buffer);
					return retVal;
				}
				catch
				{
					return false;
				}
			}
			catch(Exception ex)
			{
				if(ShowExMessage==true)
					new ErrorHandler(ex);
			}
			return m_soapReady = false;
		}
		#endregion

		#region - Feld deklaration -
		/// <summary>
		/// Verfügbare Dienste des SOAP Services
		/// </summary>
		public enum SOAPServices : int
		{
			GetProgUpdate = 0,
			GetLocalIP = 1,
			GetIP = 2,
			GetTime = 3,
			Activate = 4,
			Aquire = 5,
			Validate = 6,
			ValidateEmail = 7,
			GetLanguages = 8,
			GetLocatizedLanguages = 9,
			GetAppExamples = 10,
			PasswordForgetSendMail = 11,
			ValidateCoperate = 12,
			accountCheck = 13,
			UploadFinished = 14,
			// Namen, unter denen die Aufrufer einige der Dienste kennen
			GetCompIDAvailable = ValidateCompanyID,
			IsPasswordRightAccordingToMail = accountCheck,
			EMailSend = PasswordForgetSendMail,
			GetLanguagesList = GetLanguages,
			GetLanguagesToTranslate = GetLocatizedLanguages,
			GetLocalizedAppExamples = GetAppExamples,
			upload_succ = UploadFinished,
			getActivation = Activate,
			/// <summary>
			/// ValidateCompanyID is declared last, but GetCompIDAvailable above already refers to
			/// it. Both have the value 15, so either one reaches the same case in GetService.
			/// </summary>
			ValidateCompanyID = 15
		}

		private NorveBex.Core.com.elviro.www.NORVEBEXService BS;
		/// <summary>
		/// volatile makes reads of the shared instance outside the lock see the latest assignment.
		/// </summary>
		private static volatile SOAPProvider soapProvider;
		private static object syncRoot = new Object();
		private string m_buffer;
		private string[] m_bufferArray; 
		/// <summary>
		/// Gibt an ob der SOAP Service verfügbar ist
		/// </summary>
		private bool m_soapReady;
		private bool disposed;
		#endregion

		/// <summary>
		/// All of the work happens in the constructor, so a bare new ErrorHandler(ex) is enough to
		/// show the message.
		/// </summary>
		private class ErrorHandler
		{
			/// <summary>
			/// Generische Ausnahmeklasse für .NET Allgemeingründe
			/// </summary>
			private Exception _Exception;
			
			public ErrorHandler(Exception ex)
			{
				this._Exception = ex;
				HandleException();
			}

			/// <summary>
			/// The order of the type tests decides the handling. Each listed type gets its own
			/// message, and ArgumentOutOfRangeException is also logged. Any other subclass of
			/// Exception goes to Show_UnusualException, and only an exception whose exact type is
			/// Exception reaches Show_Exception.
			/// </summary>
			private void HandleException()
			{
				//SOAP Exception
				if (_Exception is System.Web.Services.Protocols.SoapException) 
				{
					ErrorMessages.Show_SOAPexception(_Exception.Message);
				}
				//SOAP Exception
				else if(_Exception is XmlException) 
				{
					ErrorMessages.Show_SOAPexception(_Exception.Message);
				}
				//Web-Exception
				else if (_Exception is WebException) 
				{
					ErrorMessages.Show_SysNetWebException(_Exception.Message);
				}
					//Socket-Exception
				else if (_Exception is SocketException) 
				{
					ErrorMessages.Show_SysNetWebException(_Exception.Message);
				}
				else if (_Exception is ArgumentOutOfRangeException) 
				{
					ErrorMessages.Show_UnusualException(_Exception);
					XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(_Exception.ToString()),_Exception.Message,_Exception.ToString());
				}
				else if (!(_Exception.GetType() == typeof(Exception)))
				{
					ErrorMessages.Show_UnusualException(_Exception);
				}
				else 
				{
					ErrorMessages.Show_Exception(_Exception, false);
				}
			}
		}

		/// <exclude />
		~SOAPProvider()
		{
			this.Dispose(false);
		}

		/// <include file="../Documentations/Core/NorveBex.Core.c_Common.SOAPProvider.xml" path='docs/member[@name="SOAPProvider.Dispose"]/*'/>
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		/// <include file="../Documentations/Core/NorveBex.Core.c_Common.SOAPProvider.xml" path='docs/member[@name="SOAPProvider.Dispose;Boolean"]/*'/>
		public void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				if (disposing)
				{
					if (this.BS != null) 
					{
						// Abort cancels a pending request before the client is released. disposed
						// is set outside the check, so a finalizer run also marks the instance,
						// and InstanceExists then reports false.
						this.BS.Abort();
						this.BS.Dispose();
						this.BS = null;
					}
				}
			}
			disposed = true;
		}
	}
}
