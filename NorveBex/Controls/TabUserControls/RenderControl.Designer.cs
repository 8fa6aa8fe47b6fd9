#pragma warning disable

namespace NorveBex.Controls.TabUserControls {
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using NorveBex.Core;
	using NorveBex.Data.UserData;
	using UserData = NorveBex.Data.UserData;

	using solmerel.NET.Common.Components;
	using solmerel.NET.Components;
	using solmerel.NET.Components.ImageButton;
	using solmerel.NET.Resources.Localizing;
	
	using NorveBex.Core.Resources;

	[ResourcesOwnerAttribute(typeof(RenderControl_))]
	[DesignerCategory("Code")]
	public class RenderControl : RenderControl_ {
		private Forms.IMainForm IMainForm;
		private IScript IScript;
		private IVideoControl IVideoControl;
		private Core.Tools.CalcMediaPosition m_PosCalc;
		private FFMPEG_Thread m_ffmpegThread;
		private FFMPEG_ThreadData m_ffmpegThreadData;
		private solmerel.NET.Compressing.TargetFiles m_ffmpegTargetFiles;
		private solmerel.NET.Threading.ControllerSingleSink m_ffmpegThreadController;
		private bool v_bEncodingStarted;
		private solmerel.NET.Compressing.MetaData encoderMetaData;
		private long v_lEncFrames;
		private long V_EncCompleteFrames;
		private long V_EncCompleteBytes;
		private solmerel.NET.Threading.DurationTimer m_RenderDurationTimer;

		public RenderControl() {
			verboseCheckBox.CheckedChanged += new EventHandler(verboseCheckBox_CheckedChanged);
			renderButton.Click += new EventHandler(renderButton_Click);
			appPartsListViewEx.SelectedIndexChanged += new EventHandler(appPartsListViewEx_SelectedIndexChanged);

			lblEncoded.Visible = true;
			lblFileStats.Visible = true;

			VideoControl.ClipCompleteted += new VideoControl.ClipCompletedHandler(Video_ClipCompleteted);
		}
		public Forms.IMainForm SetMainForm {
			set { this.IMainForm = value; }
		}
		public IScript SetScriptTab {
			set { this.IScript = value; }
		}
		public IVideoControl VideoTab {
			set { this.IVideoControl = value; }
		}
		
		protected override void Dispose(bool disposing) {
			if (disposing && m_ffmpegThreadController != null) {
				m_ffmpegThreadController.Terminate(4000);
			}
			base.Dispose(disposing);
		}
		public void DisplayPersonalData() {
			if (UserData.UserProfileColl.Current.AppCollection.Files.Count > 0)
				NorveBex.Capture.DirectXCapture.GetInstance.FileName = null;
			UpdateRenderedView();
			demoVersionLabel.Visible = Forms.MainForm.DemoMode;
			showRenderedStatus(UserData.UserProfileColl.Current.AllRendered);
		}
		private string GetTimeFormat(int Length) {
			m_PosCalc = new Core.Tools.CalcMediaPosition(Length);
			return string.Format(" ({0:D2}:{1:D2})", m_PosCalc.Minute, m_PosCalc.Second);
		}
		public void UpdateRenderedView() {
			if (UserData.UserProfileColl.Current == null)
				return;
			//Invokation nach Hauptthread
			Parent.Invoke(new RenderedView(_UpdateRenderedView));
		}
		
