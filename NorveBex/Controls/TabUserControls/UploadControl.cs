#pragma warning disable

namespace NorveBex.Controls.TabUserControls {
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	using NorveBex.Core;
	using NorveBex.Core.Tools;
	using NorveBex.Core.Resources;
	using NorveBex.Data;
	using NorveBex.Data.UserData;

	using solmerel.NET.Common.Components;
	using solmerel.NET.Resources.Localizing;
	using solmerel.NET.Threading;

	/// <summary>
	/// Upload tab: the FTP access of the profile and the upload of the résumé folder.
	/// </summary>
	[ResourcesOwnerAttribute(typeof(UploadControl_))]
	[DesignerCategory("Code")]
	public class UploadControl : UploadControl_ {
		private Forms.IMainForm IMainForm;
		private UploadData m_uploadData;
		private UploadThread_FTP m_uploadThread;
		private ControllerSingleSink m_uploadThreadController;
		/// <summary>
		/// Overall progress is (m_doneBytes + bytes of the current file so far) * 100 /
		/// m_completeBytes. For files of 300 and 200 bytes, after 100 bytes of the second: 400 *
		/// 100 / 500 = 80.
		/// </summary>
		private long m_completeBytes;
		private long m_doneBytes;
		private long m_currentFileBytes;

		/// <summary>
		/// The base constructor runs first and creates the buttons, so they already exist when the
		/// handlers are attached.
		/// </summary>
		public UploadControl() {
			uploadRunStopButton.OnRun += new RunStopButton.RunHandler(uploadRunStopButton_OnRun);
			uploadRunStopButton.OnStop += new RunStopButton.StopHandler(uploadRunStopButton_OnStop);
			previewButton.Click += new EventHandler(previewButton_Click);
			emailButton.Click += new EventHandler(emailButton_Click);
		}
		public Forms.IMainForm SetMainForm {
			set { this.IMainForm = value; }
		}

