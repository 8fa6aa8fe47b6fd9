/*
 * Edits the current profile's list of application parts and imports outside videos for them. The
 * parts come from UserProfileColl.Current.AppCollection and are shown as a stack of numbered
 * labels in Order sequence, with a name box and a notes box, plus buttons to add, save, delete and
 * reorder parts. Clicking a label (NewLabel_Click) records the selection in clickedLabel, which
 * the other handlers read to find the part they act on. After each change the profile is saved and
 * RefreshAppPartPanel rebuilds the labels from it. The import path locks the controls in
 * ImportDialog, produces tmp/<name>.wmv either with an external converter process or with a
 * DirectShow render, then chains createFLV, Bild_Video and bild_of_video_Exited through process
 * exit events, unlocking in the last step or in ReleaseImportLock on failure. MainForm and
 * VideoTab must be set before these handlers run, since they call into both.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using solmerel.NET.Resources.Localizing;

using NorveBex.Core;
using NorveBex.Core.Resources;
using NorveBex.Data;
using NorveBex.Controls.Forms;
using DirectShowLib;
using DESCombineLib;
using NorveBex.Data.UserData;
using System.ComponentModel;
using NorveBex.Capture;
#endregion

namespace NorveBex.Controls.TabUserControls
{
    #region Script_Control

    /// <summary>
    /// DesignerCategory("Code") makes Visual Studio open this file as code instead of a design
    /// surface. The child controls used here (pnlGliederung, txtAbschnitt, the buttons,
    /// errorProvider, OFDVideoImport and others) come from the base ScriptControl_; this class only
    /// wires and drives them.
    /// </summary>
    [DesignerCategory("Code")]
    [ResourcesOwner(typeof(ScriptControl_))]
    public class ScriptControl : ScriptControl_, IScript
	{
        #region attributes_and_properties

        /// <summary>
        /// Set through SetMainForm. It refreshes the debug window, receives the working directories
        /// and locks or unlocks the other tab pages during an import, so it must be set before any
        /// of those handlers fire.
        /// </summary>
        private IMainForm MainForm;
        
        /// <summary>
        /// Write-only: there is no getter, so the form is reachable only through the private field.
        /// </summary>
        public IMainForm SetMainForm
        {
				set { MainForm = value; }
		}

		/// <summary>
		/// Video tab set through VideoTab. It receives OrderToPrepare whenever the selection moves,
		/// and ShowAppPart(false) after parts are added or deleted.
		/// </summary>
		private IVideoControl video;

        [CLSCompliant(false)]
        public IVideoControl VideoTab
        {
            set { video = value; }
        }

		/// <summary>
		/// True until RefreshAppPartPanel first finds at least one label. At that point it
		/// auto-selects the first label and clears the flag, so later refreshes keep the user's
		/// selection instead of jumping back to the top.
		/// </summary>
		private bool first_start = true;

		/// <summary>
		/// Title pattern for a whole string: one or more word characters, spaces, or the control
		/// characters written \cx, \cc and \cv. Anything else, such as punctuation, path separators
		/// or dots, fails. Titles become file names in the code below.
		/// </summary>
		private Regex m_abschnittRegex = new Regex(@"^[\w\cx\cc\cv ]+$", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);

		/// <summary>
		/// Current selection. LabelIndex is the label's position, which equals the part's Order.
		/// AppPart is the part name, used as the key for AppCollection.Files[...]. AppPart null
		/// means nothing is selected, and many handlers return early in that case.
		/// </summary>
		private ClickedApplication clickedLabel;

		/// <summary>
		/// Holds the label passed as sender when RefreshAppPartPanel auto-selects the first part.
		/// </summary>
		private object first_script = null;

		/// <summary>
		/// Newline used to join the first two '|'-separated pieces of a resource message into two
		/// lines.
		/// </summary>
		private string NL
		{ 
			get{return Environment.NewLine;}
		}

		/// <summary>
		/// Set on KeyDown while Ctrl is held and cleared on KeyUp or by the next KeyPress. This
		/// lets the character produced by a Ctrl shortcut bypass the live title check in
		/// txtAbschnitt_KeyPress.
		/// </summary>
		private bool controlPressed = false;

		/// <summary>
		/// Last match of m_abschnittRegex. It is only read right after being set, in
		/// validateAppPartTitle.
		/// </summary>
		private Match m_txtAbschnitt_Match;

		#endregion

		#region constructor_(s)

		/// <summary>
		/// Both constructors call init after the base constructor has created the child controls,
		/// so the handlers are attached to existing controls.
		/// </summary>
		public ScriptControl() : base()
		{
			init();
		}

		/// <summary>
		/// Container-based variant, used when the control is sited in a component container; it
		/// does the same wiring through init.
		/// </summary>
		public ScriptControl(System.ComponentModel.IContainer container) : base(container)
		{
			init();
		}

		#endregion

		#region methods

		/// <summary>
		/// Attaches every event handler of this tab once and, outside the designer, starts with an
		/// empty disabled panel. Only btnNeu is usable at that point, so the first part must be
		/// created or loaded before anything else works.
		/// </summary>
		private void init()
		{
            txtNotitz.TextChanged += new EventHandler(txtNotitz_TextChanged);

			txtAbschnitt.KeyPress += new KeyPressEventHandler(txtAbschnitt_KeyPress);
			txtAbschnitt.Validating += new CancelEventHandler(txtAbschnitt_Validating);
			txtAbschnitt.KeyDown += new KeyEventHandler(txtAbschnitt_KeyDown);
			txtAbschnitt.KeyUp += new KeyEventHandler(txtAbschnitt_KeyUp);
			btnLöschen.Click += new EventHandler(btnLöschen_Click);
			btnSpeichern.Click += new EventHandler(btnSpeichern_Click);
			btnUp.Click += new EventHandler(btnUp_Click);
            btnNeu.Click += new EventHandler(btnNeu_Click);
			btnDown.Click += new EventHandler(btnDown_Click);
			vsbLabelScroll.Scroll += new ScrollEventHandler(vsbLabelScroll_Scroll);
			insertAppExamplesButton.Click += new EventHandler(insertAppExamplesButton_Click);
			rBCVOneNormal.CheckedChanged += new EventHandler(rBCVOneNormal_CheckedChanged);
			rBexternVideoImport.CheckedChanged += new EventHandler(rBexternVideoImport_CheckedChanged);
			cmdVideoImportieren.Click += new EventHandler(cmdVideoImportieren_Click);
			// Deactivating empties the panel and disables its editors; btnNeu is then turned back
			// on so a first part can be created.
			if (!DesignMode)
			{
				ActivateAppPartPanel(false);
				this.btnNeu.Enabled = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		/// <summary>
		/// Switches the panel between an empty disabled state and a browsable state. Activating
		/// does not load labels (RefreshAppPartPanel does that), and both directions drop the
		/// current selection.
		/// </summary>
		public void ActivateAppPartPanel(bool Activation)
		{
			if (!Activation)
			{
				// Deactivation removes the labels and returns the panel to the system control
				// colour, matching the disabled look.
				pnlGliederung.Controls.Clear();
				pnlGliederung.Refresh();
				pnlGliederung.BackColor = Color.FromKnownColor(KnownColor.Control);
				// Chained assignment: each Enabled property receives Activation, which is false in
				// this branch.
				this.pnlGliederung.Enabled =
					this.btnNeu.Enabled = 
					this.btnLöschen.Enabled =
					this.btnSpeichern.Enabled =
					this.btnUp.Enabled =
					this.btnDown.Enabled =
					this.txtAbschnitt.Enabled =
					this.txtNotitz.Enabled =
					this.rBCVOneNormal.Enabled =
					this.rBexternVideoImport.Enabled =
					this.insertAppExamplesButton.Enabled =
					Activation;
				// With no labels the scrollbar is reduced to the single value 0.
				vsbLabelScroll.Maximum = 0;
			}
			else
			{
				// Activation enables the panel, reordering, the examples button and the
				// record-type options. Save and Delete stay off until a label is clicked or text
				// is edited, and New is on; the text boxes are left as they are.
				pnlGliederung.BackColor = Color.White;
				this.pnlGliederung.Enabled =
					this.btnUp.Enabled =
					this.btnDown.Enabled =
					this.insertAppExamplesButton.Enabled =
					this.rBCVOneNormal.Enabled =
					this.rBexternVideoImport.Enabled =
					Activation;
				this.btnSpeichern.Enabled =
					this.btnLöschen.Enabled = false;
				this.btnNeu.Enabled = true;
			}

			// Dropping the selection makes handlers that test clickedLabel.AppPart do nothing
			// until a label is clicked again. This works on the struct field in place because
			// clickedLabel is a field, not a property.
			clickedLabel.AppPart = null;
		}

		/// <summary>
		/// Erstellt eine neue Liste mit den Abschnitten und füllt diese 
		/// mit den vorhanden Daten aus der Datenbank
		/// </summary>
		public void RefreshAppPartPanel()
		{
			// Layout is suspended while every label is replaced and resumed once, after the
			// scrollbar limits are set.
			this.pnlGliederung.SuspendLayout();

			// The labels are copied to an array first, because removing from Controls while
			// enumerating it would throw. Each removed label is disposed, since nothing references
			// it afterwards.
			Control[] ToRemoveObjects = new Control[this.pnlGliederung.Controls.Count];
			this.pnlGliederung.Controls.CopyTo(ToRemoveObjects, 0);
			foreach (Control c in ToRemoveObjects)
			{
				this.pnlGliederung.Controls.Remove(c);
				c.Dispose();
			}

			if (UserProfileColl.Current != null)
			{
				// Number of labels created so far. It becomes each label's ID and on-screen
				// number, and it equals the Order just matched, because each pass looks for Order
				// == current label count.
				byte VideoSectionCounter = 0;
				ApplicationFiles vls = UserProfileColl.Current.AppCollection;
				if (vls.Files.Count > 0)
				{
					// Adds labels in Order sequence: each pass of the while scans all parts for
					// the one whose Order equals the number of labels already added. Example:
					// parts stored with Order 2, 0, 1 are added as 0, 1, 2. This requires Orders
					// to be exactly 0..Count-1 with no gap or duplicate, otherwise a pass finds
					// nothing and the count stops growing.
					while (this.pnlGliederung.Controls.Count < vls.Files.Count)
					{
						foreach (ApplicationPart appPart in vls.Files)
						{
							if (appPart.Order == this.pnlGliederung.Controls.Count)
							{
								this.pnlGliederung.Controls.Add(this.CreateAppLabel(VideoSectionCounter, appPart.Name));
								VideoSectionCounter++;
								break;
							}
						}
					}
				}


				// With no part selected the scrollbar returns to the top.
				if (this.clickedLabel.AppPart == null)
				{
					vsbLabelScroll.Value = 0;
				}

				// Maximum is Count - 1, so scrollbar values correspond to label positions and
				// Orders. Example: 4 parts give 0..3; an empty list gives 0.
				vsbLabelScroll.Maximum = UserProfileColl.Current.AppCollection.Files.Count > 0 ? UserProfileColl.Current.AppCollection.Files.Count - 1 : 0;
			}
			this.pnlGliederung.ResumeLayout();

			
			// Runs once per control lifetime, on the first refresh that produces labels. It
			// selects the first part and enables its editors.
			if(this.pnlGliederung.Controls.Count > 0 && first_start)
			{
				// The Owner of a control's own ControlCollection is that control itself, so this
				// is the first label, later passed as sender.
				first_script = this.pnlGliederung.Controls[0].Controls.Owner;
				// A null EventArgs is acceptable because NewLabel_Click never reads e.
				NewLabel_Click(first_script, null);
				this.txtAbschnitt.Enabled = true;
				this.txtNotitz.Enabled = true;
				this.rBexternVideoImport.Enabled = this.rBCVOneNormal.Enabled = true;
				first_start = false;
			}
			// With no parts the editors are disabled, since there is no part for them to write to.
			if( this.pnlGliederung.Controls.Count == 0 )
			{
				this.txtAbschnitt.Enabled = false;
				this.txtNotitz.Enabled = false;
				this.rBCVOneNormal.Enabled = false;
				this.rBexternVideoImport.Enabled = false;
			}
		}

		/// <summary>
		/// Clears both text boxes and then deactivates the panel, which also drops the selection.
		/// </summary>
		public void LockAppPartPanel()
		{
			txtAbschnitt.Text = txtNotitz.Text = string.Empty;
			this.ActivateAppPartPanel(false);
		}

		/// <summary>
		/// The selection is dropped before the refresh, so RefreshAppPartPanel moves the scrollbar
		/// to the top and CreateAppLabel draws no label as selected. Save and Delete are disabled
		/// because no part is selected afterwards.
		/// </summary>
		public void ResetAppPartPanel()
		{
			clickedLabel.AppPart = null;
			txtAbschnitt.Text = txtNotitz.Text = string.Empty;
			this.RefreshAppPartPanel();
			this.btnNeu.Enabled = true;
			this.btnLöschen.Enabled = this.btnSpeichern.Enabled = false;
		}

		/// <summary>
		/// Fügt vorgefertigte Anwendungsbeispiele ein.
		/// </summary>
		private void insertAppExamplesButton_Click(object sender, EventArgs e)
		{
			// Live collection of the profile, so its Count below is the number of parts present
			// when the dialog closes.
			ApplicationPartColl appcoll = UserProfileColl.Current.AppCollection.Files;

			// Wenn sich schon 10 Elemente in der jeweiligen Kategorie befinden, ...
			if (appcoll.Count > 9)
			{
				// The resource text needs at least three '|'-separated pieces: the first two are
				// joined as two lines with NL, and the third is the hint's second argument. Fewer
				// pieces would throw IndexOutOfRangeException.
				string[] strLines =
					LanguageResources.GetString("Classifiy.07").Split(new char[] { '|' });
				ErrorMessages.Show_MsgBoxInfoHint(
					string.Format("{0}{1}{2}", strLines[0], NL, strLines[1]),
					strLines[2]);
				return; // ... abbrechen.
			}

			// The dialog is disposed in finally whatever the result, because a form shown with
			// ShowDialog is not disposed when it closes.
			SelectAppExamplesForm form = new SelectAppExamplesForm();
			try
			{
				DialogResult result = form.ShowDialog(NorveBex.Controls.Forms.MainForm.GetInstance);
				if (result == DialogResult.OK)
				{
					// ggf. überzählige Einträge vom Ende der Liste entfernen
					// (das Ende ist sehr unschön, aber das passiert ja nur in sehr seltenen
					//  "illegalen" Zuständen, wenn die 10-Anwendungsbeispiele-Grenze unterschritten wird):
					if (appcoll.Count + form.SelectedAppExamples.Count > 10)
					{
						// Removes selections from the end until existing parts plus selections is
						// at most 10. Example: 8 parts and 5 selected gives removals at indexes 4,
						// 3 and 2, leaving 2 selected and a total of 10.
						int lst_idx_now = form.SelectedAppExamples.Count;
						while (appcoll.Count + form.SelectedAppExamples.Count > 10)
						{
							form.SelectedAppExamples.RemoveAt(lst_idx_now - 1);
							lst_idx_now--;
						}
					}
					// Only when AddAppExamples reports success is the profile saved and the tab
					// updated.
					if (UserProfileColl.Current.AddAppExamples(form.SelectedAppExamples))
					{
						// Änderungen ins UI übernehmen.
						MainForm.DriveSpace_WorkingDirectories = UserProfileColl.Current.WorkingDir;
						UserProfileColl.Current.Save();

						// Activate first so the panel is enabled, then refresh to build labels for
						// the new parts. If first_start is still set, the refresh also
						// auto-selects the first part.
						this.ActivateAppPartPanel(true);
						this.RefreshAppPartPanel();
						// Clears the shared capture's FileName and sets the video tab's play
						// counter active. Delete does the same when the collection becomes empty.
						DirectXCapture.GetInstance.FileName = null;
						video.ActivatePlayCounter = true;
						video.ShowAppPart(false);

						if (form.SelectedAppExamples != null)
						{
							MainForm.RefreshDebugWindow();
						}
					}
				}
			}
			finally
			{
				if (form != null) form.Dispose();
			}
		}

        /// <summary>
        /// Checking rBCVOneNormal raises its CheckedChanged when it was not checked before. That
        /// shows the notes box and hides the import controls before the new part is created.
        /// </summary>
        private void btnNeu_Click(object sender, EventArgs e)
        {
            this.rBCVOneNormal.Checked = true;
            this.NeuerDrehbuchEintrag();
        }


        /// <summary>
        /// Creates a part with a unique default name, appends it at the end of the Order sequence,
        /// saves the profile and selects the new part for renaming. Failures are reported and
        /// logged instead of thrown.
        /// </summary>
        private void NeuerDrehbuchEintrag()
		{
			// Offers to save pending edits of the currently selected part before the selection
			// moves to the new one.
			this.HandleEditedContend();
			// Default name for new parts, taken from the resources.
			string label = LanguageResources.GetString("Classifiy.04");
			try
			{
				if (UserProfileColl.Current.AppCollection.Files.Count > 0)
				{
					// On each clash the next digit is appended to the already extended name rather
					// than replacing the last one: "Name", then "Name1", "Name12", up to
					// "Name123456789" and finally "Name12345678910". Together with the limit of 10
					// below, at most 9 parts can exist when a part is created, so one of the first
					// ten candidates is always free.
					if (UserProfileColl.Current.AppCollection.Files.Contains(label))
					{
						label += "1";
                        if (UserProfileColl.Current.AppCollection.Files.Contains(label))
						{
							label += "2";
                            if (UserProfileColl.Current.AppCollection.Files.Contains(label))
							{
								label += "3";
                                if (UserProfileColl.Current.AppCollection.Files.Contains(label))
								{
									label += "4";
                                    if (UserProfileColl.Current.AppCollection.Files.Contains(label))
									{
										label += "5";
                                        if (UserProfileColl.Current.AppCollection.Files.Contains(label))
										{
											label += "6";
                                            if (UserProfileColl.Current.AppCollection.Files.Contains(label))
											{
												label += "7";
                                                if (UserProfileColl.Current.AppCollection.Files.Contains(label))
												{
													label += "8";
                                                    if (UserProfileColl.Current.AppCollection.Files.Contains(label))
													{
														label += "9";
                                                        if (UserProfileColl.Current.AppCollection.Files.Contains(label))
														{
															label += "10";
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
                    // At most 10 parts: with 10 or more already present the hint is shown and
                    // nothing is added or saved.
                    if (UserProfileColl.Current.AppCollection.Files.Count > 9)
					{
						string[] strLines =	LanguageResources.GetString("Classifiy.07").Split(new char[] { '|' });
						ErrorMessages.Show_MsgBoxInfoHint(
							string.Format("{0}{1}{2}", strLines[0], NL, strLines[1]),
							strLines[2]);
						return;
					}
				}

                // The new part has empty notes. Its Order is the current label count, one past the
                // last label, which relies on the panel matching the collection.
                ApplicationPart app = new ApplicationPart(label, string.Empty);
                app.Order = (byte)this.pnlGliederung.Controls.Count;
                UserProfileColl.Current.AppCollection.Files.Add(app);

                // Chained assignment: clickedLabel.AppPart and the name box both receive the new
                // name before the refresh, so the rebuilt label for it can be drawn selected.
                this.clickedLabel.AppPart = this.txtAbschnitt.Text = label;
                this.txtNotitz.Text = string.Empty;
                UserProfileColl.Current.Save();
				this.RefreshAppPartPanel();
                // A separate label is built only to serve as sender. NewLabel_Click reads just its
                // ID (Count - 1, the last position), so it selects the panel's last label, which
                // holds the new part.
                this.NewLabel_Click(this.CreateAppLabel(Convert.ToByte(pnlGliederung.Controls.Count - 1), app.Name), null);
				// Focus with the whole name selected, so typing replaces the default name at once.
				txtAbschnitt.Focus();
				txtAbschnitt.Select(0, txtAbschnitt.Text.Length);
                MainForm.RefreshDebugWindow();
                this.rBCVOneNormal.Enabled = true;
                this.rBexternVideoImport.Enabled = true;
			}
			catch (Exception ex)
			{
				ErrorMessages.Show_UnusualException(ex);
				XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
			}
        }

        /// <summary>
        /// Saves the selected part's name, notes and record type, renaming its WMV, preview JPG and
        /// FLV on disk when the name changes. HandleEditedContend also calls it directly, with
        /// dummy arguments that are ignored here.
        /// </summary>
        private void btnSpeichern_Click(object sender, EventArgs e)
        {
			// Trimming is written back into the text boxes, so the stored values are also what the
			// user sees. Trailing commas are removed from the notes after trimming.
			this.txtAbschnitt.Text = this.txtAbschnitt.Text.Trim();
			this.txtNotitz.Text = this.txtNotitz.Text.Trim().TrimEnd(new char[]{','});

			try
			{
				// A save needs either a selected part or a non-empty name; otherwise a hint
				// explains what to do first.
				if (this.clickedLabel.AppPart != null || this.txtAbschnitt.Text != string.Empty)
				{
					// Wenn sich der aktuelle Bezeichner vom clicked unterscheidet, ...
					if (this.txtAbschnitt.Text != clickedLabel.AppPart &&
						// ... und der neue Bezeichner in der selben Kategorie schon vorhanden ist, ...
						UserProfileColl.Current.AppCollection.Files.Contains(this.txtAbschnitt.Text))
					{
						// The first piece is a format string whose {0} receives the rejected name;
						// the second is the hint's second argument.
						string[] strLines =
							LanguageResources.GetString("Classifiy.05").Split(new char[] { '|' });
						ErrorMessages.Show_MsgBoxInfoHint(
							string.Format(strLines[0], this.txtAbschnitt.Text),
							strLines[1]);
						return; // ... abbrechen.
					}

					// Aktuelles Anwendungsbeispiel speichern

					string cliAppTitle = this.clickedLabel.AppPart; // der Name des Anwendungsbeispiels

                    TemplateControl.ClosePreviewWindow();

					// File umbenennen:
                    if (this.txtAbschnitt.Text != UserProfileColl.Current.AppCollection.Files[this.clickedLabel.AppPart].Name)
					{
						// WMV umbenennen?
                        if (File.Exists(UserProfileColl.Current.WorkingDir.RecordDirectory + cliAppTitle + ".wmv"))
						{
                            // A failed WMV rename aborts the whole save and resets the panel, so
                            // the part keeps its old name in the profile.
                            if (!UserProfileColl.Current.RenameFile(UserProfileColl.Current.WorkingDir.RecordDirectory + cliAppTitle + ".wmv",
								UserProfileColl.Current.WorkingDir.RecordDirectory + Path.DirectorySeparatorChar + this.txtAbschnitt.Text + ".wmv"))
							{
								this.ResetAppPartPanel();
								return;
							}
						}

						// Resume umbenennen?
                        string resumeDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar +
												"NorveBex" + Path.DirectorySeparatorChar + 
                                                UserProfileColl.Current.Info.ID.ToString() + Path.DirectorySeparatorChar +
												"resume" + Path.DirectorySeparatorChar;
						if (File.Exists(resumeDir + cliAppTitle + ".jpg"))
						{
                            // The result of the preview image rename is not checked, so a failure
                            // here does not stop the save.
                            UserProfileColl.Current.RenameFile(resumeDir + cliAppTitle + ".jpg",
																resumeDir + this.txtAbschnitt.Text + ".jpg");
						}

						// FLV umbenennen?
                        if (File.Exists(UserProfileColl.Current.WorkingDir.OutputDirectory + cliAppTitle + ".flv"))
						{
							bool rnSuccess = false;
                            rnSuccess = UserProfileColl.Current.RenameFile(UserProfileColl.Current.WorkingDir.OutputDirectory + cliAppTitle + ".flv",
																		   UserProfileColl.Current.WorkingDir.OutputDirectory + Path.DirectorySeparatorChar + this.txtAbschnitt.Text + ".flv");
							// If the FLV cannot be renamed, the WMV renamed above is renamed back
							// to the old name so both files still share one name. Then the save is
							// aborted.
							if (!rnSuccess)
							{
                                UserProfileColl.Current.RenameFile(UserProfileColl.Current.WorkingDir.RecordDirectory + Path.DirectorySeparatorChar + this.txtAbschnitt.Text + ".wmv",
																UserProfileColl.Current.WorkingDir.RecordDirectory + cliAppTitle + ".wmv");
								this.ResetAppPartPanel();
								return;
							}
						}
					}

					// The existing part object is updated in place. Uploaded is reset on every
					// save, so changed content is treated as not uploaded.
					ApplicationFiles appColl = UserProfileColl.Current.AppCollection;
					ApplicationPart VideoPart = appColl.Files[this.clickedLabel.AppPart];
					VideoPart.Name = this.txtAbschnitt.Text.Trim();
					VideoPart.Notes = this.txtNotitz.Text.Trim();
					VideoPart.Uploaded = false;

					// RecordType follows the checked option: 0 for rBCVOneNormal, 2 for
					// rBexternVideoImport. With neither checked it keeps its previous value.
					if (this.rBCVOneNormal.Checked == true)
					{
						VideoPart.RecordType = 0;
					}

					if (this.rBexternVideoImport.Checked == true)
					{
						VideoPart.RecordType = 2;
					}
					
					// The part is removed under its old name and added back, and the selection
					// switches to the new name so later lookups by clickedLabel.AppPart find it.
					// Order is untouched, so the label keeps its position.
					appColl.Files.Remove(this.clickedLabel.AppPart);
					appColl.Files.Add(VideoPart);
					this.clickedLabel.AppPart = VideoPart.Name;
					UserProfileColl.Current.Save();
					this.RefreshAppPartPanel();
					MainForm.RefreshDebugWindow();
					MessageBox.Show(LanguageResources.GetString("successfully_saved"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);				           
				}
				else
				{
					ShowSelectAppHint();
				}
			}
			catch (Exception ex)
			{
				ErrorMessages.Show_UnusualException(ex);
				XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
			}
			
            // Reached after a completed save, after the no-selection hint and after an exception;
            // the early returns above skip it. Save and Delete stay off until the next edit or
            // selection.
            this.btnNeu.Enabled = true;
            this.btnLöschen.Enabled = this.btnSpeichern.Enabled = false;
        }

        private void btnLöschen_Click(object sender, EventArgs e)
        {
            // Deletes the selected part together with its files; the boolean result is not used
            // here.
            string label = this.clickedLabel.AppPart;
            Delete(label, false);
        }

		/// <summary>
		/// Removes a part with its video, preview and temporary files, or with deleteVidesoOnly
		/// only its videos. Returns false when the user declines or a file deletion fails. With
		/// only one part in the collection nothing is deleted and true is returned. Exceptions are
		/// reported and logged, and the method then returns true as well.
		/// </summary>
		public bool Delete(string appPart, bool deleteVidesoOnly)
		{
			if (appPart == null)
			{
				ShowSelectAppHint();
			}

			try
			{
                UserProfile user = UserProfileColl.Current;
				ApplicationPartColl vlscoll = user.AppCollection.Files;
					if (vlscoll.Count > 1)
					{
						// Parts with a positive ID or the uploaded flag ask for confirmation
						// first. Others get DialogResult.None, which is treated here as consent.
						DialogResult result = this.CheckForUploadHint(appPart);
						if (result == DialogResult.Yes || result == DialogResult.None)
						{
							//Replayvideo und FLV löschen.
                            bool wmvExist = user.FileAvailable(appPart, user.WorkingDir.RecordDirectory, ".wmv");
                            bool flvExist = user.FileAvailable(appPart, user.WorkingDir.RecordDirectory, ".flv");
							// When video files exist, DeleteVideoFiles asks its own confirmation
							// and deletes them. A refusal or failed delete resets the panel and
							// cancels the whole removal.
							if (wmvExist || flvExist)
							{
								bool deleteFile = this.DeleteVideoFiles(appPart, deleteVidesoOnly);
								if (deleteFile == false)
								{
									this.ResetAppPartPanel();
									return false;
								}
							}

							// Video-only deletion stops here, leaving the part and its other files
							// in place.
							if (deleteVidesoOnly)
							{
								return true;
							}

							// The Order is read before removal so the parts behind it can be moved
							// up to close the gap.
							byte order = vlscoll[appPart].Order;

							vlscoll.Remove(appPart);

                            // Temporary audio and image files of the part in the profile's tmp
                            // folder are deleted if present.
                            string tmpDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) 
									+ Path.DirectorySeparatorChar 
									+ "NorveBex" + Path.DirectorySeparatorChar 
                                    + UserProfileColl.Current.Info.ID.ToString() + Path.DirectorySeparatorChar 
									+ "tmp" + Path.DirectorySeparatorChar;
							string wavName = tmpDir + appPart + ".wav";
							string jpgName = tmpDir + appPart + ".jpg";
							if (File.Exists(wavName))
							{
								File.Delete(wavName);
							}
							if (File.Exists(jpgName))
							{
								File.Delete(jpgName);
							}

							// Unlike the folder variables elsewhere, this holds the full path of
							// the part's preview image, not a directory.
							string resumeDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar +
								"NorveBex" + Path.DirectorySeparatorChar +
								UserProfileColl.Current.Info.ID.ToString() + Path.DirectorySeparatorChar +
								"resume" + Path.DirectorySeparatorChar +
								appPart + ".jpg";
							if (File.Exists(resumeDir))
							{
								File.Delete(resumeDir);
							}

							// Keeps Orders contiguous from 0, which RefreshAppPartPanel requires.
							// Example: removing Order 1 from 0, 1, 2, 3 turns 2 and 3 into 1 and
							// 2.
							if (vlscoll.Count > 0)
							{
								foreach (ApplicationPart vls in vlscoll)
								{
									if (vls.Order > order)
									{
										vls.Order -= 1;
									}
								}
								video.ShowAppPart(false);
							}
							else
							{
								this.clickedLabel.AppPart = null;
								this.txtAbschnitt.Text =
									this.txtNotitz.Text = string.Empty;
								video.ShowAppPart(false);

								DirectXCapture.GetInstance.FileName = null;
								video.ActivatePlayCounter = true;

								this.picBoxZeit.Visible = false;
								this.lblVideoStatus.Visible = false;
							}
							// The panel is reset and rebuilt from the shifted Orders before the
							// profile is saved.
							this.ResetAppPartPanel();
							user.Save();
							MainForm.RefreshDebugWindow();
						}
						else
						{
							return false;
						}
					}
			}
			catch (Exception ex)
			{
				ErrorMessages.Show_UnusualException(ex);
				XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
			}
			return true;
		}

		/// <summary>
		/// Deletes the part's WMV from the record directory and its FLV from the output directory,
		/// after a confirmation worded for videos only or for a whole part. Returns false when
		/// neither file exists, the answer is not Yes, or a delete fails. The FLV is deleted first,
		/// so a failure there leaves the WMV in place.
		/// </summary>
		public bool DeleteVideoFiles(string appPart, bool deleteVidesoOnly)
		{
            UserProfile user = UserProfileColl.Current;
            string wmvName = user.WorkingDir.RecordDirectory + appPart + ".wmv";
            string flvName = user.WorkingDir.OutputDirectory + appPart + ".flv";
			bool wmvExist = File.Exists(wmvName);
			bool flvExist = File.Exists(flvName);

			if (wmvExist || flvExist)
			{
				if (deleteVidesoOnly)
				{
					if (ErrorMessages.Show_VideoDeleteHint(appPart) != DialogResult.Yes)
					{
						return false;
					}
				}
				else
				{
					if (ErrorMessages.Show_FileDeleteHint(appPart) != DialogResult.Yes)
					{
						return false;
					}
				}

				if (flvExist == true)
				{
					if (!user.DeleteFile(flvName, appPart))
					{
						return false;
					}
				}
				if (wmvExist == true)
				{
					if (!user.DeleteFile(wmvName, appPart))
					{
						return false;
					}
				}

                // After both deletions the part records a length of 0 and is marked not online.
                user.AppCollection.Files[appPart].Length = 0;
                user.AppCollection.Files[appPart].Online = false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Shows hint Classifiy.08 while parts exist and Classifiy.09 when the list is empty. Each
		/// resource needs two '|' pieces: a text and the hint's second argument.
		/// </summary>
		private void ShowSelectAppHint()
		{
			string hinttext = "Classifiy.08";
            if (UserProfileColl.Current.AppCollection.Files.Count > 0)
			{
				hinttext = "Classifiy.08";
			}
			else
			{
				hinttext = "Classifiy.09";
			}

			string[] strLines = LanguageResources.GetString(hinttext).Split(new char[]{'|'});
			ErrorMessages.Show_MsgBoxInfoHint(strLines[0], strLines[1]);
		}


		/// <summary>
		/// Returns the user's answer from Show_DeleteAppItem for a part that has a positive ID or
		/// is flagged uploaded, and DialogResult.None for any other part; callers treat None like
		/// consent.
		/// </summary>
		public DialogResult CheckForUploadHint(string App)
		{
            ApplicationPart vls = UserProfileColl.Current.AppCollection.Files[App];
            if (UserProfileColl.Current.AppCollection.Files.Count > 0)
			{
				if (vls.ID > 0 || vls.Uploaded == true)
					return ErrorMessages.Show_DeleteAppItem(App);
			}
			return DialogResult.None;
		}

        /// <summary>
        /// Runs before the selection changes. If the trimmed text boxes differ from the stored
        /// part, it asks whether to save: Yes runs btnSpeichern_Click, No restores the name box.
        /// Returns false only when the name box is empty and errorProvider already shows an error,
        /// which stops NewLabel_Click from switching parts.
        /// </summary>
        public bool HandleEditedContend()
		{
            if (this.clickedLabel.AppPart != null)
            {
                if (this.txtAbschnitt.Text.Trim().Length == 0)
                {
                    if (this.errorProvider.GetError(this.txtAbschnitt) != string.Empty)
                    {
                        return false;
                    }
                }
                else
                {
                    ApplicationPart app = UserProfileColl.Current.AppCollection.Files[this.clickedLabel.AppPart];
                    if (app != null)
                    {
                        if (this.txtAbschnitt.Text.Trim() != app.Name || this.txtNotitz.Text.Trim() != app.Notes)
                        {
                            string[] strLines =
                                LanguageResources.GetString("Classifiy.14").Split(new char[]{'|'});
                            if (ErrorMessages.Show_MsgBoxQuestion(strLines[0], strLines[1]) == DialogResult.Yes)
                            {
                                this.btnSpeichern_Click(new object(), new EventArgs());
                            }
                            else
                            {
                                // Declining restores only the name. The notes box keeps its edited
                                // text until the next selection or new part overwrites it.
                                this.txtAbschnitt.Text = this.clickedLabel.AppPart;
                            }
                        }
                    }
                }
            }
			return true;
		}

        private void txtAbschnitt_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Ctrl state is tracked; other modifiers do not affect validation.
            if (e.Control) controlPressed = true;
        }

        private void txtAbschnitt_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control) controlPressed = false;
        }

        /// <summary>
        /// Validates the name as it would read after this keystroke and suppresses the key when the
        /// result would be invalid, so typed characters cannot make a non-empty title invalid.
        /// Nothing is checked while no part is selected.
        /// </summary>
        private void txtAbschnitt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (clickedLabel.AppPart == null) return;

            // A character typed with Ctrl held passes unchecked; txtAbschnitt_Validating checks
            // the final text when focus leaves.
            if (controlPressed)
            {
				controlPressed = false;
                return;
            }

            // Escape (27) restores the stored name, puts the caret at its end and clears any
            // error.
            if (e.KeyChar == (char)27) // ESC
            {
                txtAbschnitt.Text = clickedLabel.AppPart;
                txtAbschnitt.SelectionStart = clickedLabel.AppPart.Length;
                errorProvider.SetError(txtAbschnitt, string.Empty);
                return;
            }

            string txt = this.txtAbschnitt.Text.Trim();

			// Bei neuer Zeile
			if (e.KeyChar == '\r')
			{
				// Validieren
				if (this.validateAppPartTitle(txt))
					return;
			}

			// Builds the predicted text: any character other than Backspace (8) is appended at the
			// end of the trimmed text regardless of caret position. Backspace removes the selected
			// range, or the last character when nothing is selected.
			if (e.KeyChar != (char)8)
                txt += e.KeyChar.ToString();
			else
			{
                if(txt.Length > 0)
				{
					if (e.KeyChar == (char)8)
						txt = this.txtAbschnitt.Text;
                    if (txtAbschnitt.SelectionLength == 0)
					{
                        txt = txt.Substring(0, txt.Length - 1);
					}
					else
					{
						string s1 = txt.Substring(0, txtAbschnitt.SelectionStart);
						string s2 = txt.Substring(txtAbschnitt.SelectionStart + txtAbschnitt.SelectionLength);
                        txt = s1 + s2;
					}
				}
			}

			// Trimming here also removes an appended '\r', so an invalid Enter re-validates the
			// same text and the key is suppressed.
			txt = txt.Trim();

            // The error state is updated on every key, but a key is only suppressed for a
            // non-empty result, so the box can still be emptied.
            bool isValid = validateAppPartTitle(txt);
            if (txt.Length > 0)
                e.Handled = !isValid;
        }

        /// <summary>
        /// Trims the text in place and keeps focus in the box while the title is empty or fails the
        /// pattern.
        /// </summary>
        private void txtAbschnitt_Validating(object sender, CancelEventArgs e)
        {
            this.txtAbschnitt.Text = this.txtAbschnitt.Text.Trim();
            e.Cancel = !this.validateAppPartTitle(this.txtAbschnitt.Text);
        }

        /// <summary>
        /// Sets or clears the errorProvider message for txtAbschnitt and returns whether no error
        /// remains. An empty title gets Classifiy.03 and a pattern mismatch Classifiy.02; either
        /// one focuses the box and disables Save. A valid title enables Save only when it differs
        /// from the selected part's name. Example: with "Intro" selected, "Intro2" turns Save on
        /// and "Intro" turns it off again.
        /// </summary>
        private bool validateAppPartTitle(string text)
        {
            if (text.Length == 0)
            {
                this.errorProvider.SetError(this.txtAbschnitt,
				    LanguageResources.GetString("Classifiy.03"));
                this.txtAbschnitt.Focus();
                this.btnSpeichern.Enabled = false;
            }
            else
            {
                errorProvider.SetError(txtAbschnitt, string.Empty);
                m_txtAbschnitt_Match = m_abschnittRegex.Match(text);
                if(!m_txtAbschnitt_Match.Success)
                {
                    errorProvider.SetError(txtAbschnitt,
					    LanguageResources.GetString("Classifiy.02"));
                    txtAbschnitt.Focus();
                    btnSpeichern.Enabled = false;
                }
                else
                {
                    errorProvider.SetError(txtAbschnitt, string.Empty);
                    if (clickedLabel.AppPart != null)
                    {
                        this.btnSpeichern.Enabled = !text.Equals(clickedLabel.AppPart);
                    }
                }
            }
            // The result is read back from errorProvider, so it reflects the message set just
            // above.
            return this.errorProvider.GetError(this.txtAbschnitt) == string.Empty;
        }

        /// <summary>
        /// Enables Save when either trimmed box differs from the stored part. Without a selection
        /// nothing is looked up.
        /// </summary>
        private void txtNotitz_TextChanged(object sender, EventArgs e)
        {
            if (clickedLabel.AppPart == null) return;
            ApplicationPart app = UserProfileColl.Current.AppCollection.Files[clickedLabel.AppPart];
            this.btnSpeichern.Enabled = !this.txtAbschnitt.Text.Trim().Equals(app.Name) ||
                !this.txtNotitz.Text.Trim().Equals(app.Notes);
        }

        /// <summary>
        /// Builds one panel label. ID and TabIndex are the position, the text is the 1-based number
        /// plus the name, the height is a tenth of the panel so ten labels fill it, and labels
        /// stack at position times height. Example: a panel 300 high and LabelCount 2 give height
        /// 30, top 60 and text "3. name".
        /// </summary>
        private VideoSectionLabel CreateAppLabel(byte LabelCount, string Text)
        {
            VideoSectionLabel lbl = new VideoSectionLabel();

            lbl.Font = new Font("Arial", 9F, FontStyle.Bold);
            lbl.TextAlign = ContentAlignment.MiddleLeft;
            lbl.ID = LabelCount;
            lbl.Text = Convert.ToString(LabelCount + 1) + ". " + Text;
            lbl.Width = this.pnlGliederung.Width;
            lbl.Height = (int)Math.Round(this.pnlGliederung.Height / 10.0, 0);
            Point loc = new Point(0, LabelCount * lbl.Height);
            lbl.Location = loc;
            lbl.Click += new EventHandler(NewLabel_Click);
            // A rebuilt label is drawn selected when its position matches the current selection,
            // so refreshes keep the highlight.
            lbl.Selected = clickedLabel.AppPart != null && clickedLabel.LabelIndex == LabelCount;
            lbl.TabIndex = LabelCount;

            return lbl;
        }

        /// <summary>
        /// Selects the clicked label once HandleEditedContend allows it. It walks the panel labels
        /// by position, finds the part whose Order matches, highlights only the label with the
        /// sender's ID, and loads that part into clickedLabel, both text boxes and the video tab.
        /// The name is then prepared for editing, and Delete and the editors are enabled.
        /// </summary>
        private void NewLabel_Click(object sender, EventArgs e)
		{
			if (!this.HandleEditedContend())
			{
				return;
			}

            // The sender must be a VideoSectionLabel. Only its ID is read, so a label outside the
            // panel with the same ID selects the panel label at that position;
            // NeuerDrehbuchEintrag relies on this.
            VideoSectionLabel lbl = (VideoSectionLabel)sender;

			// Copying into a VideoSectionLabel array requires the panel to hold only such labels.
			// The array is indexed by position, which equals Order because RefreshAppPartPanel
			// adds labels in Order sequence.
			Control[] ArrayControls = new VideoSectionLabel[pnlGliederung.Controls.Count];
			pnlGliederung.Controls.CopyTo(ArrayControls, 0);

			pnlGliederung.SuspendLayout();
			for (byte controlCounter = 0; controlCounter < pnlGliederung.Controls.Count; controlCounter++)
			{
				foreach (ApplicationPart vls in UserProfileColl.Current.AppCollection.Files)
				{
					if (vls.Order == controlCounter)
					{
						if (((VideoSectionLabel)ArrayControls[controlCounter]).ID != lbl.ID)
						{
							((VideoSectionLabel)ArrayControls[controlCounter]).Selected = false;
						}
						else
						{
							((VideoSectionLabel)ArrayControls[controlCounter]).Selected = true;
							clickedLabel = new ClickedApplication(lbl.ID, vls.Name);
							txtAbschnitt.CausesValidation = false;
							txtNotitz.CausesValidation = false;
							txtAbschnitt.Text = vls.Name;
							txtNotitz.Text = vls.Notes;
							txtAbschnitt.CausesValidation = true;
							txtNotitz.CausesValidation = true;
							// The video tab is told which part, by Order, the selection now refers
							// to.
							video.OrderToPrepare = vls.Order;
						}
						break;
					}
				}
			}
			pnlGliederung.ResumeLayout();

			// A part still carrying the exact default name gets its whole text selected for
			// overwriting; suffixed default names do not match. Otherwise the caret goes to the
			// end.
			if (clickedLabel.AppPart == LanguageResources.GetString("Classifiy.04"))
			{
				txtAbschnitt.Focus();
				txtAbschnitt.Select(0, txtAbschnitt.Text.Length);
			}
			else
			{
				txtAbschnitt.SelectionStart = txtAbschnitt.Text.Length;
			}

			// Keeps the scrollbar at the selected position. Setting Value from code does not raise
			// Scroll, so this does not move the part.
			vsbLabelScroll.Value = lbl.ID;

            this.btnLöschen.Enabled = true;
            this.txtAbschnitt.Enabled = true;
            this.txtNotitz.Enabled = true;
        }

        /// <summary>
        /// Moves the selected part one place up by swapping Orders with its neighbour, and flags
        /// both parts as not uploaded. Example: selected at 2 becomes 1; the part with Order 2 gets
        /// 1, and the part that had 1 gets 2. The else-if ensures each part is changed once during
        /// the single pass.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
		{
			if (this.clickedLabel.AppPart != null)
			{
				if (!labelScroll_IsThumbTrack && this.clickedLabel.LabelIndex > 0)
				{
					clickedLabel.LabelIndex--;

					foreach (ApplicationPart vls in UserProfileColl.Current.AppCollection.Files)
					{
						if (vls.Order == clickedLabel.LabelIndex + 1)
						{
							vls.Order = clickedLabel.LabelIndex;
							vls.Uploaded = false;
						}
						else if (vls.Order == clickedLabel.LabelIndex)
						{
							vls.Order += 1;
							vls.Uploaded = false;
						}
					}
					// While the scrollbar holds mouse capture its Value comes from the user's
					// input and is not changed here.
					if (!vsbLabelScroll.Capture)
					{
						vsbLabelScroll.Value -= 1;
					}
					// clickedLabel.LabelIndex already holds the new position, so the rebuilt label
					// at that index is drawn selected.
					this.RefreshAppPartPanel();
					video.OrderToPrepare = clickedLabel.LabelIndex;
					UserProfileColl.Current.Save();
                    MainForm.RefreshDebugWindow();
				}
			}
		}

        /// <summary>
        /// Mirror of btnUp_Click: the selected part moves one place down, up to the last index,
        /// Count - 1.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
		{
			if (this.clickedLabel.AppPart != null)
			{
                if (clickedLabel.LabelIndex < UserProfileColl.Current.AppCollection.Files.Count - 1)
				{
					clickedLabel.LabelIndex++;
					foreach (ApplicationPart vls in UserProfileColl.Current.AppCollection.Files)
					{
						if (vls.Order == clickedLabel.LabelIndex - 1)
						{
							vls.Order = clickedLabel.LabelIndex;
							vls.Uploaded = false;
						}
						else if (vls.Order == clickedLabel.LabelIndex)
						{
							vls.Order -= 1;
							vls.Uploaded = false;
						}
					}

					if (!vsbLabelScroll.Capture)
					{
						vsbLabelScroll.Value += 1;
					}

					this.RefreshAppPartPanel();
					video.OrderToPrepare = clickedLabel.LabelIndex;
					UserProfileColl.Current.Save();
                    MainForm.RefreshDebugWindow();
				}
			}
		}

		private bool labelScroll_IsThumbTrack = false;
		/// <summary>
		/// Turns a thumb drag or arrow step into single-place moves of the selected part through
		/// btnUp_Click and btnDown_Click, so each step swaps Orders, saves and refreshes. Page, end
		/// and other scroll types are ignored, as are moves while nothing is selected.
		/// </summary>
		private void vsbLabelScroll_Scroll(object sender, ScrollEventArgs e)
		{
			if(e.Type == ScrollEventType.ThumbTrack || e.Type == ScrollEventType.SmallIncrement ||
				e.Type == ScrollEventType.SmallDecrement)
			{
				if( this.clickedLabel.AppPart != null )
				{
					// The cast to byte is in range because Maximum is at most Count - 1 and the
					// list holds at most 10 parts.
					if(clickedLabel.LabelIndex == (byte)e.NewValue)
						return;
					if(clickedLabel.LabelIndex > (byte)e.NewValue)
					{
						// The loop bound is recomputed on each pass from LabelIndex, which
						// btnUp_Click lowers.
						for(byte i = 0; i < (this.clickedLabel.LabelIndex - e.NewValue); i++)
						{
							this.btnUp_Click(null, null);
						}
						return;
					}
					else if(clickedLabel.LabelIndex < (byte)e.NewValue)
					{
						for(byte i = 0; i < (e.NewValue - this.clickedLabel.LabelIndex); i++)
                            this.btnDown_Click(null, null);
					}
				}
			}
		}

        #endregion

        #region Group Radiobutton NorveBex Normal or extern import Video

        /// <summary>
        /// Wenn RadioButton NorveBex Normal selected
        /// Import Button, Video Status, ... werden unsichtbar
        /// </summary>
        public void rBCVOneNormal_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both when the option becomes checked and when it becomes
            // unchecked, and this handler ignores Checked. It hides the import button, status
            // label and wait animation, and shows the notes box.
            this.cmdVideoImportieren.Visible = false;
            lblVideoStatus.Visible = false;
            txtNotitz.Visible = true;
            picBoxZeit.Visible = false;
        }

        /// <summary>
        /// Wenn RadioButton externe Video selected
        /// MediaPlayercontrol wird unsichtbar, Import Button wird sichtbar
        /// </summary>
        public void rBexternVideoImport_CheckedChanged(object sender, EventArgs e)
        {
            // Also ignores Checked: it shows the import button and hides the notes box and its
            // label.
            this.cmdVideoImportieren.Visible = true;
            lblNotitz.Visible = false;
            txtNotitz.Visible = false;
        }

        #endregion

        #region Import/Convert videos

        #region Import window for video

	    ///<summary>
		/// Prüft ob der Ordner für die tmp Dateien vorhanden ist
		/// Prüft ob die tmp Datei bereit vorhanden ist wenn ja lösche diese.
		/// Altername ist die Video Datei bereits vorhanden, bereit im wmv Format, 
		/// soll das Video kopiert werden. Wird sie nicht gefunden, so wird 
		/// die Funktion ffmpeg aufgerufen und ein neues wmv Format konvertiert.
		/// </summary>
        public void cmdVideoImportieren_Click(object sender, EventArgs e)
        {
            // Checks for an earlier converted WMV of this name in the profile's tmp folder. If one
            // exists, the user must confirm overwriting, and the old FLV under resume/flv is
            // deleted before the import dialog opens; declining leaves everything unchanged.
            // Without a loaded profile nothing happens.
            if (UserProfileColl.Current != null)
            {
                char separator = System.IO.Path.DirectorySeparatorChar;

                // Paths use the text currently in the name box, not clickedLabel.AppPart; the two
                // agree once the name has been saved.
                string Verzeichnis = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + separator +
                                                        "NorveBex" + separator +
                                                        UserProfileColl.Current.Info.ID.ToString() + separator +
                                                        "tmp" + separator + this.txtAbschnitt.Text + ".wmv";

                string original = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + separator +
                                "NorveBex" + separator +
                                UserProfileColl.Current.Info.ID.ToString() + separator +
                                "resume" + separator +
                                "flv" + separator + this.txtAbschnitt.Text + ".flv";

                if (File.Exists(Verzeichnis))
                {
                    DialogResult result = MessageBox.Show(LanguageResources.GetString("file_overwrite"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        if (File.Exists(original))
                        {
                            File.Delete(original);
                        }
                        this.ImportDialog();
                    }
                }
                else
                {
                    this.ImportDialog();
                }
            }
        }

		/// <summary>
		/// 0 while the DirectShow fallback has not been used in this import. convertToWMV_DSL sets
		/// it to 1, which stops ffmpeg_Exited from starting further steps. ImportDialog resets it
		/// for each import.
		/// </summary>
		int FailedCounter = 0;
        
        /// <summary>
		/// Wenn der Benutzer auf den Import-Button klickt, so wird ein
		/// OpenFileDialog geöffnet und er soll eine Video-Datei raussuchen, die 
		/// er dann importieren kann. *
        /// </summary>
        public void ImportDialog()
        {
            // The file name is cleared on each call so the dialog never preselects the previous
            // import.
            OFDVideoImport.FileName = "";
            OFDVideoImport.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + Path.DirectorySeparatorChar;
            OFDVideoImport.Filter = "Video (*.avi, *.flv, *.3gp, *.mov, *.mpg, *.wmv)|*.avi; *.flv; *.3gp; *.mov; *.mpg; *.wmv";
            DialogResult result = OFDVideoImport.ShowDialog();
            if (result == DialogResult.OK)
            {
				FailedCounter = 0;
                lblVideoStatus.Visible = true;
				lblVideoStatus.Text = LanguageResources.GetString("Video_importieren");

                // um während dem Import keine Einträge abändern zukönnen
                this.txtAbschnitt.Enabled = false;
                // Every button that changes sections is disabled and the other tabs are locked
                // until the import ends. The re-enabling happens in bild_of_video_Exited, or in
                // ds_Completed or ReleaseImportLock on failure.
                this.btnNeu.Enabled = false;
                this.btnLöschen.Enabled = false;
                this.btnUp.Enabled = false;
                this.btnDown.Enabled = false;
                this.btnSpeichern.Enabled = false;
                this.cmdVideoImportieren.Enabled = false;
                this.rBCVOneNormal.Enabled = false;
                this.rBexternVideoImport.Enabled = false;
                this.insertAppExamplesButton.Enabled = false;
                // The other tab pages are locked as well, so the profile cannot be changed
                // elsewhere while the import runs.
                MainForm.DeOrActivateTabPages(false, this.Parent);

				// Fixed pixel position of the wait animation on this tab.
				picBoxZeit.Left = 481;
				picBoxZeit.Top = 193;

                // The animation is shown only if its file exists under GrundPfad; the import runs
                // the same without it.
                UhrGif = GrundPfad + "uhr.gif";
                if (File.Exists(UhrGif))
                {
                    Image gif1 = Image.FromFile(UhrGif);
                    picBoxZeit.Image = gif1;
                    picBoxZeit.Visible = true;
                }
                
                // Kept in a field because ffmpeg_Exited, convertToWMV_DSL and createFLV read it
                // after this method has returned.
                this.VideoImportFile = OFDVideoImport.FileName;
                char separator = System.IO.Path.DirectorySeparatorChar;
                // Assigns the field, not a local, to the tmp folder; it also goes into
                // ffmpegInputFileParameter below.
                Verzeichnis = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + separator +
                                                        "NorveBex" + separator +
                                                        UserProfileColl.Current.Info.ID.ToString() + separator +
                                                        "tmp" + separator;
                // Without a tmp folder the import is abandoned and the controls are unlocked at
                // once.
                if (Directory.Exists(Verzeichnis))
                {
                    int importPathLength = this.VideoImportFile.Length;
                    if (importPathLength != 0)
                    {
                        // An older converted file is removed first, so a WMV that ffmpeg_Exited
                        // later finds can only come from this run.
                        if (File.Exists(Verzeichnis + this.txtAbschnitt.Text + ".wmv"))
                        {
                            File.Delete(Verzeichnis + this.txtAbschnitt.Text + ".wmv");
                        }
						FileInfo importFile = new FileInfo(this.VideoImportFile);
						// The comparison is case-sensitive: "clip.WMV" takes the conversion path,
						// not the copy.
						if (importFile.Extension == ".wmv")
						{
							if (File.Exists(this.VideoImportFile))
							{
								string tmpDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar +
								"NorveBex" + Path.DirectorySeparatorChar +
								UserProfileColl.Current.Info.ID.ToString() + Path.DirectorySeparatorChar +
								"tmp" + Path.DirectorySeparatorChar;
								// The copy overwrites an existing file of that name in tmp.
								File.Copy(this.VideoImportFile, tmpDir + this.txtAbschnitt.Text + importFile.Extension, true);
							}
							
							// Video als JPG-Bild in den Resume-Ordner übertragen:
							Bild_Video();
							// WMV input skips conversion and FLV creation; Bild_Video's exit
							// handler unlocks the controls.
							return;
						}
                        
						// Arguments for a 320x240 output with wmv2 video and wmav2 audio at 44100
						// Hz, written to tmp/<name>.wmv. -y overwrites an existing output, and the
						// input and output paths are quoted because they can contain spaces.
						this.ffmpegInputFileParameter = " -i \"" + VideoImportFile + "\"" + " -s 320x240 -acodec wmav2 -ar 44100 -vcodec wmv2 -b 500 -y " + "\"" + Verzeichnis + this.txtAbschnitt.Text + ".wmv" + "\""; ;
                        ffmpeg.StartInfo.UseShellExecute = false;
                        ffmpeg.StartInfo.CreateNoWindow = true;
                        ffmpeg.StartInfo.FileName = ffmpegExe;
                        ffmpeg.StartInfo.Arguments = ffmpegInputFileParameter;
                        ffmpeg.EnableRaisingEvents = true;
                        // Exited is marshalled onto the UI thread through this control, so
                        // ffmpeg_Exited can touch controls directly.
                        ffmpeg.SynchronizingObject = this;
                        // Removing before adding keeps exactly one ffmpeg_Exited subscription on
                        // this reused Process across imports; removing a handler that is not
                        // attached does nothing.
                        ffmpeg.Exited -= new EventHandler(ffmpeg_Exited);
                        ffmpeg.Exited += new EventHandler(ffmpeg_Exited);
                        if (File.Exists(ffmpegExe))
						{
							ffmpeg.Start();
						}
                        else
                        {
                            // Without the executable the import cannot proceed, so the controls
                            // are unlocked after the message.
                            MessageBox.Show("Video import failed. Please install NorveBex a second time.", "FFMPEG", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.ReleaseImportLock();
                        }
                    }
                }
                else
                {
                    this.ReleaseImportLock();
                }
            }
        }

        /// <summary>
        /// Undoes the locking from ImportDialog on the failure paths: a missing tmp folder, a
        /// missing executable, or a DirectShow render that produced no file. Unlike
        /// bild_of_video_Exited it also re-enables Delete.
        /// </summary>
        private void ReleaseImportLock()
        {
            this.btnNeu.Enabled = true;
            this.btnLöschen.Enabled = true;
            this.btnUp.Enabled = true;
            this.btnDown.Enabled = true;
            this.btnSpeichern.Enabled = true;
            this.cmdVideoImportieren.Enabled = true;
            this.txtAbschnitt.Enabled = true;
            this.rBCVOneNormal.Enabled = true;
            this.rBexternVideoImport.Enabled = true;
            this.insertAppExamplesButton.Enabled = true;
            MainForm.DeOrActivateTabPages(true, this.Parent);
        }

        #endregion

        #region Import/Convert videos into wmv and flv format

		/// <summary>
		/// Path of the converter executable under the user's application-data folder; Bild_Video
		/// builds the same path itself.
		/// </summary>
		string ffmpegExe = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "rw" + Path.DirectorySeparatorChar + "encoder2.bin";

		/// <summary>
		/// Base folder of the status animations shown in picBoxZeit during an import.
		/// </summary>
		string GrundPfad = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar +
                                                        "NorveBex" + Path.DirectorySeparatorChar;


		string ffmpegInputFileParameter = string.Empty;
		string UhrGif = string.Empty;
		string AllGif = string.Empty;
		string EndGif = string.Empty;
		string MistakeGif = string.Empty;

		/// <summary>
		/// Set by ImportDialog. cmdVideoImportieren and Bild_Video declare locals with the same
		/// name that hide this field.
		/// </summary>
		string Verzeichnis = string.Empty;
		string VideoImportFile = string.Empty;
        /// <summary>
        /// One Process object serves every first conversion run, with its StartInfo overwritten
        /// before each start.
        /// </summary>
        Process ffmpeg = new Process();

        /// <summary>
		/// Prüft ob der ausgewählte Ordner und die tmp Datei in der Datenbank 
		/// vorhanden ist, wenn ja wird ffmpeg aufgeruft und das Video mit neuen 
		/// Paramater konvertiert und als wmv = 320 x 240 abgespeichert
		/// </summary>
        public void ffmpeg_Exited(object sender, EventArgs e)
        {
            string PrüfsummeWMV = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar +
                                                                "NorveBex" + Path.DirectorySeparatorChar +
                                                                UserProfileColl.Current.Info.ID.ToString() + Path.DirectorySeparatorChar +
                                                                "tmp" + Path.DirectorySeparatorChar +
                                                                this.txtAbschnitt.Text + ".wmv";

            if (File.Exists(PrüfsummeWMV))
            {

                // An empty output counts as a failed conversion. It is deleted before the fallback
                // writes to the same path.
                System.IO.FileInfo fi = new System.IO.FileInfo(PrüfsummeWMV);
				if (fi.Length != 0 && FailedCounter == 0)
                {
                    FailedCounter = 0;
                    this.createFLV();
                }
				else
				{
					if (File.Exists(PrüfsummeWMV))
					{
						if (FailedCounter == 0)
						{
							File.Delete(PrüfsummeWMV);
						}
					}
					if (FailedCounter == 0)
					{
						this.convertToWMV_DSL(this.VideoImportFile);
					}
				}
            }
            else if (FailedCounter == 0)
            {
                this.convertToWMV_DSL(this.VideoImportFile);
            }
        }

        /// <summary>
        /// Die konvertierte wmv Datei wird in das Format flv umgewandelt. 
        /// Nachdem der Vorgang abgeschlossen wurde, so wird die Funktion "Bild_Video" gestartet.
        /// </summary>
		string VerzeichnisFLV = string.Empty;
        /// <summary>
        /// Starts a second converter run on the file the user picked, writing
        /// resume/flv/&lt;name&gt;.flv at 320x240 with 44100 Hz audio. FLV_Exited continues the
        /// chain when it ends. A missing profile, folder or executable means no process is started.
        /// </summary>
        public void createFLV()
        {
            if (UserProfileColl.Current != null)
            {
                VerzeichnisFLV = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar +
                                                        "NorveBex" + Path.DirectorySeparatorChar +
                                                        UserProfileColl.Current.Info.ID.ToString() + Path.DirectorySeparatorChar +
                                                        "resume" + Path.DirectorySeparatorChar +
                                                        "flv" + Path.DirectorySeparatorChar;

                if (Directory.Exists(VerzeichnisFLV))
                {
                    // A new Process is created for each call, so FLV_Exited is attached once per
                    // run.
                    Process ffmpegFLV = new Process();
					string ffmpegFLVParameter = " -i \"" + VideoImportFile + "\"" + " -s 320x240 -ar 44100 -y " + "\"" + VerzeichnisFLV + this.txtAbschnitt.Text + ".flv" + "\"";
                    ffmpegFLV.StartInfo.UseShellExecute = false;
                    ffmpegFLV.StartInfo.CreateNoWindow = true;
                    ffmpegFLV.StartInfo.FileName = ffmpegExe;
 					ffmpegFLV.StartInfo.Arguments = ffmpegFLVParameter;
                    ffmpegFLV.EnableRaisingEvents = true;
                    ffmpegFLV.SynchronizingObject = this;
                    ffmpegFLV.Exited += new EventHandler(FLV_Exited);
                    if (File.Exists(ffmpegExe))
					{
						ffmpegFLV.Start();
					}
                }
            }
        }

        /// <summary>
        /// A non-empty FLV marks the selected part (looked up by clickedLabel.AppPart) as
        /// compressed and moves on to the preview image. An empty or missing FLV does not continue
        /// to Bild_Video.
        /// </summary>
        public void FLV_Exited(object sender, EventArgs e)
        {
            if (File.Exists(VerzeichnisFLV + txtAbschnitt.Text + ".flv"))
            {

                System.IO.FileInfo fi = new System.IO.FileInfo(VerzeichnisFLV + this.txtAbschnitt.Text + ".flv");
                if (fi.Length > 0)
                {
                    ApplicationFiles appColl = UserProfileColl.Current.AppCollection;
                    ApplicationPart VideoPart = appColl.Files[this.clickedLabel.AppPart];
                    VideoPart.Compressed = true;
					this.Bild_Video();
                }
            }
        }

        /// <summary>
        /// Die Funktion ffmpeg wird aufgerufen und wandelt von dem wmv Video ein .jpg Bild abe, und diese wird in den Resume Ordner gespeichert. *
        /// </summary>
        public void Bild_Video()
        {
            if (UserProfileColl.Current != null)
            {
                string bild_video_exec = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar +
                                                        "rw" + Path.DirectorySeparatorChar +
                                                        "encoder2.bin";

                string Verzeichnis = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar +
                                                        "NorveBex" + Path.DirectorySeparatorChar +
                                                        UserProfileColl.Current.Info.ID.ToString() + Path.DirectorySeparatorChar +
                                                        "tmp" + Path.DirectorySeparatorChar +
                                                        this.txtAbschnitt.Text + ".wmv";

                string name = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar +
                                                        "NorveBex" + Path.DirectorySeparatorChar +
                                                        UserProfileColl.Current.Info.ID.ToString() + Path.DirectorySeparatorChar +
                                                        "resume" + Path.DirectorySeparatorChar +
                                                        this.txtAbschnitt.Text + ".jpg";
                if (File.Exists(name))
                {
                    File.Delete(name);
                }
                // -ss 00:00:03 after the input takes the frame three seconds in, -vframes 1 keeps
                // a single frame, and -f image2 writes it as an image file.
                string commandBild = " -i \"" + Verzeichnis + "\"" + " -f image2 -ss 00:00:03 -vframes 1 -y " + "\"" + name + "\"";
                Process ffmpegBild = new Process();
                ffmpegBild.StartInfo.UseShellExecute = false;
                ffmpegBild.StartInfo.CreateNoWindow = true;
                ffmpegBild.StartInfo.FileName = bild_video_exec;
                ffmpegBild.StartInfo.Arguments = commandBild;
                ffmpegBild.EnableRaisingEvents = true;
                ffmpegBild.SynchronizingObject = this;
                ffmpegBild.Exited += new EventHandler(bild_of_video_Exited);
				if (File.Exists(bild_video_exec))
				{
					ffmpegBild.Start();
				}
            }
        }

        /// <summary>
        /// Sobald die Datei convertiert und gespeichert wurde, werden die Buttons
        /// für den Benutzer wieder sichtbar und der Benutzer kann weiterarbeiten. 
        /// </summary>
        public void bild_of_video_Exited(object sender, EventArgs e)
        {
			try
			{
            this.btnNeu.Enabled = true;
			this.btnUp.Enabled = true;
			this.btnDown.Enabled = true;
			this.btnSpeichern.Enabled = true;
			this.cmdVideoImportieren.Enabled = true;
            this.txtAbschnitt.Enabled = true;
            this.rBCVOneNormal.Enabled = true;
            this.rBexternVideoImport.Enabled = true;
            this.insertAppExamplesButton.Enabled = true;
            MainForm.DeOrActivateTabPages(true, this.Parent);
            }
            catch {}

            string replayDatei = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar +
                                                                "NorveBex" + Path.DirectorySeparatorChar +
                                                                UserProfileColl.Current.Info.ID.ToString() + Path.DirectorySeparatorChar +
                                                                "tmp" + Path.DirectorySeparatorChar +
                                                                this.txtAbschnitt.Text + ".wmv";
            if (File.Exists(replayDatei))
            {
                Image gif3 = null;
                DirectXCapture dxCapture = DirectXCapture.GetInstance;
                EndGif = GrundPfad + "6.gif";
                if (File.Exists(EndGif))
                {
                    gif3 = Image.FromFile(EndGif);
                    picBoxZeit.Image = gif3;
                }
                lblVideoStatus.Text = LanguageResources.GetString("Video_erfolgreich_importiert");

                ApplicationFiles appColl = UserProfileColl.Current.AppCollection;
                ApplicationPart VideoPart = appColl.Files[this.clickedLabel.AppPart];
				VideoPart.RecordType = 2;
				
            }
        }
        #endregion

        #endregion

        #region Convert/Import videos with DirectX

        /// <summary>
        /// Returns the first filter in DirectShow's video compressor category whose friendly name
        /// equals sName exactly, bound as IBaseFilter through the device's moniker. Returns null
        /// when no name matches.
        /// </summary>
        public IBaseFilter GetVideoCompressor(string sName)
        {
            IBaseFilter filter = null;

            DsDevice[] comprDevs = DsDevice.GetDevicesOfCat(FilterCategory.VideoCompressorCategory);
            filter = null;

            foreach (DsDevice device in comprDevs)
            {
                // suche Codec mit dem angegebenen Namen
                if ((device.Name) == sName)
                {
                    object obj = null;
                    // BindToObject needs the interface GUID by reference, so it is copied into a
                    // local first.
                    Guid g = typeof(IBaseFilter).GUID;
                    device.Mon.BindToObject(null, null, ref g, out obj);
                    filter = (IBaseFilter)obj;
                    break;
                }
            }

            return filter;
        }

        // DirectShowLib object to do the rendering
        DESCombine ds;
		/// <summary>
		/// Output path of the current DirectShow render; ds_Completed checks that the file exists
		/// to tell success from failure.
		/// </summary>
		string filePath = string.Empty;

        // convert AVI or other campured by video surveillance software like XEye into WMV
        public void convertToWMV_DSL(string fileName)
        {
			// Marks the fallback as used for this import before anything else, even when no
			// profile is loaded.
			FailedCounter = 1;
            if (UserProfileColl.Current != null)
            {
                // Create the render from DirectX
                IBaseFilter aviMuxFilter = GetVideoCompressor("AVI Mux");

                // instanciate a DESCombine object
                ds = new DESCombine(25.0, (short)32, 320, 240);

                char separator = System.IO.Path.DirectorySeparatorChar;
                // Writes to the same tmp/<name>.wmv path as the converter run, so createFLV and
                // Bild_Video can follow either path. The AVI Mux filter found above is passed to
                // RenderToAVI.
                this.filePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + separator +
                    "NorveBex" + separator +
                    UserProfileColl.Current.Info.ID.ToString() + separator +
                    "tmp" + separator +
                    this.txtAbschnitt.Text + ".wmv";

                ds.AddAVFile(fileName, 0, -1);

                // render to AVI file (DIRECT SHOW)
                ds.RenderToAVI(filePath, aviMuxFilter, null, null, null);
                ds.StartRendering();
                ds.Completed += new EventHandler(ds_Completed);
            }
        }
        
        /// <summary>
        /// May be raised off the UI thread, so it re-posts itself with BeginInvoke before touching
        /// any control. If the output file exists, ds is disposed and the chain continues with
        /// createFLV. Otherwise the user is told, the failure animation and text are shown, any
        /// partial tmp WMV is deleted and the controls are unlocked.
        /// </summary>
        public void ds_Completed( object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(ds_Completed), sender, e);
                return;
            }
            if (filePath != string.Empty && File.Exists(filePath))
            {
				ds.Dispose();
				this.createFLV();
            }
            else
            {
                ds.Dispose();

                MessageBox.Show("Failed import... Unknown video codec.","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
                
                Image gif = null;
                MistakeGif = GrundPfad + "mist.gif";
                if (File.Exists(MistakeGif))
                {
                    gif = Image.FromFile(MistakeGif);
                    picBoxZeit.Image = gif;
                }
                lblVideoStatus.Text = "Video could not be imported.";

                char separator = System.IO.Path.DirectorySeparatorChar;
                if (UserProfileColl.Current != null)
                {
                    string tmpWmvPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + separator +
                                    "NorveBex" + separator +
                                    UserProfileColl.Current.Info.ID.ToString() + separator +
                                    "tmp" + separator +
                                    this.txtAbschnitt.Text + ".wmv";
                    // A partial output left by the failed render is removed, so a later import or
                    // ffmpeg_Exited cannot mistake it for a result.
                    if (File.Exists(tmpWmvPath))
                    {
                        File.Delete(tmpWmvPath);
                    }
                }
                this.ReleaseImportLock();
            }
        }

        #endregion

        #region nested struct_ClickedApplication
        /// <summary>
        /// Value type: assigning it copies both fields. Handlers change it in place, for example
        /// clickedLabel.LabelIndex--, which works because clickedLabel is a field and not a
        /// property.
        /// </summary>
        private struct ClickedApplication
        {
            public byte LabelIndex;
            public string AppPart;

            public ClickedApplication(byte v_ClickedLabel, string sAppPart)
            {
                LabelIndex = v_ClickedLabel;
                AppPart = sAppPart;
            }
        }
        #endregion

        #region nested class_VideoSectionLabel
        /// <summary>
        /// Panel label that shows its selection state with a 3D border and white text on blue, and
        /// tints its text on hover only while unselected.
        /// </summary>
        internal class VideoSectionLabel : Label
        {
            private bool selected;
            public bool Selected
            {
                get { return selected; }
                set
                {
                    // The colours are reapplied on every set, even when the value does not change.
                    if (!value)
                    {
                        this.BorderStyle = BorderStyle.None;
                        this.BackColor = Color.White;
                        this.ForeColor = Color.Black;
                    }
                    else
                    {
                        this.BorderStyle = BorderStyle.Fixed3D;
                        this.ForeColor = Color.White;
                        this.BackColor = Color.FromArgb(98, 185, 232);
                    }
                    selected = value;
                }
            }

            private byte id;
            /// <summary>
            /// Position index assigned by CreateAppLabel; NewLabel_Click compares it to find the
            /// clicked label.
            /// </summary>
            public byte ID
            {
                get { return id; }
                set { id = value; }
            }

            public VideoSectionLabel() : base()
            {
                selected = false;
                // Not selectable, so clicking a label does not take focus from the text boxes.
                this.SetStyle(ControlStyles.Selectable, false);
            }

            protected override void OnMouseEnter(EventArgs e)
            {
                // Selected labels keep their white text on hover, and the base handler is not
                // called for them, so MouseEnter is not raised.
                if (selected) return;
                this.ForeColor = Color.FromArgb(33, 79, 143);
                base.OnMouseEnter(e);
            }

            protected override void OnMouseLeave(EventArgs e)
            {
                // Same rule as OnMouseEnter: only unselected labels return to black text.
                if (selected) return;
                this.ForeColor = Color.Black;
                base.OnMouseLeave(e);
            }
        }
        #endregion
    }

    #endregion
}
