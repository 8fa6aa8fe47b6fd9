/*
 * Opens web pages in a browser. CallOnlineService builds a page address from a command name and
 * the configured user language, and for product activation also from the current user profile,
 * then hands it to CallLink. CallLink chooses how to launch from the OS version, which is read
 * once when the class is initialized. On that one version it drives an Internet Explorer COM
 * object; otherwise it starts the executable named in the registry's open command, passing the
 * address as a quoted argument. Failures are reported through ErrorMessages rather than thrown,
 * except Win32 errors with a code other than the one that is ignored.
 */
namespace NorveBex.Data
{
	using System;
	using System.IO;
	using NorveBex.Core;
	using NorveBex.Data.UserData;

	public class OnlineServiceProvider
	{
		/// <summary>
		/// Evaluated once during type initialization, so every CallLink in the process uses the
		/// same OS check.
		/// </summary>
		private static readonly solmerel.NET.Diagnostics.OSDiagnosticUtility.SystemOS systemOS = OnlineServiceProvider.getCurrentOSVersion();

		private const string HTMLFILE_KEY = "htmlfile\\shell\\open\\command";
		private const string HTTP_KEY = "http\\shell\\open\\command";

		// server domains default values     
		private const string DE_DOMAIN = "de";  
		private const string EN_DOMAIN = "com";

		private static solmerel.NET.Diagnostics.OSDiagnosticUtility.SystemOS getCurrentOSVersion()
		{
			solmerel.NET.Diagnostics.OSDiagnosticUtility.OSInfo osInfo = new solmerel.NET.Diagnostics.OSDiagnosticUtility.OSInfo();
			
			return osInfo.OsID;
		}

		/// <summary>
		/// Reads the default value of the HTML file open command, splits it at double quotes and
		/// keeps segment 1, the first quoted text. For example, "C:\b\browser.exe" -url "%1" splits
		/// into "", C:\b\browser.exe, " -url ", %1, "" and yields C:\b\browser.exe. If that file
		/// does not exist, the http protocol's command is parsed the same way.
		/// </summary>
		private static string getDefaultBrowserPath() 
		{
			string ret;
			Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(HTMLFILE_KEY, false);
			ret = ((string)key.GetValue(null,null)).Split('"')[1];

			if (!File.Exists(ret)) 
			{
				key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(HTTP_KEY, false);
				ret = ((string)key.GetValue(null,null)).Split('"')[1];
			}
		       
			return ret;
		}

		public static void CallLink(string url)
		{
			try
			{
				// Runs before the OS check, so a registry read failure reaches the catch blocks
				// even on the COM branch.
				string browserPath = OnlineServiceProvider.getDefaultBrowserPath();               

				if (OnlineServiceProvider.systemOS == solmerel.NET.Diagnostics.OSDiagnosticUtility.SystemOS.WinXP)
				{
					// Placeholder objects passed by ref as the remaining Navigate arguments.
					object o1 = new object();
					object o2 = new object();
					object o3 = new object();
					object o4 = new object();
					
					SHDocVw.InternetExplorer explorer = new SHDocVw.InternetExplorerClass();

					explorer.Visible = true;
					explorer.Navigate(url, ref o1, ref o2, ref o3, ref o4);
				}
				else
				{
					// Embedded quotes become %22 so the address stays a single quoted argument; a
					// null url starts the browser with no arguments.
					System.Diagnostics.Process.Start(browserPath, (url == null) ? null : "\"" + url.Replace("\"", "%22") + "\"");
				}
			}
			catch (System.ComponentModel.Win32Exception ex)
			{
				// This one error code is dropped silently. Any other Win32Exception is rethrown to
				// the caller, and the general catch below does not see it, because a rethrow
				// leaves the whole try statement.
				if (ex.ErrorCode == -2147467259)
				{
					// do nothing
					return;
				}
				else
				{
					throw;
				}
			}
			catch (Exception ex)
			{
				ErrorMessages.Show_Exception(ex, false);
			}
		}
		
		public static void CallOnlineService(string onlineServiceCommand)
		{			
			string domainExtension;
			// The language defaults to "en" when nothing is configured. Only exactly "de" selects
			// the de domain; every other value falls back to com.
			string lang = Core.AppConfig.UserLanguage.AppConfigSection.GetValue("value", "en");

			if (lang == DE_DOMAIN)
			{
				domainExtension = DE_DOMAIN;
			}
			else
			{
				domainExtension = EN_DOMAIN;
			}
			
			// For product activation with no current profile, the language's choose-version page
			// is used. With a profile, a non-empty voucher code is appended as a query parameter.
			// A non-empty CompID then replaces that choice with the prepaid registration page
			// carrying the ID.
			if (onlineServiceCommand == "productactivation")
			{
				// no user profile
				if (UserProfileColl.Current == null)
				{
					if (domainExtension == DE_DOMAIN)
					{
						domainExtension = "http://www.videoresume-de.example/chooseversion_de.html";
					}
					if (domainExtension == EN_DOMAIN)
					{
						domainExtension = "http://www.videoresume-service-com.example/chooseversion_en.html";
					}
				}
				else
				{
					if (UserProfileColl.Current.Info.VoucherCodeReg.ToString() != String.Empty)
					{
						if (domainExtension == DE_DOMAIN)
						{
							domainExtension = "http://www.videoresume-de.example/chooseversion_de.html?vouchercode=" + UserProfileColl.Current.Info.VoucherCodeReg.ToString();
						}
						if (domainExtension == EN_DOMAIN)
						{
							domainExtension = "http://www.videoresume-service-com.example/chooseversion_en.html?vouchercode=" + UserProfileColl.Current.Info.VoucherCodeReg.ToString();
						}
					}
					else
					{
						domainExtension = string.Empty;

						if (lang == DE_DOMAIN)
						{
							domainExtension = DE_DOMAIN;
						}
						else
						{
							domainExtension = EN_DOMAIN;
						}

						if (domainExtension == DE_DOMAIN)
						{
							domainExtension = "http://www.videoresume-de.example/chooseversion_de.html";
						}
						if (domainExtension == EN_DOMAIN)
						{
							domainExtension = "http://www.videoresume-service-com.example/chooseversion_en.html";
						}
					}

					if (UserProfileColl.Current.Info.CompID.ToString() != String.Empty)
					{						

						domainExtension = string.Empty;

						if (lang == DE_DOMAIN)
						{
							domainExtension = DE_DOMAIN;
						}
						else
						{
							domainExtension = EN_DOMAIN;
						}

						if (domainExtension == DE_DOMAIN)
						{
							domainExtension = "http://www.videoresume-de.example/single_prepaid_register_de.html?id=" + UserProfileColl.Current.Info.CompID.ToString();
						}
						if (domainExtension == EN_DOMAIN)
						{
							domainExtension = "http://www.videoresume-service-com.example/single_prepaid_register_en.html?id=" + UserProfileColl.Current.Info.CompID.ToString();
						}
					}
				}
			}
			else
			{
				// For any other command, e.g. lang "fr" and command "help", the domain is com and
				// the page is named help_fr.0.html.
				domainExtension = String.Format("http://www.videoresume-service-{0}.example/{1}_{2}.0.html", domainExtension, onlineServiceCommand, lang);
			}

			CallLink(domainExtension);	
		}
	}
}
