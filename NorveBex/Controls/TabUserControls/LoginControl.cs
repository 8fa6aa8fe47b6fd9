/*
 * Backs a WinForms login tab that creates, opens and deletes user profiles in UserProfileColl
 * through two input paths. One path uses a name box and a profile box with the company ID in
 * txtCompanyIDSingle; the other uses e-mail and password with the company ID in txtCompanyIDLogin.
 * The host must set MainForm, the script tab and the video tab through the write-only properties
 * before any button is used, because the open, create and lock steps call into all of them. The
 * e-mail path also keeps Users.txt, a single Base64 line of UTF-8 records of the form
 * "ID;name;password;mail*". cmdLoginNeu_Click rewrites that file and linkPW_LinkClicked reads it
 * to mail a stored password, passing intermediate values through shared instance fields and the
 * Encodieren/Decodieren helpers.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.ComponentModel;

using solmerel.NET.Resources.Localizing;

using NorveBex.Core;
using NorveBex.Core.Resources;
using NorveBex.Data.UserData;
using NorveBex.Controls.Forms;
using System.IO;
#endregion

namespace NorveBex.Controls.TabUserControls
{
	#region LoginControl

	/// <summary>
	/// Every control used below, such as nameTextBox, errorProvider and lstAusgabe, is inherited
	/// from LoginControl_, because this class declares none of them.
	/// </summary>
	[DesignerCategory("Code")]
    [ResourcesOwner(typeof(TabUserControls.LoginControl_))]
	public class LoginControl : TabUserControls.LoginControl_
	{
		#region Fields (4)

		/// <summary>
		/// Set through SetMainForm. It is dereferenced without a null check by the open, create and
		/// lock steps, so it must be assigned before any of these run.
		/// </summary>
		private IMainForm MainForm;
		/// <summary>
		/// Set through SetScriptTab. Each open or create calls ActivateAppPartPanel(true) and then
		/// ResetAppPartPanel on it, and lockProgram calls ResetAppPartPanel and then
		/// LockAppPartPanel.
		/// </summary>
		private IScript script;

		/// <summary>
		/// Read only by lockProgram, which hides and locks the video tab and sets
		/// ActivatePlayCounter.
		/// </summary>
		private IVideoControl video;

		/// <summary>
		/// Holds the result of the most recent company-ID check. Both LostFocus handlers write it,
		/// so whichever company field lost focus last decides the value that
		/// createProfileButton_Click reads.
		/// </summary>
		bool validCompID = false;

		#endregion Fields

		/// <summary>
		/// Holds the ProfileInfo most recently built by CreateProfile or CreateProfileNeu.
		/// </summary>
		private ProfileInfo profileInfo;

		#region Constructors (2)

		/// <summary>
		/// Both constructors call init, so the event wiring is the same whether or not the control
		/// is created with a container.
		/// </summary>
		public LoginControl()
		{

			this.init();
		}

		public LoginControl(IContainer container)
            : base(container)
		{

			this.init();
		}

		#endregion Constructors

		#region Properties (2)
		// neu data

		int counter = 0;
		/// <summary>
		/// counter is the number of lines read by the most recent read loop over Users.txt;
		/// counterItems is the lstAusgabe item count captured before items are concatenated.
		/// </summary>
		int counterItems = 0;
		/// <summary>
		/// A loop index shared by several handlers. Each loop resets it to 0 before using it, so no
		/// handler depends on the value another one left behind.
		/// </summary>
		int i = 0;
		/// <summary>
		/// Users.txt sits in a NorveBex folder under the user's roaming application-data folder; it
		/// is the record file for the e-mail login path.
		/// </summary>
		string Pfad = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "NorveBex" + Path.DirectorySeparatorChar + "Users.txt";

		/// <summary>
		/// A line buffer filled by index i while Users.txt is read. Only the entries from 0 to
		/// counter-1 are read back.
		/// </summary>
		string[] text = new string[50000000];

		/// <summary>
		/// gesamt collects the lstAusgabe items concatenated in order and is the input to
		/// Encodieren.
		/// </summary>
		string gesamt = string.Empty;
		/// <summary>
		/// Written by Encodieren; the Base64 text that is written to Users.txt.
		/// </summary>
		string encoded = string.Empty;
		/// <summary>
		/// Written by Decodieren; the plain record text recovered from Users.txt.
		/// </summary>
		string decoded = string.Empty;
		/// <summary>
		/// linkPW_LinkClicked concatenates every line of Users.txt into this before decoding it.
		/// </summary>
		string line = string.Empty;
		/// <summary>
		/// After its loop, this holds only the last lstAusgabe item. Because the file is written as
		/// one line, that item is the whole encoded content.
		/// </summary>
		string zwischenablage = string.Empty;

		/// <summary>
		/// The record matched by linkPW_LinkClicked. All three are cleared at the start of each
		/// click and again when no record matches.
		/// </summary>
		string decodedUserName = string.Empty;
		string decodedPassword = string.Empty;
		string decodedeMail = string.Empty;


		/// <summary>
		/// A write-only property; the form keeps no other reference to the main form.
		/// </summary>
		public IMainForm SetMainForm
		{
			set {this.MainForm = value;}
		}

		public IScript SetScriptTab
		{
			set {this.script = value;}
		}

		[System.CLSCompliant(false)]
		public IVideoControl VideoTab
		{
			// The setter only stores the reference; the video tab is used only when lockProgram
			// runs.
			set { this.video = value; }
		}

		#endregion Properties

		#region Methods (27)

		/// <summary>
		/// Wires every handler this control uses: the profile buttons and Validating on the name
		/// path, the e-mail path buttons, the password link, select-all on focus, and the
		/// company-ID checks on LostFocus and KeyPress.
		/// </summary>
		private void init()
		{
			this.createProfileButton.Click += new EventHandler(this.createProfileButton_Click);
			this.nameTextBox.Validating += new CancelEventHandler(this.TextBox_Validating);
			this.profileTextBox.Validating += new CancelEventHandler(this.TextBox_Validating);
			this.openProfileButton.Click += new EventHandler(this.openButton_Click);
			this.deleteProfileButton.Click += new EventHandler(this.deleteButton_Click);

	        this.cmdLoginNeu.Click += new System.EventHandler(this.cmdLoginNeu_Click);
            this.cmdLoeschen.Click += new System.EventHandler(this.cmdLoeschen_Click);
            this.cmdOeffnenNeu.Click += new System.EventHandler(this.cmdOeffnenNeu_Click);

			// Link to Password
			this.linkPW.LinkClicked += new LinkLabelLinkClickedEventHandler(linkPW_LinkClicked);

			// The field is passed by ref, so Replace can put a different RichTextBox instance into
			// richTextBox1 and richTextBox2.
			solmerel.NET.Components.ReadOnlyRichTextBox.Replace(ref this.richTextBox1);
			solmerel.NET.Components.ReadOnlyRichTextBox.Replace(ref this.richTextBox2);

			this.txtUsereMail.GotFocus     += new EventHandler(this.txtUsereMail_GotFocus);
			this.txtUserPassword.GotFocus  += new EventHandler(this.txtUserPassword_GotFocus);
			this.txtCompanyIDLogin.GotFocus += new EventHandler(this.txtCompanyIDLogin_GotFocus);
			this.txtCompanyIDLogin.LostFocus += new EventHandler(this.txtCompanyIDLogin_LostFocus);
			this.txtCompanyIDLogin.KeyPress += new KeyPressEventHandler(this.txtCompanyIDLogin_KeyPress);
			this.nameTextBox.GotFocus += new System.EventHandler(this.nameTextBox_GotFocus);
			this.profileTextBox.GotFocus += new System.EventHandler(this.profileTextBox_GotFocus);
			this.txtCompanyIDSingle.GotFocus += new EventHandler(this.txtCompanyIDSingle_GotFocus);
			this.txtCompanyIDSingle.LostFocus += new EventHandler(this.txtCompanyIDSingle_LostFocus);
			this.txtCompanyIDSingle.KeyPress += new KeyPressEventHandler(this.txtCompanyIDSingle_KeyPress);
		}
		// Login mit nutzertab1
		public void txtUsereMail_GotFocus(object sender, EventArgs e)
		{
			// Selecting the whole text on focus means the first keystroke replaces the old value
			// instead of adding to it.
			this.txtUsereMail.SelectionStart = 0; 
			this.txtUsereMail.SelectionLength=this.txtUsereMail.Text.Length; 
		}
		// password
		public void txtUserPassword_GotFocus(object sender, EventArgs e)
		{
			this.txtUserPassword.SelectionStart = 0; 
			this.txtUserPassword.SelectionLength=this.txtUserPassword.Text.Length; 
		}
		// Firmennummer
		public void txtCompanyIDLogin_GotFocus(object sender, EventArgs e)
		{
			this.txtCompanyIDLogin.SelectionStart = 0; 
			this.txtCompanyIDLogin.SelectionLength=this.txtCompanyIDLogin.Text.Length; 
		}
		/// <summary>
		/// Checks txtCompanyIDLogin with the GetCompIDAvailable service. A reply of "00" or "02"
		/// accepts the ID. A reply of "01" shows the ungültige_ID message, clears the box and
		/// rejects it. Any other reply leaves validCompID false.
		/// </summary>
		public void txtCompanyIDLogin_LostFocus(object sender, EventArgs e)
		{
			// Verbindung zur Webseite über r zfb Firmennummer
			validCompID = false;

			if(txtCompanyIDLogin.Text != string.Empty)
			{
				// The reply is cast to string, so the service must return a string or null. No
				// additional data is sent, only the typed ID.
				string Result = (string)SOAPProvider.GetInstance.GetService(SOAPProvider.SOAPServices.GetCompIDAvailable, txtCompanyIDLogin.Text, null, true);

				if (Result == "00")
				{
					validCompID = true;

				}
				if (Result == "01")
				{
					MessageBox.Show(NorveBex.Core.Resources.LanguageResources.GetString("ungültige_ID"), "",
						MessageBoxButtons.OK, MessageBoxIcon.Information);
					txtCompanyIDLogin.Text = string.Empty;
					validCompID = false;
				}
				if(Result == "02")
				{
					validCompID = true;
				}
			}
			// An empty box counts as valid. After an "01" reply has cleared the text, this check
			// sets validCompID back to true, and the current profile's CompID is then set to
			// empty.
			if (txtCompanyIDLogin.Text == string.Empty)
			{
				validCompID = true;
			}


			// The ID is written only into the in-memory profile and is not saved here. A later
			// Save, such as the one in CompanyIDEintrag or createProfileButton_Click, stores it.
			if (UserProfileColl.Current != null && validCompID == true)
			{
				if (txtCompanyIDLogin.Text != string.Empty)
				{
					UserProfileColl.Current.Info.CompID = this.txtCompanyIDLogin.Text;
				}
				else
				{
					UserProfileColl.Current.Info.CompID = string.Empty;
				}
			}
		}

		public void nameTextBox_GotFocus(object sender, System.EventArgs e)
		{
			this.nameTextBox.SelectionStart = 0; 
			this.nameTextBox.SelectionLength=this.nameTextBox.Text.Length; 
		}

		public void profileTextBox_GotFocus(object sender, System.EventArgs e)
		{
			this.profileTextBox.SelectionStart = 0;
			this.profileTextBox.SelectionLength=this.profileTextBox.Text.Length; 
		}
		// Firmennummer
		public void txtCompanyIDSingle_GotFocus(object sender, EventArgs e)
		{
			this.txtCompanyIDSingle.SelectionStart = 0; 
			this.txtCompanyIDSingle.SelectionLength=this.txtCompanyIDSingle.Text.Length; 
		}
		/// <summary>
		/// Works the same way as txtCompanyIDLogin_LostFocus, but for txtCompanyIDSingle, and
		/// writes the same validCompID field.
		/// </summary>
		public void txtCompanyIDSingle_LostFocus(object sender, EventArgs e)
		{
			// Verbindung zur Webseite über r zfb Firmennummer
			validCompID = false;

			if(txtCompanyIDSingle.Text != string.Empty)
			{
				string Result = (string)SOAPProvider.GetInstance.GetService(SOAPProvider.SOAPServices.GetCompIDAvailable, txtCompanyIDSingle.Text, null, true);

				if (Result == "00")
				{
					validCompID = true;

				}
				if (Result == "01")
				{
					MessageBox.Show(NorveBex.Core.Resources.LanguageResources.GetString("ungültige_ID"), "",
						MessageBoxButtons.OK, MessageBoxIcon.Information);
					txtCompanyIDSingle.Text = string.Empty;
					validCompID = false;
				}
				if(Result == "02")
				{
					validCompID = true;
				}
			}
			if (txtCompanyIDSingle.Text == string.Empty)
			{
				validCompID = true;
			}


			if (UserProfileColl.Current != null && validCompID == true)
			{
				if (txtCompanyIDSingle.Text != string.Empty)
				{
					UserProfileColl.Current.Info.CompID = this.txtCompanyIDSingle.Text;
				}
				else
				{
					UserProfileColl.Current.Info.CompID = string.Empty;
				}
			}
		}

		/// <summary>
		/// Accepts digits, and backspace while the box has text. Any other key is marked Handled so
		/// it never reaches the box. For example, '7' is accepted, 'a' is dropped, and backspace in
		/// an empty box is also dropped.
		/// </summary>
		private void txtCompanyIDSingle_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			bool bDelet = false;
			string sText = this.txtCompanyIDSingle.Text.Trim();
			// (char)8 is the backspace character that KeyPress reports.
			if(e.KeyChar == (char)8 && (txtCompanyIDSingle.Text.Length > 0 ))
			{
				sText = sText.Substring(1, txtCompanyIDSingle.Text.Length - 1);
				bDelet = true;
			}
			if(!bDelet && !char.IsDigit(e.KeyChar))
				e.Handled = true;
		}

		/// <summary>
		/// Uses the same digit-and-backspace filter as txtCompanyIDSingle_KeyPress, applied to
		/// txtCompanyIDLogin.
		/// </summary>
		private void txtCompanyIDLogin_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			bool bDelet = false;
			string sText = this.txtCompanyIDLogin.Text.Trim();
			if(e.KeyChar == (char)8 && (txtCompanyIDLogin.Text.Length > 0 ))
			{
				sText = sText.Substring(1, txtCompanyIDLogin.Text.Length - 1);
				bDelet = true;
			}
			if(!bDelet && !char.IsDigit(e.KeyChar))
				e.Handled = true;
		}

        /// <summary>
        /// Enable or disable as intended
        /// </summary>
	    public void DisplayPersonalData()
		{
            // The open and delete buttons on the name path are enabled only while at least one
            // profile exists.
            bool enableControls = UserProfileColl.GetInstance.Count > 0;
            this.openProfileButton.Enabled = enableControls;
			this.deleteProfileButton.Enabled = enableControls;
		}

		/// <summary>
		/// Fills the name-path boxes. lockProgram passes three empty strings to clear them.
		/// </summary>
		public void SetLogin(string Login, string Password, string CompanyID)
		{
            this.nameTextBox.Text = Login;
            this.profileTextBox.Text = Password;
			this.txtCompanyIDSingle.Text = CompanyID;
		}

		/// <summary>
		/// Validates the user input.
		/// </summary>
		private void TextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{


			// Check for nullable and update error-message if any
			if (((TextBox)sender).Text == string.Empty)
			{
				// The error text is this handler's only output. Callers check
				// errorProvider.GetError afterwards, and the handler does not read its
				// CancelEventArgs, so callers pass null for it.
				this.errorProvider.SetError((Control)sender, LanguageResources.GetString("ProfileView.01"));
				return;
			}

			// An empty string clears any earlier error, so GetError returns empty for a box that
			// now passes.
			this.errorProvider.SetError((Control)sender, string.Empty);

		}

		/// <summary>
		/// Creates a new profile
		/// </summary>
		private void createProfileButton_Click(object sender, EventArgs e)
		{
			// Validates both name-path boxes and creates the profile unless it already exists. It
			// then stores the company ID on the current profile, saves it, and copies the shared
			// favicon.ico and robots.txt into that profile's resume folder.
			try
			{
				// Validate all
				TextBox_Validating(this.nameTextBox, null);
				TextBox_Validating(this.profileTextBox, null);

				// All right, ready to add
				if (this.errorProvider.GetError(this.nameTextBox) == string.Empty
				&&  this.errorProvider.GetError(this.profileTextBox) == string.Empty)
				{

					// Profiles on the name path are matched with an empty mail, so an e-mail-path
					// profile that has the same name and password does not match here.
					if (UserProfileColl.GetInstance.Contains(this.nameTextBox.Text, this.profileTextBox.Text,string.Empty) == true)
					{
						// The ProfileView.02 resource must contain at least three '|'-separated
						// parts: two message lines and a caption. Fewer parts make the indexing
						// below throw.
						string[] ErrMsg = LanguageResources.GetString("ProfileView.02").Split( '|' );

						this.errorProvider.SetError(this.profileTextBox, ErrMsg[0] + Environment.NewLine + ErrMsg[1]);
						ErrorMessages.Show_MsgBoxInfoHint(ErrMsg[0] + Environment.NewLine + ErrMsg[1], ErrMsg[2]);

					}
					else
						CreateProfile();

					// Runs after both the duplicate branch and the create branch, so the open and
					// delete buttons always reflect the current profile count.
					DisplayPersonalData();
				}

				// This block runs whenever a profile is current, even when validation failed
				// above. The ID from txtCompanyIDSingle is stored only if validCompID is true;
				// otherwise CompID is set to empty and the profile is saved.
				if (UserProfileColl.Current != null)
				{
					if (txtCompanyIDSingle.Text != string.Empty && validCompID == true)
					{
						UserProfileColl.Current.Info.CompID = this.txtCompanyIDSingle.Text;
						UserProfileColl.Current.Save();
					}
					else
					{
						UserProfileColl.Current.Info.CompID = string.Empty; ;
						UserProfileColl.Current.Save();
					}

					#region kopieren der favicon.ico und robots.txt und Abfrage für robots.txt

					// For profile ID 3, the files are copied from ...\NorveBex\files\ to
					// ...\NorveBex\3\resume\.
					string filesPfad = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
						Path.DirectorySeparatorChar + "NorveBex" + Path.DirectorySeparatorChar + "files" + Path.DirectorySeparatorChar;
					string PfadUeberprueferFav = filesPfad + "favicon.ico";
					string PfadUeberprueferRob = filesPfad + "robots.txt";

					string resumePfad = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
						Path.DirectorySeparatorChar + "NorveBex" +
						Path.DirectorySeparatorChar + UserProfileColl.Current.Info.ID.ToString() +
						Path.DirectorySeparatorChar + "resume" + Path.DirectorySeparatorChar;

					// A file is copied only if the source exists, the resume folder already
					// exists, and the target is not yet there. Existing copies are never
					// overwritten and the folder is never created here.
					if (File.Exists(PfadUeberprueferFav) == true && Directory.Exists(resumePfad) == true && !File.Exists(resumePfad + "favicon.ico"))
					{
						File.Copy(PfadUeberprueferFav, resumePfad + "favicon.ico");
					}

					if (File.Exists(PfadUeberprueferRob) == true && Directory.Exists(resumePfad) == true && !File.Exists(resumePfad + "robots.txt"))
					{
						File.Copy(PfadUeberprueferRob, resumePfad + "robots.txt");
					}

					#endregion
				}

			}
			catch (ProfilesMaximumException ex)
			{
				// ProfilesMaximumException can come from the Add inside CreateProfile. It is shown
				// as a stop hint and not logged; every other exception is shown and also written
				// to the XML error log.
				ErrorMessages.Show_MsgBoxStopHint(ex.Message, ex.MessageCaption);
			}
			catch (Exception ex)
			{
				ErrorMessages.Show_UnusualException(ex);
				XMLExecuter.WriteErrorLog(NorveBex.Core.ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
			}
		}

		/// <summary>
		/// Pops up a modal SelectProfile form and opens the specified profile
		/// </summary>
		private void openButton_Click(object sender, EventArgs e)
		{
			// Lets the user choose a profile in a modal dialog with empty filters, makes it
			// current, fills the name-path boxes from it, and unlocks the tabs and the panels.
			try
			{
				// Reset
				this.errorProvider.SetError(this.nameTextBox, string.Empty);
				this.errorProvider.SetError(this.profileTextBox, string.Empty);

				// The using block disposes the dialog whichever way it closes. Cancel or a null
				// selection changes nothing.
				using (SelectProfileForm form = new SelectProfileForm("", "", "") )
				{
					if (form.ShowDialog(this) == DialogResult.OK)
					{
						if (form.SelectedUserProfile != null)
						{
							// ProfileName is passed as the Password argument of SetLogin, so it
							// ends up in profileTextBox.
							UserProfileColl.Current = form.SelectedUserProfile;

							this.SetLogin(UserProfileColl.Current.Info.UserName,
								UserProfileColl.Current.Info.ProfileName,
								UserProfileColl.Current.Info.CompID);

							
							this.script.ActivateAppPartPanel(true);
							this.script.ResetAppPartPanel();
							this.MainForm.ActivateTabPages(UserProfileColl.GetInstance.Count > 0);
							
							
							// On the first open after start or after lockProgram, DetectDriveSpace
							// is only switched on. Once it is already on, later opens pass the new
							// current profile's WorkingDir instead.
							if(this.MainForm.DetectDriveSpace ==false)
							{
								this.MainForm.DetectDriveSpace = true;
							}
							else
							{
								this.MainForm.DriveSpace_WorkingDirectories = UserProfileColl.Current.WorkingDir;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				ErrorMessages.Show_UnusualException(ex);
				XMLExecuter.WriteErrorLog(NorveBex.Core.ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());

			}
		}

		/// <summary>
		/// Pops up a modal SelectProfile form and deletes it from the collection if OK is pressed
		/// </summary>
		private void deleteButton_Click(object sender, EventArgs e)
		{
			// Removes the profile chosen in the dialog. If the boxes no longer match any remaining
			// profile, it also locks the program.
			try
			{
				// Reset
				this.errorProvider.SetError(this.nameTextBox, string.Empty);
				this.errorProvider.SetError(this.profileTextBox, string.Empty);

				// With no profiles the dialog is not shown at all.
				if (UserProfileColl.GetInstance.Count > 0)
				{
					using (SelectProfileForm form = new SelectProfileForm("","","") )
					{
						if (form.ShowDialog(this) == DialogResult.OK)
						{
							if (form.SelectedUserProfile != null)
							{
								// Contains is called with the box contents and an empty mail after
								// the removal. A false result means the profile shown in the boxes
								// is gone, so lockProgram clears the session state.
								UserProfileColl.GetInstance.Remove(form.SelectedUserProfile);

								// Check if deleted profile is the one contained in the text boxes
								if (!UserProfileColl.GetInstance.Contains(this.nameTextBox.Text, this.profileTextBox.Text,string.Empty) )
								{
									this.lockProgram();
								}
							}

							DisplayPersonalData();
						}
					}
				}
			}
			catch (Exception ex)
			{
				ErrorMessages.Show_UnusualException(ex);
				XMLExecuter.WriteErrorLog(NorveBex.Core.ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
			}

        }


		/// <summary>
		/// Does nothing unless both name-path boxes have text. It builds a ProfileInfo with an
		/// empty mail and a new ID from CreateProfileID, adds it, saves the current profile, starts
		/// or updates drive-space detection, and unlocks the tabs and the panels.
		/// </summary>
		public void CreateProfile()
		{
			if (nameTextBox.Text != string.Empty && profileTextBox.Text != string.Empty)
			{
				this.MainForm.StatusBarText = LanguageResources.GetString("StatusBar.10");
				// The mail argument is empty, which matches the empty-mail Contains check in
				// createProfileButton_Click.
				profileInfo = new ProfileInfo(nameTextBox.Text, profileTextBox.Text,string.Empty,
                    UserProfileColl.GetInstance.CreateProfileID());
				UserProfileColl.GetInstance.Add(new UserProfile(profileInfo));
				this.MainForm.StatusBarText = LanguageResources.GetString("StatusBar.03");

				// Saves whichever profile is current after Add; the later calls also read
				// Current.WorkingDir.
				UserProfileColl.Current.Save();
				this.MainForm.StatusBarText = NorveBex.Core.Resources.LanguageResources.GetString("StatusBar.11");

				// Uses the same first-time branch as openButton_Click: the first call only sets
				// DetectDriveSpace, and later calls pass the working directory.
				if (this.MainForm.DetectDriveSpace == false)
				{
					this.MainForm.DetectDriveSpace = true;
				}
				else
				{
					this.MainForm.DriveSpace_WorkingDirectories = NorveBex.Data.UserData.UserProfileColl.Current.WorkingDir;
				}


				this.MainForm.RefreshDebugWindow();
				this.MainForm.StatusBarText = string.Empty;
				this.MainForm.ActivateTabPages(UserProfileColl.GetInstance.Count > 0);

				this.script.ActivateAppPartPanel(true);
				this.script.ResetAppPartPanel();


			}
		}

		/// <summary>
		/// Returns true unless an exception is caught. In that case the exception is shown and
		/// logged, and false is returned.
		/// </summary>
		public bool GetNesessaryData(bool ForceGetAll)
		{
			try
			{
				bool retVal = true;

				if (!retVal)
					ErrorMessages.Show_NesessaryDataError();
			}
			catch (Exception ex)
			{
				ErrorMessages.Show_UnusualException(ex);
				XMLExecuter.WriteErrorLog(NorveBex.Core.ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Ends the session in this order: lock the tabs, reset and then lock the script panel,
		/// hide and lock the video tab, clear the upload state and the debug window, and drop the
		/// main form's UserData. It also turns drive-space detection off so the next open starts it
		/// afresh, deletes UserData.cvo, and empties the name-path boxes.
		/// </summary>
		private void lockProgram()
		{
			// Locksetzen der Tabpages in MainForm
			this.MainForm.ActivateTabPages(false);

			// Locksetzen fangsystem script
			this.script.ResetAppPartPanel();
			// The panel is reset before it is locked, so it locks in its reset state.
			this.script.LockAppPartPanel();

			// Locksetzen fangsystem video
			this.video.ShowAppPart(false);
			this.video.LockVideoTab();

			// Löschen des Teilnehmers in Fangsystem upload
			this.MainForm.UploadControl.ClearState();

			// löschen des Teilnehmers in DebugWindow
			this.MainForm.RefreshDebugWindow();

			// Variablen löschen in video für Hauptform im Statusausgabe der Werbung abspielen
			this.video.ActivatePlayCounter = true;

			// The main form's UserData reference is dropped here.
			this.MainForm.UserData = null;

			// löschen des Platzverbrauches bei start
			this.MainForm.DetectDriveSpace = false;

			// Any failure while deleting UserData.cvo is swallowed, so the boxes below are still
			// cleared.
			try
			{
				if (File.Exists(Application.StartupPath + "\\UserData.cvo"))
				{
					// Setting the attributes to Normal removes ReadOnly first, because File.Delete
					// fails on a read-only file.
					File.SetAttributes(Application.StartupPath + "\\UserData.cvo", FileAttributes.Normal);
					File.Delete(Application.StartupPath + "\\UserData.cvo");
				}
			}
			catch{}

			// With empty boxes, a later Contains check on the name path cannot match the removed
			// profile.
			this.SetLogin(string.Empty,string.Empty,string.Empty);
		}

		#region Follow me

		#region nutzertab1

		#region event

		/// <summary>
		/// Checks the mail and password with the IsPasswordRightAccordingToMail service, creates a
		/// profile unless it already exists, and adds the new record to Users.txt. It then applies
		/// the login company ID and copies favicon.ico and robots.txt into the resume folder.
		/// </summary>
		private void cmdLoginNeu_Click(object sender, System.EventArgs e)
		{

			bool locked = false;

			// Both fields are required. When one is empty, only the message is shown here, and the
			// company-ID and copy steps at the end still run.
			if (txtUserPassword.Text.Length == 0 || txtUsereMail.Text.Length == 0)
			{
				System.Windows.Forms.MessageBox.Show(NorveBex.Core.Resources.LanguageResources.GetString("FelderAusfuellen"), "",
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			}
			else
			{

				string email = txtUsereMail.Text.ToLower();
				string pw = txtUserPassword.Text;
				string[] AdditionalData = new string[1];
				AdditionalData[0] = pw;

				// The mail is lower-cased before it is sent. Only the exact reply "false" rejects
				// the login; any other reply, including null, carries on.
				string Anfrage = (string)SOAPProvider.GetInstance.GetService(SOAPProvider.SOAPServices.IsPasswordRightAccordingToMail, email, AdditionalData, true);
				if (Anfrage == "false")
				{
					System.Windows.Forms.MessageBox.Show(NorveBex.Core.Resources.LanguageResources.GetString("PW_passt_nicht_zur_email"), "",
						System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
				}

				else
				{

					try
					{

						// Validate all
						TextBox_Validating(this.txtUserPassword, null);
						// Called directly with null event args. The errorProvider text it leaves
						// behind decides the branch below.
						TextBox_Validating(this.txtUsereMail, null);

						// All right, ready to add
                        if (this.errorProvider.GetError(this.txtUserPassword) == string.Empty
                        && this.errorProvider.GetError(this.txtUsereMail) == string.Empty)
                        {

                            // A duplicate is matched on txtUserNameProfil, the password and the
                            // lower-cased mail. A match sets locked, so no record is written and
                            // the boxes are cleared below.
                            if (UserProfileColl.GetInstance.Contains(this.txtUserNameProfil.Text, this.txtUserPassword.Text,this.txtUsereMail.Text.ToLower()) == true)
                            {
                                string[] ErrMsg = LanguageResources.GetString("ProfileView.02").Split('|');

								this.errorProvider.SetError(this.txtUserPassword, ErrMsg[0] + Environment.NewLine + ErrMsg[1]);
                                ErrorMessages.Show_MsgBoxInfoHint(ErrMsg[0] + Environment.NewLine + ErrMsg[1], ErrMsg[2]);

								locked = true;
                            }
                            else
                                CreateProfileNeu();

                            DisplayPersonalData();
                        }

					}
					catch (ProfilesMaximumException ex)
					{
						// These returns skip both the file update and the company-ID and copy
						// steps at the end of the method.
						ErrorMessages.Show_MsgBoxStopHint(ex.Message, ex.MessageCaption);
						return;
					}
					catch (Exception ex)
					{
						ErrorMessages.Show_UnusualException(ex);
						XMLExecuter.WriteErrorLog(NorveBex.Core.ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
						return;
					}

					// The delete and open buttons on the e-mail path are enabled even when the
					// profile was a duplicate.
					cmdLoeschen.Enabled = true;
					this.cmdOeffnenNeu.Enabled = true;

					if (locked == false)
					{

						byte Zahl = UserProfileColl.Current.Info.ID;
						string s_Zahl = Zahl.ToString();

						string Stringname = this.txtUserNameProfil.Text;
						string StringPW = this.txtUserPassword.Text;
						string StringMail = this.txtUsereMail.Text.ToLower();

						string finalString = s_Zahl + ";" + Stringname + ";" + StringPW + ";" + StringMail + "*";

						this.lstAusgabe.Items.Clear();

						// When Users.txt exists, its last line is Base64-decoded, the new record
						// is appended to the decoded text, and the whole text is encoded again and
						// written back as a single line.
						if (System.IO.File.Exists(Pfad))
						{
							System.IO.StreamReader datei = System.IO.File.OpenText(Pfad);

							i = 0;
							// Each line goes into text[i], and counter ends up equal to the number
							// of lines read.
							while (datei.Peek() != -1)
							{
							text[i] = datei.ReadLine();
							counter = i + 1;
							i++;
							}

							datei.Close();

							// Schreibe inhalt in Listbox
							i = 0;
							while(i < counter)
							{
							this.lstAusgabe.Items.Add(text[i]);
							i++;
							}

							// Inhalt der Listbox in Variable lstAusgabenItem
							i = 0;
							// Each pass overwrites zwischenablage, so only the last item is kept.
							while(i < this.lstAusgabe.Items.Count)
							{
								zwischenablage = this.lstAusgabe.Items[i].ToString();
								i++;
							}

							// In die Variable lstAusgabenItem steht verschlüsselter inhalt der Alten UserDaten
							Decodieren(zwischenablage);

							//User und schreibe in die listbox
							this.lstAusgabe.Items.Clear();
							this.lstAusgabe.Items.Add(decoded);
							this.lstAusgabe.Items.Add(finalString);

							counterItems = this.lstAusgabe.Items.Count;
							// Schreibe User in Variable für Encodieren
							gesamt = string.Empty;
							i = 0;
							while(i < counterItems)
							{
								gesamt += lstAusgabe.Items[i].ToString();
								i++;
							}

							// Encodieren stores its result in the encoded field, which is what
							// gets written.
							Encodieren(gesamt);

							// StreamWriter(path) overwrites the file, so Users.txt is replaced by
							// the new line each time.
							System.IO.StreamWriter Speicher = new System.IO.StreamWriter(Pfad);
							Speicher.WriteLine(encoded);
							Speicher.Close();
						}
						else
						{
							// A new file first receives the plain record. It is then overwritten
							// straight away with the encoded form of the list contents.
							System.IO.StreamWriter Speicher = new System.IO.StreamWriter(Pfad);
							Speicher.WriteLine(s_Zahl + ";" + Stringname + ";" + StringPW + ";" + StringMail + "*" + "\n");
							Speicher.Close();

							this.lstAusgabe.Items.Add(finalString);
							counterItems = this.lstAusgabe.Items.Count;
							i = 0;
							while(i < counterItems)
							{
								gesamt += lstAusgabe.Items[i].ToString();
								i++;
							}
							Encodieren(gesamt);

							System.IO.StreamWriter Speicher2 = new System.IO.StreamWriter(Pfad);
							Speicher2.WriteLine(encoded);
							Speicher2.Close();
						}
					}
					else
					{
						// A duplicate clears both e-mail path fields and resets locked.
						this.txtUsereMail.Text = string.Empty;
						this.txtUserPassword.Text = string.Empty;
						locked = false;
					}

				}
			}
			// Verbindung zur Webseite über r zfb Firmennummer
			CompanyIDEintrag();


			#region kopieren der favicon.ico und Abfrage für robots.txt

			// Runs after every path through the method that does not return early, whenever a
			// profile is current. It copies favicon.ico and robots.txt under the same conditions
			// as in createProfileButton_Click.
			if (NorveBex.Data.UserData.UserProfileColl.Current != null)
			{
				string filesPfad = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
					Path.DirectorySeparatorChar + "NorveBex" + Path.DirectorySeparatorChar +"files" + Path.DirectorySeparatorChar;
				string PfadUeberprueferFav = filesPfad + "favicon.ico";
				string PfadUeberprueferRob = filesPfad + "robots.txt";

				string resumePfad = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
					Path.DirectorySeparatorChar + "NorveBex"+ 
					Path.DirectorySeparatorChar + NorveBex.Data.UserData.UserProfileColl.Current.Info.ID.ToString()+ 
					Path.DirectorySeparatorChar + "resume" + Path.DirectorySeparatorChar;

				// Existing files are never overwritten, and a missing resume folder means nothing
				// is copied.
				if(File.Exists(PfadUeberprueferFav) == true && Directory.Exists(resumePfad) == true && !File.Exists(resumePfad + "favicon.ico"))
				{
					File.Copy(PfadUeberprueferFav, resumePfad + "favicon.ico");
				}

				if(File.Exists(PfadUeberprueferRob) == true && Directory.Exists(resumePfad) == true && !File.Exists(resumePfad + "robots.txt"))
				{
					File.Copy(PfadUeberprueferRob, resumePfad + "robots.txt");
				}
			}

			#endregion
		}

		#endregion event

		/// <summary>
		/// The e-mail path version of CreateProfile. It uses txtUserNameProfil, the password and
		/// the lower-cased mail, requires only the password and mail to be non-empty, and enables
		/// the delete and open buttons once any profile exists.
		/// </summary>
		public void CreateProfileNeu()
		{
			// The name box is not checked, so a profile can be created with an empty
			// txtUserNameProfil.
			if (txtUserPassword.Text != string.Empty && txtUsereMail.Text != string.Empty)
			{
				this.MainForm.StatusBarText = LanguageResources.GetString("StatusBar.10");
				profileInfo = new ProfileInfo(txtUserNameProfil.Text, txtUserPassword.Text,txtUsereMail.Text.ToLower(),
					UserProfileColl.GetInstance.CreateProfileID());
				UserProfileColl.GetInstance.Add(new UserProfile(profileInfo));
				this.MainForm.StatusBarText = LanguageResources.GetString("StatusBar.03");

				UserProfileColl.Current.Save();
				this.MainForm.StatusBarText = NorveBex.Core.Resources.LanguageResources.GetString("StatusBar.11");

				if (this.MainForm.DetectDriveSpace == false)
				{
					this.MainForm.DetectDriveSpace = true;
				}
				else
				{
					this.MainForm.DriveSpace_WorkingDirectories = NorveBex.Data.UserData.UserProfileColl.Current.WorkingDir;
				}

				this.MainForm.RefreshDebugWindow();
				this.MainForm.StatusBarText = string.Empty;
				this.MainForm.ActivateTabPages(UserProfileColl.GetInstance.Count > 0);

				this.script.ActivateAppPartPanel(true);
				this.script.ResetAppPartPanel();


				// The count is read after Add, so after the first successful create it is at least
				// 1.
				if (UserProfileColl.GetInstance.Count > 0)
				{
					cmdLoeschen.Enabled = true;
					this.cmdOeffnenNeu.Enabled = true;
				}
			}
		}




        /// <summary>
        /// Deletes the e-mail path profile that matches the three boxes. When none matches, it
        /// shows a message and locks the program. Once no profiles remain, it also deletes
        /// Users.txt.
        /// </summary>
        private void cmdLoeschen_Click(object sender, System.EventArgs e)
		{
			if (txtUserPassword.Text.Length == 0 || txtUsereMail.Text.Length == 0)
				System.Windows.Forms.MessageBox.Show(NorveBex.Core.Resources.LanguageResources.GetString("FelderAusfuellen"), "",
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			else
			{
				try
				{
					// Matching uses the name, the password and the lower-cased mail, the same key
					// used when the profile was created.
					if (!(UserProfileColl.GetInstance.Contains(this.txtUserNameProfil.Text, this.txtUserPassword.Text,txtUsereMail.Text.ToLower())))
					{
						System.Windows.Forms.MessageBox.Show(NorveBex.Core.Resources.LanguageResources.GetString("Profil_existiert_nicht"), "",
							System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
						this.lockProgram();
					}
					else
					{
						// The dialog is never shown. Its SelectedUserProfile is read right after
						// it is built from the three box values.
						using (SelectProfileForm form = new SelectProfileForm(this.txtUserNameProfil.Text, this.txtUserPassword.Text,txtUsereMail.Text.ToLower()) )
						{
								// When the property is null, nothing is removed and the boxes are
								// kept.
								if (form.SelectedUserProfile != null)
								{
									UserProfileColl.GetInstance.Remove(form.SelectedUserProfile);
									System.Windows.Forms.MessageBox.Show(NorveBex.Core.Resources.LanguageResources.GetString("Profil_erfolgreich_geloescht"), "",
										System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
									txtUserNameProfil.Text = string.Empty;
									txtUserPassword.Text = string.Empty;
									txtUsereMail.Text = string.Empty;

									// Variable deklaiert für Anzahl profile
									if (UserProfileColl.GetInstance.Count == 0)
									{
										// With no profiles left, the delete and open buttons on
										// the e-mail path are disabled.
										cmdLoeschen.Enabled = false;
										this.cmdOeffnenNeu.Enabled = false;
									}
								}

							DisplayPersonalData();
							
						}
					}
				}
				catch (Exception ex)
				{
					ErrorMessages.Show_UnusualException(ex);
					XMLExecuter.WriteErrorLog(NorveBex.Core.ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
				}
				// Variable deklaiert für Anzahl profile
				if (UserProfileColl.GetInstance.Count == 0)
				{
					// Runs even after a caught exception, whenever the collection is empty.
					// File.Delete does not throw when the file is already missing.
					System.IO.File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) 
                        + Path.DirectorySeparatorChar + "NorveBex" + Path.DirectorySeparatorChar + "Users.txt");
				}
			}

		}

		/// <summary>
		/// Makes the profile that matches the three e-mail path boxes current and unlocks the tabs
		/// and the panels, using the same drive-space branch as openButton_Click. CompanyIDEintrag
		/// then runs on every path.
		/// </summary>
		private void cmdOeffnenNeu_Click(object sender, System.EventArgs e)
		{

			if (txtUserPassword.Text.Length == 0 || txtUsereMail.Text.Length == 0)
				System.Windows.Forms.MessageBox.Show(NorveBex.Core.Resources.LanguageResources.GetString("FelderAusfuellen"), "",
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			else
			{
				// A profile must match on the name, the password and the lower-cased mail;
				// otherwise only the Profil_existiert_nicht message is shown.
				if (UserProfileColl.GetInstance.Contains(txtUserNameProfil.Text, txtUserPassword.Text,txtUsereMail.Text.ToLower()) == true)
				{

					try
					{
						// As in cmdLoeschen_Click, the form is only constructed and then read
						// through SelectedUserProfile, never shown.
						using (SelectProfileForm form = new SelectProfileForm(this.txtUserNameProfil.Text, this.txtUserPassword.Text, this.txtUsereMail.Text.ToLower()) )
						{
								if (form.SelectedUserProfile != null)
								{
									UserProfileColl.Current = form.SelectedUserProfile;

									this.script.ActivateAppPartPanel(true);
									this.script.ResetAppPartPanel();
									this.MainForm.ActivateTabPages(UserProfileColl.GetInstance.Count > 0);
									if (this.MainForm.DetectDriveSpace == false)
									{
										this.MainForm.DetectDriveSpace = true;
									}
									else
									{
										this.MainForm.DriveSpace_WorkingDirectories = NorveBex.Data.UserData.UserProfileColl.Current.WorkingDir;
									}
								}
						}
					}
					catch (Exception ex)
					{
						ErrorMessages.Show_UnusualException(ex);
						XMLExecuter.WriteErrorLog(NorveBex.Core.ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());

					}

				}
				else
					System.Windows.Forms.MessageBox.Show(NorveBex.Core.Resources.LanguageResources.GetString("Profil_existiert_nicht"), "",
						System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
			}
			// Verbindung zur Webseite über r zfb Firmennummer
			CompanyIDEintrag();

		}

		#region Password funktion

		/// <summary>
		/// Looks up the typed mail in Users.txt and sends the stored password to that address
		/// through the EMailSend service. When Users.txt does not exist, the method ends without a
		/// message.
		/// </summary>
		private void linkPW_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{

			decodedeMail = string.Empty;
			decodedPassword = string.Empty;
			decodedUserName = string.Empty;

			// The mail field is required; without it, the method returns before the file is
			// touched.
			if(txtUsereMail.Text.Length == 0)
			{
				System.Windows.Forms.MessageBox.Show(NorveBex.Core.Resources.LanguageResources.GetString("PW_eMail"), "",
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
				return;
			}

			var locked = false;

			// Lines are read into text and joined into line, because Decodieren needs the whole
			// Base64 string at once.
			if (System.IO.File.Exists(Pfad))
			{
				lstAusgabe.Items.Clear();

				string email = txtUsereMail.Text.ToLower();
				System.IO.StreamReader datei = System.IO.File.OpenText(Pfad);

				i = 0;
				while (datei.Peek() != -1)
				{
					text[i] = datei.ReadLine();
					counter = i + 1;
					i++;
				}

				datei.Close();

				line = string.Empty;
				i = 0;
				while(i < counter)
				{
					line += text[i];
					i++;
				}

				Decodieren(line);
				lstAusgabe.Items.Clear();

				char[] trennzeichen1 = new char[1];
				trennzeichen1[0] = '*';
				// Splitting the decoded text on '*' gives one item per record. The trailing '*'
				// produces a last empty item.
				foreach (string teilstring in decoded.Split(trennzeichen1))
				{
					this.lstAusgabe.Items.Add(teilstring);
				}


				i = 0;
				while(i < lstAusgabe.Items.Count)
				{
					char[] trennzeichen2 = new char[1];
					trennzeichen2[0] = ';';

					string Text;

					Text = lstAusgabe.Items[i].ToString();

					foreach (string teilstring in Text.Split(trennzeichen2))
					{
						lstEinzeln.Items.Add(teilstring);

						// eMail nach inhalt absuchen und gefundenen Inhalt merken
						for(int j = 0; j < lstEinzeln.Items.Count; j++)
						{
							// lstEinzeln is not cleared in this method, so the inner scan runs
							// over every field added so far. A match is taken from the two fields
							// just before it.
							string emailArray = lstEinzeln.Items[j].ToString();

							if(emailArray == email)
							{
								decodedUserName = lstEinzeln.Items[j - 2].ToString();
								decodedPassword = lstEinzeln.Items[j - 1].ToString();
								decodedeMail = lstEinzeln.Items[j].ToString();
								locked = true;
							}
						}
                    }
					i++;
				}

				// locked here only means that a matching mail was found. When none was found, the
				// message is shown and the decoded fields are cleared.
				if (!locked)
				{
					// Wird Angezeigt, falls kein Benutzer mit der eingegebenen Mail einer vorhandenen Mail entspricht
					System.Windows.Forms.MessageBox.Show(NorveBex.Core.Resources.LanguageResources.GetString("eMail_existiert_nicht"), "",
						System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					decodedUserName = string.Empty;
					decodedPassword = string.Empty;
					decodedeMail = string.Empty;
					return;
				}

				// Soap Abfrage für Password
				else
				{
					// The mail body is the PW_Text resource, then the decoded password, then
					// PW_Text_Gruss.
					string Subject = NorveBex.Core.Resources.LanguageResources.GetString("Passwortanfrage");
					string Text = NorveBex.Core.Resources.LanguageResources.GetString("PW_Text") + decodedPassword + NorveBex.Core.Resources.LanguageResources.GetString("PW_Text_Gruss");

					// This local text hides the text field inside this block, so the line buffer
					// is left untouched.
					string[] text = new string [2];
					text[0] = Subject;
					text[1] = Text;

					string Result = (string)SOAPProvider.GetInstance.GetService(SOAPProvider.SOAPServices.EMailSend, decodedeMail, text, true);

					// Only the reply "1" counts as sent; any other reply shows the send-error
					// message.
					if (Result == "1")
					{
						System.Windows.Forms.MessageBox.Show(NorveBex.Core.Resources.LanguageResources.GetString("Passwort_versendet") + txtUsereMail.Text, "",
							MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
					else
					{
						// Ausgabe falls Fehler bei versenden
						System.Windows.Forms.MessageBox.Show(NorveBex.Core.Resources.LanguageResources.GetString("Passwort_versenden_fehler"), "",
							MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
				}
			}
		}

		#region Verschlüsselung , eigentlich Base64 komprimierung

		// String und Base 64
		public string Encodieren(string str)
		{
			// Returns the UTF-8 bytes of str as Base64 and also stores the result in encoded,
			// which is the field cmdLoginNeu_Click writes. For example, "3;a" becomes bytes 33 3B
			// 61 and then "Mzth".
			byte[] encbuff = new byte[str.Length];
			encbuff = System.Text.Encoding.UTF8.GetBytes(str);
			encoded = Convert.ToBase64String(encbuff);

			return encoded;
		}

		/// <summary>
		/// Turns Base64 text back into a UTF-8 string and writes it to the decoded field; nothing
		/// is returned. For example, "Mzth" gives "3;a". Convert.FromBase64String throws
		/// FormatException for text that is not valid Base64.
		/// </summary>
		public void Decodieren(string data)
		{
			System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();
			System.Text.Decoder utf8Decode = enc.GetDecoder();

			// The character count is worked out first so the char array is sized exactly for
			// GetChars.
			byte[] todecode_byte = Convert.FromBase64String(data);
			int charCount = utf8Decode.GetCharCount(todecode_byte, 0, todecode_byte.Length);

			char[] decoded_char = new char[charCount];
			utf8Decode.GetChars(todecode_byte, 0, todecode_byte.Length, decoded_char, 0);
			decoded = new String(decoded_char);
		}

		#endregion
        
        /// <summary>
        /// Copies txtCompanyIDLogin into the current profile and saves it. An empty box leaves the
        /// stored CompID unchanged. validCompID is not checked here; an ID rejected with "01" has
        /// already been cleared from the box by txtCompanyIDLogin_LostFocus.
        /// </summary>
        public void CompanyIDEintrag()
        {

            
            // With no current profile, for example after an unsuccessful login, nothing is
            // written.
            if(UserProfileColl.Current != null && txtCompanyIDLogin.Text != string.Empty)
            {
                UserProfileColl.Current.Info.CompID = this.txtCompanyIDLogin.Text;
                UserProfileColl.Current.Save();
            }
        }

		#endregion Password funktion

		#endregion nutzertab1

		#endregion Follow me

		#endregion Methods

		}


	#endregion LoginControl
	}