		private delegate void RenderedView();
		private void _UpdateRenderedView() {
			UserData.UserProfileColl.Current.CheckFileAvailability();

			ApplicationFiles appFiles = UserData.UserProfileColl.Current.AppCollection;
			
			appPartsListViewEx.BeginUpdate();
			appPartsListViewEx.RemoveEmbeddedControls();
			appPartsListViewEx.Items.Clear();
			
			if (appFiles.Files.Count == 0) {
				appPartsListViewEx.EndUpdate();
				return;
			}
			
			PictureBox playPictureBox = null;
			ListViewItem lvItem = null;
			Font itemFont = new Font(appPartsListViewEx.Font.Name, 9.75f);
			string[] strArr = { string.Empty, string.Empty, string.Empty, string.Empty };

			completeFileTimeLabel.Text = LanguageResources.GetString("RenderView.01");
			if (appFiles.FilesPlayTime > 0)
				completeFileTimeLabel.Text += GetTimeFormat(appFiles.FilesPlayTime);
			
			foreach (ApplicationPart appPart in appFiles.Files) {
				strArr[1] = (appPart.Order + 1) + ". " + appPart.Name;

				if (UserData.UserProfileColl.Current != null) {
					string path = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
								  System.IO.Path.DirectorySeparatorChar +
								  "NorveBex" +
								  System.IO.Path.DirectorySeparatorChar +
								  UserData.UserProfileColl.Current.Info.ID +
								  System.IO.Path.DirectorySeparatorChar +
								  "tmp" +
								  System.IO.Path.DirectorySeparatorChar +
								  appPart.Name +
								  ".wmv";
					
					if (System.IO.File.Exists(path)) {
						WMPLib.WindowsMediaPlayerClass wmpClass = new WMPLib.WindowsMediaPlayerClass();
						WMPLib.IWMPMedia media = wmpClass.newMedia(path);
						appPart.Length = (int)media.duration;

						if (appPart.FrameRate == 0.0) {
							appPart.FrameRate = 25;
						}
						UserData.UserProfileColl.Current.Save();
					}
				}
				
				playPictureBox = new PictureBoxEx();
				if (appPart.Online && appPart.Uploaded) {
					lvItem = new ListViewItem(strArr);
					playPictureBox.Image = ilSchaltflächen.Images[4];
					this.toolTip.SetToolTip((Control)playPictureBox, onlineLabel.Text);
				} else if (appPart.Length > 0 && ! appPart.Compressed) {
					lvItem = new ListViewItem(strArr);
					playPictureBox.Image = ilSchaltflächen.Images[2];
					this.toolTip.SetToolTip((Control)playPictureBox, createdLabel.Text);
				} else if (appPart.Compressed || (appPart.Online && ! appPart.Uploaded)) {
					lvItem = new ListViewItem(strArr);
					playPictureBox.Image = ilSchaltflächen.Images[3];
					this.toolTip.SetToolTip((Control)playPictureBox, compressedLabel.Text);
				} else {
					lvItem = new ListViewItem(strArr);
					playPictureBox.Image = ilSchaltflächen.Images[1];
					this.toolTip.SetToolTip((Control)playPictureBox, notCreatedLabel.Text);
				}
				
				if (appPart.Length > 0) {
					lvItem.SubItems[1].Text += GetTimeFormat(appPart.Length);
				}
				
				lvItem.Tag = appPart;
				appPartsListViewEx.Items.Add(lvItem);
				
				lvItem.Font = itemFont;
				
				playPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
				playPictureBox.BackColor = Color.Transparent;
				appPartsListViewEx.AddEmbeddedControl(playPictureBox, 0, appPartsListViewEx.Items.Count - 1, DockStyle.Right);
				
				if (appPart.Compressed) {
					playPictureBox = new PictureBox();
					playPictureBox.Image = ilSchaltflächen.Images[5];
					playPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
					playPictureBox.BackColor = this.BackColor;
					playPictureBox.Cursor = Cursors.Hand;

					appPartsListViewEx.AddEmbeddedControl(playPictureBox, 2, appPartsListViewEx.Items.Count - 1, DockStyle.None);
					toolTip.SetToolTip(playPictureBox, LanguageResources.GetString("RenderView.08"));
					playPictureBox.Click += new EventHandler(playPictureBox_Click);
				}
				
				playPictureBox = new PictureBox();
				playPictureBox.Image = ilSchaltflächen.Images[6];
				playPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
				playPictureBox.BackColor = this.BackColor;
				playPictureBox.Cursor = Cursors.Hand;

				appPartsListViewEx.AddEmbeddedControl(playPictureBox, 3, appPartsListViewEx.Items.Count - 1, DockStyle.None);
				toolTip.SetToolTip(playPictureBox, LanguageResources.GetString("RenderView.07"));
				playPictureBox.Click += new EventHandler(deletePictureBox_Click);
			}
			appPartsListViewEx.EndUpdate();
		}
		#region ApllicationPart Playing
		private void playAppPart(ApplicationPart appPart) {
			NorveBex.Capture.DirectXCapture DXCapture = NorveBex.Capture.DirectXCapture.GetInstance;

			// Wenn Teil vorhanden ist
			if (!appPart.Compressed) {
				// DXCapture stoppen
				if (DXCapture.CurrentStatus == NorveBex.Capture.DirectXCapture.MediaStatus.PLAYING) {
					DXCapture.Stop();

					// Warten bis durch Stop ok kommt
					while (!DXCapture.DXcapture.Stopped) {
						System.Threading.Thread.Sleep(1);
					}
				}
                
				DXCapture.DXcapture.PreviewWindow = null;
				DXCapture.FileName = null;
				return;
			}

			if (DXCapture.DXReady && DXCapture.DXcapture != null) {
				string fileName = UserData.UserProfileColl.Current.WorkingDir.RecordDirectory +
								  ((ApplicationPart)appPartsListViewEx.SelectedItems[0].Tag).Name;

				try {
					if (System.IO.File.Exists(fileName + ".wmv")) {
						if (DXCapture.DXReady) {
							if (DXCapture.CurrentStatus == NorveBex.Capture.DirectXCapture.MediaStatus.PLAYING) {
								DXCapture.Stop();

								// Warten bis durch Stop ok kommt
								while (!DXCapture.DXcapture.Stopped) {
									System.Threading.Thread.Sleep(1);
								}
							}

							DXCapture.DXcapture.PreviewWindow = null;
						}

						DXCapture.FileName = fileName;
						DXCapture.Play(this.PreviewPanel.Handle, this.PreviewPanel.ClientRectangle, this.IVideoControl.Handle);
						IMainForm.GetInstance.BringToFront();

						this.IVideoControl.SeekTrackBar_SetValue();
						this.IVideoControl.CurrentMediaStatus = VideoControl.MediaStatus.Running;
						this.IVideoControl.ActivatePlayCounter = true;
					}
				} catch {
					ErrorMessages.Show_NoVideoOrAudio(LanguageResources.GetString("DeviceMassage.02"));
				}
			}
		}

