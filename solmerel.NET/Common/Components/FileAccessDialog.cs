using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace solmerel.NET.Common.Components
{
	/// <summary>
	/// Enthält Methoden, um benutzerfreundlich auf Dateien zugreifen zu können.
	/// </summary>
	[DesignerCategory("Code")]
	public class FileAccessDialog : System.ComponentModel.Component
	{
		/// <summary>
		/// List with actions to make. (1=copy, 2=move, 3=delete)
		/// </summary>
		public enum FileAction : byte
		{
			Copy = 1,
			Move = 2,
			Delete = 3,
			Rename = Move
		}

		#region Declarations
		private System.ComponentModel.Container components;
		private System.Resources.ResourceManager rm = null;
		private bool overwriteDestFile = false;
		private bool forceOverwrite = false;
		private bool actionPerformed = false;
		private string sourcePath = String.Empty;
		private string destPath = String.Empty;
		#endregion

		#region Constructor & Destructor
		/// <summary>
		/// Create a new instance of this class.
		/// </summary>
		/// <param name="container">The container to add this component to.</param>
		public FileAccessDialog(IContainer container)
		{
			// Required for Windows.Forms Class Composition Designer support
			container.Add(this);
			InitializeComponent();

			// Strings are looked up by key from resources named after the runtime type, so a
			// subclass needs its own resources with the same keys.
			rm = new System.Resources.ResourceManager(this.GetType());
		}

		/// <summary>
		/// Create a new instance of this class.
		/// </summary>
		public FileAccessDialog()
		{
			// Required for Windows.Forms Class Composition Designer support
			InitializeComponent();

			rm = new System.Resources.ResourceManager(this.GetType());
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Disposes the component and its resources.
		/// </summary>
		/// <param name="disposing">True represents explicit disposing. Set to false when the dispose method is called by the runtime from its finalizer method, thus not allowing to dispose other managed resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
				// The paths are cleared so a disposed instance no longer holds the last file names
				// used.
				sourcePath = null;
				destPath = null;
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Properties
		/// <summary>
		/// Specifies if the destination file should be overwritten.
		/// </summary>
		[Description("Specifies if the destination file should be overwritten."),
		DefaultValue(false),
		Category("Appearance")]
		public bool OverwriteDestFile
		{
			get { return overwriteDestFile; }
			set { overwriteDestFile = value; }
		}

		/// <summary>
		/// Specifies if the user will be requested to delete the destination file.
		/// </summary>
		[Description("Specifies if the user will be requested to delete the destination file."),
		DefaultValue(false),
		Category("Appearance")]
		public bool ForceOverwrite
		{
			get
			{
				return forceOverwrite;
			}
			set
			{
				forceOverwrite = value;
			}
		}

		/// <summary>
		/// Specifies the source file path.
		/// </summary>
		[Description("Specifies the source file path.")]
		[Category("Appearance")]
		public string SourcePath
		{
			get { return sourcePath; }
			set { sourcePath = value; }
		}

		/// <summary>
		/// Specifies the destination file path.
		/// </summary>
		[Description("Specifies the destination file path.")]
		[Category("Appearance")]
		public string DestPath
		{
			get { return destPath; }
			set { destPath = value; }
		}
		#endregion

		#region MessageBoxEx
		private static DialogResult showMessageBoxEx(IWin32Window owner, string Message, string Caption, MessageBoxButtons buttons, MessageBoxExIcon icon, MessageBoxExDefaultButtons defaultButton)
		{
			return MessageBoxEx.Show(owner, Message, Caption, buttons, icon, defaultButton);
		}

		private DialogResult showMsgBox(IWin32Window owner, string Message, string Caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			// MessageBoxIcon values are cast straight into MessageBoxExIcon, which relies on both
			// enums using the same numbers, e.g. Exclamation = 0x30.
			return showMessageBoxEx(owner, Message, Caption, buttons, (MessageBoxExIcon)icon, MessageBoxExDefaultButtons.Button1);
		}

		private DialogResult showMsgBox(IWin32Window owner, string Message, string Caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			// Default-button values map only if MessageBoxDefaultButton shares the 0x100 steps
			// used by MessageBoxExDefaultButtons.
			return showMessageBoxEx(owner, Message, Caption, buttons, (MessageBoxExIcon)icon, (MessageBoxExDefaultButtons)defaultButton);
		}
		#endregion

		#region Functions
		/// <summary>
		/// Perform a file action.
		/// </summary>
		/// <param name="fileAction">The action to perform (copy, move, delete).</param>
		/// <param name="owner">Owner window of any displayed message box. This argument can be null (default value).</param>
		/// <returns>True if the action was performed successfully.</returns>
		public bool Perform(FileAction fileAction, IWin32Window owner)
		{
			// Reset on every call, so a previous success never leaks into an early return below.
			actionPerformed = false;

			if (!Enum.IsDefined(typeof(FileAction), fileAction))
				throw new InvalidEnumArgumentException("Das Enumerationsobjekt wurde nicht definiert!");

			// Only an empty string is rejected here. A null path passes this check and fails later
			// in File.Exists.
			if (sourcePath == String.Empty)
				throw new ArgumentException("Es wurde kein Dateipfad angegeben!");

			if (!System.IO.File.Exists(sourcePath))
				throw new System.IO.FileNotFoundException("Die angegebene Datei existiert nicht!");

			if (fileAction == FileAction.Copy || fileAction == FileAction.Move)
			{
				if (destPath == String.Empty)
					throw new ArgumentException("Es wurde kein Zielateipfad angegeben!");

				if (System.IO.File.Exists(destPath))
				{
					// OverwriteDestFile must be true before either the prompt or ForceOverwrite is
					// considered; otherwise an existing destination always throws.
					if (overwriteDestFile == false)
						throw new System.IO.IOException("Die Zieldatei existiert bereits!");

					// Source and destination naming the same file cannot be copied or moved onto
					// itself, and deleting the destination would remove the source. A move that
					// only changes the case of the name renames the file without that delete.
					string fullSourcePath = System.IO.Path.GetFullPath(sourcePath), fullDestPath = System.IO.Path.GetFullPath(destPath);
					bool sameFile = String.Equals(fullSourcePath, fullDestPath, StringComparison.OrdinalIgnoreCase);
					if (sameFile && (fileAction == FileAction.Copy || fullSourcePath == fullDestPath))
						throw new System.IO.IOException("Quell- und Zieldatei sind identisch!");

					// With ForceOverwrite set, the question is skipped and an existing destination
					// is deleted without asking. The default answer is No, so pressing Enter keeps
					// the file.
					if (!forceOverwrite)
						if (DialogResult.No == showMsgBox(owner, String.Format(rm.GetString("OverwiteQuestion"), destPath), rm.GetString("OverwiteCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2))
							return actionPerformed;

					// The destination is removed through a nested dialog so that a locked or
					// read-only target gets the same attribute reset and retry prompt as a direct
					// delete; if that delete fails or is cancelled, nothing is copied or moved.
					if (!sameFile)
					using (FileAccessDialog fad = new FileAccessDialog())
					{
						fad.SourcePath = destPath;
						if (!fad.Perform(FileAction.Delete, owner))
							return actionPerformed;
					}
				}
			}

			// This loop runs until the action succeeds or the user picks Cancel. Each Retry
			// attempts the whole action again from the start.
			do
			{
				try
				{
					switch (fileAction)
					{
						case FileAction.Copy:
							System.IO.File.Copy(sourcePath, destPath);
							break;
						case FileAction.Move:
							System.IO.File.Move(sourcePath, destPath);
							break;
						case FileAction.Delete:
							// Clearing attributes first lets read-only or hidden files be deleted
							// instead of raising UnauthorizedAccessException.
							System.IO.File.SetAttributes(sourcePath, System.IO.FileAttributes.Normal);
							System.IO.File.Delete(sourcePath);
							break;
					}
					actionPerformed = true;
				}
				catch (System.IO.IOException)
				{
					if (DialogResult.Cancel == showMsgBox(owner, Application.ProductName + String.Format(rm.GetString("AccessErrorMessage"), sourcePath), rm.GetString("AccessErrorCaption"), MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation))
						return actionPerformed;
				}
				catch (UnauthorizedAccessException)
				{
					if (DialogResult.Cancel == showMsgBox(owner, Application.ProductName + String.Format(rm.GetString("AccessErrorMessage"), sourcePath), rm.GetString("AccessErrorCaption"), MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation))
						return actionPerformed;
				}
				catch (Exception ex)
				{
					// Any error other than an I/O or access error is not retried. It is rethrown
					// wrapped, with the original kept as the inner exception.
					throw new Exception("Es wurde ein unbehandelte Ausnahme ausgelöst!", ex);
				}
			}
			while (!actionPerformed);

			return actionPerformed;
		}
		#endregion

		#region InitializeComponent
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
