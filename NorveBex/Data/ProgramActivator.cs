/*
 * Holds the program's licence state in a static field backed by an encrypted file in the user's
 * application-data folder. The static constructor loads that file through Serializer and falls
 * back to ActivationData.Empty. The ActivationData setter writes every new value back to the file,
 * or deletes the file when the value is Empty.
 */
namespace NorveBex.Data
{
	using System;
	using System.IO;
	using System.Security.Cryptography;
	using System.Windows.Forms;

	using solmerel.NET.Security;
	using solmerel.NET.Common.Components;

	using NorveBex.Core;
	using NorveBex.Data.UserData;

	public sealed class ProgramActivator
	{
		private static ActivationData activationData;
		public static ActivationData ActivationData
		{
			get { return activationData; }
			// Empty is matched by reference, since ActivationData declares no == operator. The
			// field is assigned before the directory check and the save, so a failed save throws
			// ApplicationException but still leaves the new value in memory.
			set
			{
				activationData = value;

				// if the app data directory doesn't exist then create it
				if (!Directory.Exists(applicationDataDirectory))
				{
					Directory.CreateDirectory(applicationDataDirectory);
				}

				// if the empty object has been set then delete any existing licences
				if (value == ActivationData.Empty)
				{
					if (File.Exists(applicationDataFilePath))
					{
						deleteLicence();
					}
				}
				else if (!Serializer.Serialize(applicationDataFilePath, activationData, true))
				{
					throw new ApplicationException("Die Lizenzdatei konnte nicht gespeichert werden!");
				}
			}
		}

		public static bool IsActivated
		{
			get
			{
				// Counts as activated only when the instance is not Empty and its type is not
				// Undefined.
				return ActivationData != ActivationData.Empty && activationData.ActivcationType != ActivcationType.Undefined;
			}
		}

		public static string UniqueID
		{
			get { return UIDGenerator.UID; }
		}

		private static string applicationDataDirectory
		{
			// The path ends with a separator so the file name can be appended directly.
			get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "NorveBex" + Path.DirectorySeparatorChar; }
		}
		private static string applicationDataFilePath
		{
			get { return applicationDataDirectory + "licence.lic"; }
		}

		/// <summary>
		/// A file that exists but fails to load is deleted. In that case, or when there is no file,
		/// data stays null and Empty is used. Because deleteLicence can throw, such a failure
		/// surfaces as a TypeInitializationException on first use of the class.
		/// </summary>
		static ProgramActivator()
		{
			object data = null;

			if (File.Exists(applicationDataFilePath))
			{
				if (Serializer.DeSerialize(applicationDataFilePath, out data, true))
				{
					activationData = (ActivationData)data;
				}
				else
				{
					deleteLicence();
				}
			}

			if (data == null)
			{
				activationData = ActivationData.Empty;
			}
		}
		
		private static void deleteLicence()
		{
			if (!File.Exists(applicationDataFilePath))
			{
				return;
			}

			// The deletion goes through FileAccessDialog with the active form as owner; if Perform
			// reports failure, InvalidOperationException is thrown.
			using (FileAccessDialog dialog = new FileAccessDialog())
			{
				dialog.SourcePath = applicationDataFilePath;

				if (!dialog.Perform(FileAccessDialog.FileAction.Delete, Form.ActiveForm))
				{
					throw new InvalidOperationException("Krittischer Fehler im Programm!");
				}
			}
		}
	}
}