		private void appPartsListViewEx_SelectedIndexChanged(object sender, EventArgs e) {
			if (appPartsListViewEx.SelectedItems.Count > 0) {
				Application.DoEvents();

				ApplicationPart appPart = (ApplicationPart)appPartsListViewEx.SelectedItems[0].Tag;
				NorveBex.Capture.DirectXCapture DXCapture = NorveBex.Capture.DirectXCapture.GetInstance;
				string fileName =
					UserData.UserProfileColl.Current.WorkingDir.RecordDirectory +
					((ApplicationPart)appPartsListViewEx.SelectedItems[0].Tag).Name;
			}
		}

		private void playPictureBox_Click(object sender, EventArgs e) {
			if (appPartsListViewEx.SelectedItems.Count == 0)
				return;

			Application.DoEvents();
			ApplicationPart appPart = (ApplicationPart)appPartsListViewEx.SelectedItems[0].Tag;
			playAppPart(appPart);
		}
		private void deletePictureBox_Click(object sender, EventArgs e) {
			if (appPartsListViewEx.SelectedItems.Count == 0)
				return;

			Application.DoEvents();
			ApplicationPart appPart = (ApplicationPart)appPartsListViewEx.SelectedItems[0].Tag;
			string[] strMessages = LanguageResources.GetStringArray("RenderView.06");
			MessageBoxEx messageBox = MessageBoxExManager.CreateMessageBox("DeleteVideoOrEntirePart");
			messageBox.Caption = strMessages[4];
			
			if (appPart.Length > 0) {
				messageBox.Text = strMessages[0];
				messageBox.AddButton(strMessages[2], strMessages[2]);
			} else {
				messageBox.Text = strMessages[1];
			}

			messageBox.AddButton(strMessages[3], strMessages[3]);
			messageBox.AddButton(MessageBoxExButtons.Cancel);
			messageBox.DefaultButton = MessageBoxExDefaultButtons.Button1;
			messageBox.Icon = MessageBoxExIcon.Question;
			messageBox.PlayAlsertSound = true;
			string result = messageBox.Show(Forms.MainForm.GetInstance);

			bool deleteRecord = false;
			if (result == strMessages[2]) {
				deleteRecord = true;
			}else if (result == strMessages[3]) {
				deleteRecord = false;
			}

			if (result != MessageBoxExButtons.Cancel.ToString()) {
				if (IScript.Delete(appPart.Name, deleteRecord)) {
					//Aktuellen Fall schließen, sonst Absturz
					this.IVideoControl.CloseDirectX(false);
					_UpdateRenderedView();
				}
			}
			MessageBoxExManager.DeleteMessageBox("DeleteVideoOrEntirePart");
		}
		#endregion
		