		protected override void Dispose(bool disposing) {
			if (disposing && m_uploadThreadController != null) {
				// The controller is non-null only while an upload runs, because the exiting tick
				// clears it.
				m_uploadThreadController.Terminate(4000);
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Shows the FTP access and the online résumé of the current profile.
		/// </summary>
		public void DisplayPersonalData() {
			if (UserProfileColl.Current == null)
				return;
			FTPData ftp = UserProfileColl.Current.Info.FTPData;

			hostTextBox.Text = ftp.Host;
			portTextBox.Text = ftp.Port.ToString();
			nameTextBox.Text = ftp.User;
			passwortTextBox.Text = ftp.Password;
			directoryTextBox.Text = ftp.Directory;
			loginTextBox.Text = ftp.PreviewUrl;
			passwordTextBox.Text = ftp.SecureAccess ? ftp.SecureAccessPassword : string.Empty;
			// PreviewUrl is set only after a successful upload, so preview and mail stay disabled
			// until then.
			previewButton.Enabled = emailButton.Enabled = ftp.PreviewUrl != null && ftp.PreviewUrl != string.Empty;
			// "activated|demo version"
			activatedLabel.Text = LanguageResources.GetString("Upload.08").Split('|')[ProgramActivator.IsActivated ? 0 : 1];
		}

		/// <summary>
		/// Shows what is to be uploaded and clears the progress of the last upload.
		/// </summary>
		public void PrintUploadStartValues() {
			// During an upload the controller is set, and returning here keeps the live progress
			// from being cleared.
			if (UserProfileColl.Current == null || m_uploadThreadController != null)
				return;
			UserProfile profile = UserProfileColl.Current;

			currentStateProgressBar.ClearProgress();
			completeStateProgressBar.ClearProgress();
			currentFileLabel.Text = string.Empty;
			completeFilesLabel.Text = string.Empty;
			// In the resource text, \xB6 marks line breaks. The placeholders {0} to {3} take the
			// four values in this order.
			stateRichTextBox.Text = string.Format(LanguageResources.GetString("Upload.01").Replace("\xB6", Environment.NewLine),
				profile.FilesNotUploadet,
				FileLengthFormatter.GetFileLengthFormat(profile.CompleteRenderedVideoBytes),
				FileLengthFormatter.GetFileLengthFormat(profile.UploadedFileBytes),
				FileLengthFormatter.GetFileLengthFormat(profile.CompleteResumeBytes)) + Environment.NewLine;
		}

		/// <summary>
		/// Empties the tab when no profile is open.
		/// </summary>
		public void ClearState() {
			foreach (TextBox box in new TextBox[] { hostTextBox, portTextBox, nameTextBox, passwortTextBox, directoryTextBox, loginTextBox, passwordTextBox, stateRichTextBox })
				box.Text = string.Empty;
			currentFileLabel.Text = completeFilesLabel.Text = activatedLabel.Text = string.Empty;
			currentStateProgressBar.ClearProgress();
			completeStateProgressBar.ClearProgress();
			errorProvider.SetError(portTextBox, string.Empty);
		}

		private void uploadRunStopButton_OnRun() {
			try {
				int port;
				if (!int.TryParse(portTextBox.Text, out port)) {
					errorProvider.SetError(portTextBox, LanguageResources.GetString("Upload.09"));
					// the button flips after OnRun: Stop here leaves it on Run
					uploadRunStopButton.State = RunStopButtonStates.Stop;
					return;
				}
				errorProvider.SetError(portTextBox, string.Empty);

				FTPData ftp = UserProfileColl.Current.Info.FTPData;
				ftp.Host = hostTextBox.Text;
				ftp.Port = port;
				ftp.User = nameTextBox.Text;
				ftp.Password = passwortTextBox.Text;
				ftp.Directory = directoryTextBox.Text;
				// Saved before the upload starts, so the edited access persists even if the upload
				// fails.
				UserProfileColl.Current.Save();

				TemplateControl.ClosePreviewWindow();
				// Tab pages stay disabled until the exiting tick or the catch block below enables
				// them again.
				IMainForm.DeOrActivateTabPages(false, this.Parent);

				// The total is taken once at the start and is not updated while the upload runs.
				m_completeBytes = UserProfileColl.Current.CompleteResumeBytes;
				m_doneBytes = m_currentFileBytes = 0;
				completeStateProgressBar.ClearProgress();
				currentStateProgressBar.ClearProgress();
				stateRichTextBox.Text = string.Empty;

				m_uploadData = new UploadData();
				m_uploadThread = new UploadThread_FTP(m_uploadData);
				m_uploadThreadController = new ControllerSingleSink(m_uploadThread);
				m_uploadThreadController.setListener(this, new StatusTickHandler(this.uploadThreadController_StatusTick));
				m_uploadThreadController.Start();
			} catch (Exception ex) {
				ErrorMessages.Show_UnusualException(ex);
				XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
				uploadRunStopButton.State = RunStopButtonStates.Stop;
				IMainForm.DeOrActivateTabPages(true, this.Parent);
			}
		}

		private void uploadRunStopButton_OnStop() {
			if (m_uploadThread != null) {
				stateRichTextBox.AppendText(LanguageResources.GetString("Upload.10") + Environment.NewLine);
				// This only requests the stop. Reset and re-enabling happen when the exiting tick
				// arrives.
				m_uploadThread.Abort();
			}
		}

		private void uploadThreadController_StatusTick(StatusTickArgs args) {
			try {
				UploadData.MessageChunk message = new UploadData.MessageChunk();
				// Each tick drains every queued message, then every queued data chunk.
				while (m_uploadData.GetMessageChunk(ref message)) {
					if (message.StartFileUpload) {
						// A new file starting means the previous one is complete, so its full size
						// moves into the done total.
						m_doneBytes += m_currentFileBytes;
						m_currentFileBytes = message.NextFileSize;
						currentStateProgressBar.Value = 0;
						currentFileLabel.Text = string.Format(LanguageResources.GetString("Upload.11"), FileLengthFormatter.GetFileLengthFormat(message.NextFileSize));
					}
					// File-start messages appear only in verbose mode. All other messages are
					// always shown.
					if (verboseCheckBox.Checked || !message.StartFileUpload)
						stateRichTextBox.AppendText(message.Message);
				}

				UploadData.DataChunk data = new UploadData.DataChunk();
				while (m_uploadData.GetDataChunk(ref data)) {
					// A zero-byte file would divide by zero, so its bar is left unchanged.
					if (data.TotalBytes > 0)
						currentStateProgressBar.Value = data.TotalBytesTransfered * 100 / data.TotalBytes;
					if (m_completeBytes > 0)
						completeStateProgressBar.Value = Math.Min(100, (m_doneBytes + data.TotalBytesTransfered) * 100 / m_completeBytes);
					completeFilesLabel.Text = string.Format(LanguageResources.GetString("Upload.12"),
						FileLengthFormatter.GetFileLengthFormat(m_doneBytes + data.TotalBytesTransfered),
						FileLengthFormatter.GetFileLengthFormat(m_completeBytes));
				}

				// Cleanup runs on every exit. PreviewUrl is written only on a normal exit.
				if (args.State == StatusTickArgs.States.exiting) {
					if (args.ExitCode == StatusTickArgs.NormalExit) {
						currentStateProgressBar.Value = completeStateProgressBar.Value = 100;
						stateRichTextBox.AppendText(Environment.NewLine + LanguageResources.GetString("Upload.13") + Environment.NewLine);
						// the résumé's web address, made from the FTP access: http://<host>/<directory>/
						FTPData ftp = UserProfileColl.Current.Info.FTPData;
						ftp.PreviewUrl = "http://" + (ftp.Host + "/" + ftp.Directory.Trim('/')).TrimEnd('/') + "/";
					}
					// Clearing these allows a new run, lets PrintUploadStartValues reset again,
					// and stops Dispose from terminating.
					m_uploadThreadController = null;
					m_uploadThread = null;
					uploadRunStopButton.State = RunStopButtonStates.Run;
					// Saving stores the new PreviewUrl in the profile.
					UserProfileColl.Current.Save();
					DisplayPersonalData();
					IMainForm.DeOrActivateTabPages(true, this.Parent);
					IMainForm.RefreshDebugWindow();
				}
			} catch (Exception ex) {
				ErrorMessages.Show_UnusualException(ex);
				XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
			}
		}

		private void previewButton_Click(object sender, EventArgs e) {
			OnlineServiceProvider.CallLink(UserProfileColl.Current.Info.FTPData.PreviewUrl);
		}

		/// <summary>
		/// A new message in the user's mail program with the résumé's address and, when it is protected, its password.
		/// </summary>
		private void emailButton_Click(object sender, EventArgs e) {
			FTPData ftp = UserProfileColl.Current.Info.FTPData;
			// "subject|address text|password text"
			string[] mail = LanguageResources.GetString("Upload.23").Split('|');
			// The password line is added only when secure access is on.
			string body = string.Format(mail[1], ftp.PreviewUrl) + (ftp.SecureAccess ? Environment.NewLine + string.Format(mail[2], ftp.SecureAccessPassword) : string.Empty);
			// EscapeDataString percent-encodes spaces and line breaks so they survive in the
			// mailto link.
			OnlineServiceProvider.CallLink("mailto:?subject=" + Uri.EscapeDataString(mail[0]) + "&body=" + Uri.EscapeDataString(body));
		}
	}
}