		private void Video_ClipCompleteted() {
			if (IMainForm.MainTabControl.TabPages.Count > 0 &&
				IMainForm.MainTabControl.SelectedTab.Equals(this.Parent)) {
				NorveBex.Capture.DirectXCapture.GetInstance.FilePreview(this.PreviewPanel.Handle, this.PreviewPanel.ClientRectangle, this.IVideoControl.Handle, false);
				this.IVideoControl.CurrentMediaStatus = VideoControl.MediaStatus.FilePreview;
			}
		}
		private void verboseCheckBox_CheckedChanged(object sender, EventArgs e) {
			rtbEncoderOut.Visible = ! rtbEncoderOut.Visible;	
		}
		internal void PerformRenderButtonClick() {
			renderButton.PerformClick();
		}
		
		//Rendervorgang wird gestartet
		private void renderButton_Click(object sender, EventArgs e) {
			try {
				UserData.UserProfileColl.Current.CheckFileAvailability();
				_UpdateRenderedView();
				
				if (UserData.UserProfileColl.Current.AppCollection.Files.Count > 0) {
					if (UserData.UserProfileColl.Current.FilesAvailable(
						UserData.UserProfileColl.Current.WorkingDir.OutputDirectory, ".flv")) {
						showRenderedStatus(UserData.UserProfileColl.Current.AllRendered);
						return;
					}
					v_bEncodingStarted = false;
					renderButton.Enabled = false;

					v_lEncFrames = V_EncCompleteBytes = V_EncCompleteFrames = pbFileStatus.Value = pbOverallStatus.Value = 0;

					TemplateControl.ClosePreviewWindow();
					IMainForm.DeOrActivateTabPages(false, this.Parent);
					StartRender();
				}
			} catch (Exception ex) {
				ErrorMessages.Show_UnusualException(ex);
				XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
				IMainForm.DeOrActivateTabPages(true, this.Parent);
			}
		}
		private void StartRender() {
			try {
				m_ffmpegTargetFiles = new solmerel.NET.Compressing.TargetFiles();
				m_ffmpegThreadData = new FFMPEG_ThreadData();

				string encoderOutput, fileName;
				foreach (ApplicationPart appPart in UserData.UserProfileColl.Current.AppCollection.Files) {
					if (appPart.Length == 0 || appPart.Online)
						continue;
					
					fileName = appPart.Name;
					if (!System.IO.File.Exists(System.IO.Path.GetFullPath(UserData.UserProfileColl.Current.WorkingDir.OutputDirectory + fileName + ".flv"))) {
						string userName = UserData.UserProfileColl.Current.Info.UserName;
						encoderMetaData = new solmerel.NET.Compressing.MetaData(
							UserData.UserProfileColl.Current.WorkingDir.RecordDirectory + fileName + ".wmv",
							UserData.UserProfileColl.Current.WorkingDir.OutputDirectory + fileName + ".flv",
							(long)Math.Round(appPart.Length * appPart.FrameRate, 0),
							appPart.FrameRate,
							appPart.Name, string.Format("Application ({0})", userName), userName,
							"www.videoprofile.example NorveBex®", "NorveBex® Application of " + userName, DateTime.Now.ToString("r"), "www.videoprofile.example", string.Empty, appPart);


						V_EncCompleteFrames += encoderMetaData.ExpectedFrames;
						m_ffmpegTargetFiles.Add(encoderMetaData);
					}
				}

				m_ffmpegThread = new FFMPEG_Thread(m_ffmpegThreadData, m_ffmpegTargetFiles, false, verboseCheckBox.Checked);
				solmerel.NET.Compressing.FFMPEG.EncoderController ec = m_ffmpegThread.Encoder;

				ec.Deinterlace = Data.Constants.EncoderSettings_Deinterlace;
				ec.VideoBitRate = Data.Constants.EncoderSettings_VideoBitRate;
				ec.VideoScaleBlur = Data.Constants.EncoderSettings_VideoScaleBlur;
				ec.VideoSize = Data.Constants.EncoderSettings_VideoSize;
				ec.Offset = Data.Constants.EncoderSettings_Offset;

				ec.AudioBitRate = Data.Constants.EncoderSettings_AudioBitRate;
				ec.AudioSamplingRate = Data.Constants.EncoderSettings_AudioSamplingRate;
				ec.AudioChannel = Data.Constants.EncoderSettings_AudioChannel;

				m_ffmpegThreadController = new solmerel.NET.Threading.ControllerSingleSink(m_ffmpegThread);
				m_ffmpegThreadController.setListener(this, new solmerel.NET.Threading.StatusTickHandler(this.ffmpegThreadController_StatusTick));
				m_ffmpegThreadController.Start();
				if (! v_bEncodingStarted) {
					m_RenderDurationTimer = new solmerel.NET.Threading.DurationTimer(DateTime.Now, V_EncCompleteFrames);
					v_bEncodingStarted = lblRemainingRenderTime.Visible = true;
				}
			} catch (Exception ex) {
				ErrorMessages.Show_UnusualException(ex);
				XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
				IMainForm.DeOrActivateTabPages(true, this.Parent);
			}
		}
		private void ffmpegThreadController_StatusTick(solmerel.NET.Threading.StatusTickArgs args) {
			FFMPEG_ThreadData.DataChunk meta = FFMPEG_ThreadData.DataChunk.Empty;
			try {
				// gab es eine neue Ausgabe ?
				if (m_ffmpegThreadData.GetDataChunk(ref meta)) {
					if (meta.EncoderData.FileCompleted) {
						// hole eben fertig-kodiertes Tag wieder aus dem Meta-Info-Padding
						ApplicationPart appPart = (ApplicationPart)meta.EncoderData.CurrentFile.Tag;

						// geaendertes Tag in Liste wieder ablegen
						appPart.Compressed = true;
						appPart.Bytes  = meta.EncoderData.Size;

						// auf Platte schreiben
						UserData.UserProfileColl.Current.Save();

						// GUI aktualisieren
						UpdateRenderedView();

						V_EncCompleteBytes += appPart.Bytes;

						v_lEncFrames += (long)Math.Round(appPart.Length * appPart.FrameRate, 0);
						IMainForm.RefreshDebugWindow();

					} else {
						if (meta.EncoderData.Progress >= 100) {
							pbFileStatus.Value = 100;
						} else {
							if (meta.EncoderData.Progress != 0)
								pbFileStatus.Value = meta.EncoderData.Progress;
							if (m_RenderDurationTimer != null && meta.EncoderData.Frame != 0)
								if (v_lEncFrames + meta.EncoderData.Frame < m_RenderDurationTimer.MaxValue) {
									m_RenderDurationTimer.SetProgress(v_lEncFrames + meta.EncoderData.Frame);
									pbOverallStatus.Value = (long)m_RenderDurationTimer.Progress;
									lblRemainingRenderTime.Text = 
										string.Format("{0:D2}:{1:D2}:{2:D2}", 
										m_RenderDurationTimer.RemainingTime.Hour, 
										m_RenderDurationTimer.RemainingTime.Minute, 
										m_RenderDurationTimer.RemainingTime.Second);
								}
							if (meta.EncoderData.Size != 0)
								lblEncoded.Text = Core.Tools.FileLengthFormatter.GetFileLengthFormat(V_EncCompleteBytes + (meta.EncoderData.Size * 1024));
							if (meta.EncodedBytes != string.Empty)
								lblFileStats.Text = meta.EncodedBytes;
						}
					}
				}
				
				// thread komplett durch (beendet) ?
				if (args.State == solmerel.NET.Threading.StatusTickArgs.States.exiting) {
					System.Threading.Thread.Sleep(100);
					// ok, vorher alle Pfützen trocken legen
					if (args.ExitCode == solmerel.NET.Threading.StatusTickArgs.NormalExit) {
						pbFileStatus.Value = 100;
						pbOverallStatus.Value = pbOverallStatus.MaxValue;
						rtbEncoderOut.Text += LanguageResources.GetString("RenderView.04");
					} else if (args.ExitCode == solmerel.NET.Threading.StatusTickArgs.StopExit) {
						pbFileStatus.Value = 0;
						pbOverallStatus.Value = 0;
						rtbEncoderOut.Text += LanguageResources.GetString("RenderView.05");
					}

					if (m_RenderDurationTimer != null)
						m_RenderDurationTimer.StopStatusTick();

					v_bEncodingStarted = false;
					lblRemainingRenderTime.Visible = false;

					renderButton.Enabled = false;
					IMainForm.DeOrActivateTabPages(true, this.Parent);

					if (args.ExitCode == solmerel.NET.Threading.StatusTickArgs.NormalExit)
						System.Windows.Forms.MessageBox.Show(LanguageResources.GetString("successfully_compressed"), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			} catch (Exception ex) {
				ErrorMessages.Show_UnusualException(ex);
				XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
			}
		}
		private void showRenderedStatus(bool Completed) {
			pbFileStatus.ClearProgress();
			pbOverallStatus.ClearProgress();
		
			renderButton.Enabled = !Completed;
		}
		class PictureBoxEx : PictureBox {
			public PictureBoxEx() {
				this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
				this.BackColor = Color.Transparent;
			}
		}
	}
}
