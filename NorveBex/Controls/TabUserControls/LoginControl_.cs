/*
 * Builds the login tab's controls from localized resources, then adjusts them once in the Load
 * handler. Load reads the first line of a marker file under the user's ApplicationData\NorveBex
 * folder and compares it with a fixed string literal. On a match it hides the profile group and
 * the single company-ID box and lays out the login group by hand. Otherwise it hides the login
 * group and the corporate company-ID box. It then enables the open and delete buttons only if
 * Users.txt exists in the same folder.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using solmerel.NET.Components;

using NorveBex.Controls;
using NorveBex.Controls.Forms;
using NorveBex.Core;
using NorveBex.Controls.Forms.Style;


namespace NorveBex.Controls.TabUserControls	
{
	/// <summary>
	/// Chooses between the company login layout and the local profile layout once, when the control
	/// loads, based on a marker file under ApplicationData\NorveBex.
	/// </summary>
	public class LoginControl_ : System.Windows.Forms.UserControl
	{ 
		#region Variables
		private NorveBex.Controls.Forms.IMainForm MainForm = null;
		/// <summary>
		/// Write-only: callers can hand in the main form, but it cannot be read back through this
		/// control.
		/// </summary>
		public NorveBex.Controls.Forms.IMainForm SetMainForm { set { MainForm = value; }	}

		private IScript script = null;
		public IScript SetScriptTab { set { script = value; }	}

		private IVideoControl video = null;
		/// <summary>
		/// Marked not CLS-compliant, so other .NET languages are not guaranteed to accept the
		/// IVideoControl type in this public signature.
		/// </summary>
		[CLSCompliant(false)]
		public IVideoControl VideoTab { set { video = value; }	}

		#endregion Variables
		#region Designer

		/// <summary>
		/// Container that owns the error provider, which is created with it in InitializeComponent;
		/// Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		protected System.Windows.Forms.Label lblLogIn;
		protected System.Windows.Forms.Label lblPassword;

		protected System.Windows.Forms.RichTextBox richTextBox1;
		protected System.Windows.Forms.RichTextBox richTextBox2;
		protected System.Windows.Forms.Label captionLabel;
		protected solmerel.NET.Components.TextBoxExtended nameTextBox;

		protected solmerel.NET.Components.TextBoxExtended profileTextBox;
		protected System.Windows.Forms.ErrorProvider errorProvider;
		protected NorveBex.Controls.Forms.Style.NorveBexImageButton createProfileButton;
		protected NorveBex.Controls.Forms.Style.NorveBexImageButton deleteProfileButton;
		protected NorveBex.Controls.Forms.Style.NorveBexImageButton openProfileButton;
		protected System.Windows.Forms.GroupBox groupbLogin;
		protected System.Windows.Forms.Label lblUserNameProfil;
		/// <summary>
		/// Public, unlike most designer fields, so code outside this control can read or set these
		/// text boxes directly.
		/// </summary>
		public  System.Windows.Forms.TextBox txtUserNameProfil;
		protected System.Windows.Forms.Label lblUserPassword;
		public  System.Windows.Forms.TextBox txtUserPassword;
		public  System.Windows.Forms.TextBox txtUsereMail;
		protected System.Windows.Forms.Label lblUsereMail;
		protected NorveBex.Controls.Forms.Style.NorveBexImageButton cmdLoginNeu;
		protected NorveBex.Controls.Forms.Style.NorveBexImageButton cmdLoeschen;
		protected System.Windows.Forms.LinkLabel linkPW;
		protected NorveBex.Controls.Forms.Style.NorveBexImageButton cmdOeffnenNeu;
		/// <summary>
		/// Public list boxes that Load hides in the marker-file layout.
		/// </summary>
		public System.Windows.Forms.ListBox lstAusgabe;
		public System.Windows.Forms.ListBox lstEinzeln;
		public System.Windows.Forms.TextBox txtCompanyIDLogin;
		public System.Windows.Forms.Label lblCompanyIDLogin;
		public System.Windows.Forms.TextBox txtCompanyIDSingle;
		public System.Windows.Forms.Label lblCompanyIDSingle;
		private System.Windows.Forms.GroupBox grpBCompanyID;
		private System.Windows.Forms.GroupBox grpCompIDCoporate;
		protected System.Windows.Forms.GroupBox profileGroupBox;
		
		

		#endregion Designer
		#region Windows Form Designer generated code

		/// <summary>
		/// Sets sizes, positions and texts from the resource file while each container's layout is
		/// suspended, then resumes layout once all children are added. It must run before any
		/// control field is touched, which is why both constructors call it. Load runs later and
		/// overrides some resource values with hard-coded coordinates.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginControl_));
			this.captionLabel = new System.Windows.Forms.Label();
			this.profileGroupBox = new System.Windows.Forms.GroupBox();
			this.createProfileButton = new NorveBex.Controls.Forms.Style.NorveBexImageButton();
			this.nameTextBox = new solmerel.NET.Components.TextBoxExtended();
			this.lblLogIn = new System.Windows.Forms.Label();
			this.lblPassword = new System.Windows.Forms.Label();
			this.profileTextBox = new solmerel.NET.Components.TextBoxExtended();
			this.openProfileButton = new NorveBex.Controls.Forms.Style.NorveBexImageButton();
			this.deleteProfileButton = new NorveBex.Controls.Forms.Style.NorveBexImageButton();
			this.txtCompanyIDSingle = new System.Windows.Forms.TextBox();
			this.lblCompanyIDSingle = new System.Windows.Forms.Label();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.richTextBox2 = new System.Windows.Forms.RichTextBox();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.groupbLogin = new System.Windows.Forms.GroupBox();
			this.cmdOeffnenNeu = new NorveBex.Controls.Forms.Style.NorveBexImageButton();
			this.cmdLoeschen = new NorveBex.Controls.Forms.Style.NorveBexImageButton();
			this.cmdLoginNeu = new NorveBex.Controls.Forms.Style.NorveBexImageButton();
			this.txtUsereMail = new System.Windows.Forms.TextBox();
			this.linkPW = new System.Windows.Forms.LinkLabel();
			this.lblUsereMail = new System.Windows.Forms.Label();
			this.txtUserPassword = new System.Windows.Forms.TextBox();
			this.lblUserPassword = new System.Windows.Forms.Label();
			this.txtCompanyIDLogin = new System.Windows.Forms.TextBox();
			this.lblCompanyIDLogin = new System.Windows.Forms.Label();
			this.lblUserNameProfil = new System.Windows.Forms.Label();
			this.txtUserNameProfil = new System.Windows.Forms.TextBox();
			this.lstAusgabe = new System.Windows.Forms.ListBox();
			this.lstEinzeln = new System.Windows.Forms.ListBox();
			this.grpBCompanyID = new System.Windows.Forms.GroupBox();
			this.grpCompIDCoporate = new System.Windows.Forms.GroupBox();
			this.profileGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.groupbLogin.SuspendLayout();
			this.grpBCompanyID.SuspendLayout();
			this.grpCompIDCoporate.SuspendLayout();
			this.SuspendLayout();
			// captionLabel
			resources.ApplyResources(this.captionLabel, "captionLabel");
			this.captionLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.captionLabel.Name = "captionLabel";
			// profileGroupBox
			this.profileGroupBox.Controls.Add(this.createProfileButton);
			this.profileGroupBox.Controls.Add(this.nameTextBox);
			this.profileGroupBox.Controls.Add(this.lblLogIn);
			this.profileGroupBox.Controls.Add(this.lblPassword);
			this.profileGroupBox.Controls.Add(this.profileTextBox);
			this.profileGroupBox.Controls.Add(this.openProfileButton);
			this.profileGroupBox.Controls.Add(this.deleteProfileButton);
			resources.ApplyResources(this.profileGroupBox, "profileGroupBox");
			this.profileGroupBox.Name = "profileGroupBox";
			this.profileGroupBox.TabStop = false;
			// createProfileButton
			this.createProfileButton.FocusBorderOffset = new System.Drawing.Size(0, 0);
			resources.ApplyResources(this.createProfileButton, "createProfileButton");
			this.createProfileButton.Name = "createProfileButton";
			this.createProfileButton.ToolTipUnique = null;
			// nameTextBox
			resources.ApplyResources(this.nameTextBox, "nameTextBox");
			this.nameTextBox.Name = "nameTextBox";
			// lblLogIn
			resources.ApplyResources(this.lblLogIn, "lblLogIn");
			this.lblLogIn.Name = "lblLogIn";
			// lblPassword
			resources.ApplyResources(this.lblPassword, "lblPassword");
			this.lblPassword.Name = "lblPassword";
			// profileTextBox
			resources.ApplyResources(this.profileTextBox, "profileTextBox");
			this.profileTextBox.Name = "profileTextBox";
			// openProfileButton
			this.openProfileButton.FocusBorderOffset = new System.Drawing.Size(0, 0);
			resources.ApplyResources(this.openProfileButton, "openProfileButton");
			this.openProfileButton.Name = "openProfileButton";
			this.openProfileButton.ToolTipUnique = null;
			// deleteProfileButton
			this.deleteProfileButton.FocusBorderOffset = new System.Drawing.Size(0, 0);
			resources.ApplyResources(this.deleteProfileButton, "deleteProfileButton");
			this.deleteProfileButton.Name = "deleteProfileButton";
			this.deleteProfileButton.ToolTipUnique = null;
			// txtCompanyIDSingle
			resources.ApplyResources(this.txtCompanyIDSingle, "txtCompanyIDSingle");
			this.txtCompanyIDSingle.Name = "txtCompanyIDSingle";
			// lblCompanyIDSingle
			resources.ApplyResources(this.lblCompanyIDSingle, "lblCompanyIDSingle");
			this.lblCompanyIDSingle.Name = "lblCompanyIDSingle";
			// richTextBox1
			this.richTextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
			this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.richTextBox1.DetectUrls = false;
			resources.ApplyResources(this.richTextBox1, "richTextBox1");
			this.richTextBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(79)))), ((int)(((byte)(143)))));
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.ReadOnly = true;
			// richTextBox2
			this.richTextBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
			this.richTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.richTextBox2.DetectUrls = false;
			resources.ApplyResources(this.richTextBox2, "richTextBox2");
			this.richTextBox2.Name = "richTextBox2";
			this.richTextBox2.ReadOnly = true;
			this.richTextBox2.TextChanged += new System.EventHandler(this.richTextBox2_TextChanged);
			// errorProvider
			this.errorProvider.ContainerControl = this;
			resources.ApplyResources(this.errorProvider, "errorProvider");
			// groupbLogin
			this.groupbLogin.Controls.Add(this.cmdOeffnenNeu);
			this.groupbLogin.Controls.Add(this.cmdLoeschen);
			this.groupbLogin.Controls.Add(this.cmdLoginNeu);
			this.groupbLogin.Controls.Add(this.txtUsereMail);
			this.groupbLogin.Controls.Add(this.linkPW);
			this.groupbLogin.Controls.Add(this.lblUsereMail);
			this.groupbLogin.Controls.Add(this.txtUserPassword);
			this.groupbLogin.Controls.Add(this.lblUserPassword);
			resources.ApplyResources(this.groupbLogin, "groupbLogin");
			this.groupbLogin.Name = "groupbLogin";
			this.groupbLogin.TabStop = false;
			// cmdOeffnenNeu
			this.cmdOeffnenNeu.FocusBorderOffset = new System.Drawing.Size(0, 0);
			resources.ApplyResources(this.cmdOeffnenNeu, "cmdOeffnenNeu");
			this.cmdOeffnenNeu.Name = "cmdOeffnenNeu";
			this.cmdOeffnenNeu.ToolTipUnique = null;
			// cmdLoeschen
			this.cmdLoeschen.FocusBorderOffset = new System.Drawing.Size(0, 0);
			resources.ApplyResources(this.cmdLoeschen, "cmdLoeschen");
			this.cmdLoeschen.Name = "cmdLoeschen";
			this.cmdLoeschen.ToolTipUnique = null;
			// cmdLoginNeu
			this.cmdLoginNeu.FocusBorderOffset = new System.Drawing.Size(0, 0);
			resources.ApplyResources(this.cmdLoginNeu, "cmdLoginNeu");
			this.cmdLoginNeu.Name = "cmdLoginNeu";
			this.cmdLoginNeu.ToolTipUnique = null;
			// txtUsereMail
			resources.ApplyResources(this.txtUsereMail, "txtUsereMail");
			this.txtUsereMail.Name = "txtUsereMail";
			// linkPW
			resources.ApplyResources(this.linkPW, "linkPW");
			this.linkPW.Name = "linkPW";
			this.linkPW.TabStop = true;
			// lblUsereMail
			resources.ApplyResources(this.lblUsereMail, "lblUsereMail");
			this.lblUsereMail.Name = "lblUsereMail";
			// txtUserPassword
			resources.ApplyResources(this.txtUserPassword, "txtUserPassword");
			this.txtUserPassword.Name = "txtUserPassword";
			// lblUserPassword
			resources.ApplyResources(this.lblUserPassword, "lblUserPassword");
			this.lblUserPassword.Name = "lblUserPassword";
			// txtCompanyIDLogin
			resources.ApplyResources(this.txtCompanyIDLogin, "txtCompanyIDLogin");
			this.txtCompanyIDLogin.Name = "txtCompanyIDLogin";
			// lblCompanyIDLogin
			resources.ApplyResources(this.lblCompanyIDLogin, "lblCompanyIDLogin");
			this.lblCompanyIDLogin.Name = "lblCompanyIDLogin";
			// lblUserNameProfil
			resources.ApplyResources(this.lblUserNameProfil, "lblUserNameProfil");
			this.lblUserNameProfil.Name = "lblUserNameProfil";
			// txtUserNameProfil
			resources.ApplyResources(this.txtUserNameProfil, "txtUserNameProfil");
			this.txtUserNameProfil.Name = "txtUserNameProfil";
			// lstAusgabe
			this.lstAusgabe.FormattingEnabled = true;
			resources.ApplyResources(this.lstAusgabe, "lstAusgabe");
			this.lstAusgabe.Name = "lstAusgabe";
			// lstEinzeln
			this.lstEinzeln.FormattingEnabled = true;
			resources.ApplyResources(this.lstEinzeln, "lstEinzeln");
			this.lstEinzeln.Name = "lstEinzeln";
			// grpBCompanyID
			this.grpBCompanyID.Controls.Add(this.lblCompanyIDSingle);
			this.grpBCompanyID.Controls.Add(this.txtCompanyIDSingle);
			resources.ApplyResources(this.grpBCompanyID, "grpBCompanyID");
			this.grpBCompanyID.Name = "grpBCompanyID";
			this.grpBCompanyID.TabStop = false;
			// grpCompIDCoporate
			this.grpCompIDCoporate.Controls.Add(this.lblCompanyIDLogin);
			this.grpCompIDCoporate.Controls.Add(this.txtCompanyIDLogin);
			resources.ApplyResources(this.grpCompIDCoporate, "grpCompIDCoporate");
			this.grpCompIDCoporate.Name = "grpCompIDCoporate";
			this.grpCompIDCoporate.TabStop = false;
			// LoginControl_
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
			this.Controls.Add(this.grpCompIDCoporate);
			this.Controls.Add(this.grpBCompanyID);
			this.Controls.Add(this.lstEinzeln);
			this.Controls.Add(this.lstAusgabe);
			this.Controls.Add(this.groupbLogin);
			this.Controls.Add(this.richTextBox2);
			this.Controls.Add(this.profileGroupBox);
			this.Controls.Add(this.richTextBox1);
			this.Controls.Add(this.captionLabel);
			this.Controls.Add(this.lblUserNameProfil);
			this.Controls.Add(this.txtUserNameProfil);
			resources.ApplyResources(this, "$this");
			this.Name = "LoginControl_";
			this.Load += new System.EventHandler(this.LoginControl__Load);
			this.profileGroupBox.ResumeLayout(false);
			this.profileGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.groupbLogin.ResumeLayout(false);
			this.groupbLogin.PerformLayout();
			this.grpBCompanyID.ResumeLayout(false);
			this.grpBCompanyID.PerformLayout();
			this.grpCompIDCoporate.ResumeLayout(false);
			this.grpCompIDCoporate.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion Windows Form Designer generated code

		#region Construction and Destruction
		public LoginControl_()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Adds this control to the caller's container, so disposing that container also disposes
		/// the control.
		/// </summary>
		public LoginControl_(System.ComponentModel.IContainer container)
		{
			components = container;
			container.Add(this);
			InitializeComponent();
		}

		/// <summary>
		/// Managed components are released only when disposing is true; on the finalizer path only
		/// the base class cleans up.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion Construction and Destruction

		#region "Helperfunctions"
		/// <summary>
		/// Runs once, when the control first loads, so the layout is fixed for the control's
		/// lifetime even if the marker file or Users.txt changes afterwards.
		/// </summary>
		private void LoginControl__Load(object sender, System.EventArgs e)
		{			
			// Login-operator
			string stammOP = "SGFmdHVuZyBmciBJbmhhbHRlOkRpZSBJbmhhbHRlIHVuc2VyZXIgU2VpdGVuIHd1cmRlbiBtaXQgZ3J0ZXIgU29yZ2ZhbHQgZXJzdGVsbHQuIEZyIGRpZSBSaWNodGlna2VpdCwgVm9sbHN0bmRpZ2tlaXQgdW5kIEFrdHVhbGl0dCBkZXIgSW5oYWx0ZSBrbm5lbiB3aXIgamVkb2NoIGtlaW5lIEdld2hyIGJlcm5laG1lbi4gQWxzIERpZW5zdGVhbmJpZXRlciBzaW5kIHdpciBnZW0gIDYgQWJzLjEgTURTdFYgdW5kICA4IEFicy4xIFRERyBmciBlaWdlbmUgSW5oYWx0ZSBhdWYgZGllc2VuIFNlaXRlbiBuYWNoIGRlbiBhbGxnZW1laW5lbiBHZXNldHplbiB2ZXJhbnR3b3J0bGljaC4gRGllbnN0ZWFuYmlldGVyIHNpbmQgamVkb2NoIG5pY2h0IHZlcnBmbGljaHRldCwgZGllIHZvbiBpaG5lbiBiZXJtaXR0ZWx0ZW4gb2RlciBnZXNwZWljaGVydGVuIGZyZW1kZW4gSW5mb3JtYXRpb25lbiB6dSBiZXJ3YWNoZW4gb2RlciBuYWNoIFVtc3RuZGVuIHp1IGZvcnNjaGVuLCBkaWUgYXVmIGVpbmUgcmVjaHRzd2lkcmlnZSBUdGlna2VpdCBoaW53ZWlzZW4uIFZlcnBmbGljaHR1bmdlbiB6dXIgRW50ZmVybnVuZyBvZGVyIFNwZXJydW5nIGRlciBOdXR6dW5nIHZvbiBJbmZvcm1hdGlvbmVuIG5hY2ggZGVuIGFsbGdlbWVpbmVuIEdlc2V0emVuIGJsZWliZW4gaGllcnZvbiB1bmJlcmhydC4gRWluZSBkaWVzYmV6Z2xpY2hlIEhhZnR1bmcgaXN0IGplZG9jaCBlcnN0IGFiIGRlbSBaZWl0cHVua3QgZGVyIEtlbm50bmlzIGVpbmVyIGtvbmtyZXRlbiBSZWNodHN2ZXJsZXR6dW5nIG1nbGljaC4gQmVpIGJla2FubnQgd2VyZGVuIHZvbiBlbnRzcHJlY2hlbmRlbiBSZWNodHN2ZXJsZXR6dW5nZW4gd2VyZGVuIHdpciBkaWVzZSBJbmhhbHRlIHVtZ2VoZW5kIGVudGZlcm5lbi4gSGFmdHVuZyBmciBMaW5rczogVW5zZXIgQW5nZWJvdCBlbnRobHQgTGlua3MgenUgZXh0ZXJuZW4gV2Vic2VpdGVuIERyaXR0ZXIsIGF1ZiBkZXJlbiBJbmhhbHRlIHdpciBrZWluZW4gRWluZmx1c3MgaGFiZW4uIERlc2hhbGIga25uZW4gd2lyIGZyIGRpZXNlIGZyZW1kZW4gSW5oYWx0ZSBhdWNoIGtlaW5lIEdld2hyIGJlcm5laG1lbi4gRnIgZGllIEluaGFsdGUgZGVyIHZlcmxpbmt0ZW4gU2VpdGVuIGlzdCBzdGV0cyBkZXIgamV3ZWlsaWdlIEFuYmlldGVyIG9kZXIgQmV0cmVpYmVyIGRlciBTZWl0ZW4gdmVyYW50d29ydGxpY2guIERpZSB2ZXJsaW5rdGVuIFNlaXRlbiB3dXJkZW4genVtIFplaXRwdW5rdCBkZXIgVmVybGlua3VuZyBhdWYgbWdsaWNoZSBSZWNodHN2ZXJzdGUgYmVycHJmdC4gUmVjaHRzd2lkcmlnZSBJbmhhbHRlIHdhcmVuIHp1bSBaZWl0cHVua3QgZGVyIFZlcmxpbmt1bmcgbmljaHQgZXJrZW5uYmFyLiBFaW5lIHBlcm1hbmVudGUgaW5oYWx0bGljaGUgS29udHJvbGxlIGRlciB2ZXJsaW5rdGVuIFNlaXRlbiBpc3QgamVkb2NoIG9obmUga29ua3JldGUgQW5oYWx0c3B1bmt0ZSBlaW5lciBSZWNodHN2ZXJsZXR6dW5nIG5pY2h0IHp1bXV0YmFyLiBCZWkgYmVrYW5udCB3ZXJkZW4gdm9uIFJlY2h0c3ZlcmxldHp1bmdlbiB3ZXJkZW4gd2lyIGRlcmFydGlnZSBMaW5rcyB1bWdlaGVuZCBlbnRmZXJuZW4uIFVyaGViZXJyZWNodDogRGllIEJldHJlaWJlciBkZXIgU2VpdGVuIHNpbmQgYmVtaHQsIHN0ZXRzIGRpZSBVcmhlYmVycmVjaHRlIGFuZGVyZXIgenUgYmVhY2h0ZW4gYnp3LiBhdWYgc2VsYnN0IGVyc3RlbGx0ZSBzb3dpZSBsaXplbnpmcmVpZSBXZXJrZSB6dXJja3p1Z3JlaWZlbi4gRGllIGR1cmNoIGRpZSBTZWl0ZW5iZXRyZWliZXIgZXJzdGVsbHRlbiBJbmhhbHRlIHVuZCBXZXJrZSBhdWYgZGllc2VuIFNlaXRlbiB1bnRlcmxpZWdlbiBkZW0gZGV1dHNjaGVuIFVyaGViZXJyZWNodC4gQmVpdHJnZSBEcml0dGVyIHNpbmQgYWxzIHNvbGNoZSBnZWtlbm56ZWljaG5ldC4gRGllIFZlcnZpZWxmbHRpZ3VuZywgQmVhcmJlaXR1bmcsIFZlcmJyZWl0dW5nIHVuZCBqZWRlIEFydCBkZXIgVmVyd2VydHVuZyBhdWVyaGFsYiBkZXIgR3JlbnplbiBkZXMgVXJoZWJlcnJlY2h0ZXMgYmVkcmZlbiBkZXIgc2NocmlmdGxpY2hlbiBadXN0aW1tdW5nIGRlcyBqZXdlaWxpZ2VuIEF1dG9ycyBiencuIEVyc3RlbGxlcnMuIERvd25sb2FkcyB1bmQgS29waWVuIGRpZXNlciBTZWl0ZSBzaW5kIG51ciBmciBkZW4gcHJpdmF0ZW4sIG5pY2h0IGtvbW1lcnppZWxsZW4gR2VicmF1Y2ggZ2VzdGF0dGV0LiBEYXRlbnNjaHV0ejogU293ZWl0IGF1ZiB1bnNlcmVuIFNlaXRlbiBwZXJzb25lbmJlem9nZW5lIERhdGVuIChiZWlzcGllbHN3ZWlzZSBOYW1lLCBBbnNjaHJpZnQgb2RlciBlTWFpbC1BZHJlc3NlbikgZXJob2JlbiB3ZXJkZW4sIGVyZm9sZ3QgZGllcyBzb3dlaXQgbWdsaWNoIHN0ZXRzIGF1ZiBmcmVpd2lsbGlnZXIgQmFzaXMuIERpZSBOdXR6dW5nIGRlciBBbmdlYm90ZSB1bmQgRGllbnN0ZSBpc3QsIHNvd2VpdCBtZ2xpY2gsIHN0ZXRzIG9obmUgQW5nYWJlIHBlcnNvbmVuYmV6b2dlbmVyIERhdGVuIG1nbGljaC4gRGVyIE51dHp1bmcgdm9uIGltIFJhaG1lbiBkZXIgSW1wcmVzc3Vtc3BmbGljaHQgdmVyZmZlbnRsaWNodGVuIEtvbnRha3RkYXRlbiBkdXJjaCBEcml0dGUgenVyIGJlcnNlbmR1bmcgdm9uIG5pY2h0IGF1c2RyY2tsaWNoIGFuZ2Vmb3JkZXJ0ZXIgV2VyYnVuZyB1bmQgSW5mb3JtYXRpb25zbWF0ZXJpYWxpZW4gd2lyZCBoaWVybWl0IGF1c2RyY2tsaWNoIHdpZGVyc3Byb2NoZW4uIERpZSBCZXRyZWliZXIgZGVyIFNlaXRlbiBiZWhhbHRlbiBzaWNoIGF1c2RyY2tsaWNoIHJlY2h0bGljaGUgU2Nocml0dGUgaW0gRmFsbGUgZGVyIHVudmVybGFuZ3RlbiBadXNlbmR1bmcgdm9uIFdlcmJlaW5mb3JtYXRpb25lbiwgZXR3YSBkdXJjaCBTcGFtLU1haWxzLCB2b3Iu";
				// Stays empty when the marker file is missing, so the comparison below fails and
				// the profile layout is kept.
				string STAMMMA  = "";

				string strResPath;
				string UserPath;

				// Folder is the per-user roaming ApplicationData path plus a NorveBex subfolder;
				// the file name is used as given.
				strResPath = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar 
					+ @"NorveBex"+ Path.DirectorySeparatorChar + "vmvyc2lvbi0eHQ70yo";
			if(File.Exists(strResPath))
			{
					// Only the first line is read; any further lines in the file have no effect.
					// The using block closes the file before the comparison.
					using (StreamReader strTestRead = new StreamReader(strResPath))
					{
						STAMMMA = strTestRead.ReadLine();
					}
			}

			// Exact, case-sensitive string equality. A line that differs by a trailing space does
			// not match, and an empty file also fails because ReadLine then returns null.
			if(STAMMMA == stammOP)
			{
				// Marker layout: only the login group and the corporate company-ID group stay
				// visible.
				this.profileGroupBox.Visible = false;
				this.grpBCompanyID.Visible = false;

				// These pixel values replace the resource layout; the group spans Top 15 to 235,
				// which the company-ID group below relies on.
				this.groupbLogin.Left = 24;
				this.groupbLogin.Top = 15;
				this.groupbLogin.Width = 184;
				this.groupbLogin.Height = 220;

				// Fixed English text that overrides any localized label from the resources.
				this.lblUsereMail.Text = "Email";

				// The user-name field is hidden and cleared, so this layout uses only email and
				// password.
				this.lblUserNameProfil.Left = 20;
				this.lblUserNameProfil.Top = 16;
				this.lblUserNameProfil.Visible = false;
				this.txtUserNameProfil.Left = 20;
				this.txtUserNameProfil.Top = 23;
				this.txtUserNameProfil.Text = "";
				this.txtUserNameProfil.Visible = false;

				this.lblUserPassword.Left = 20;
				this.lblUserPassword.Top = 56;
				this.txtUserPassword.Left = 20;
				this.txtUserPassword.Top = 72;
				// Tab order inside the login group runs email (1), password (2), the three buttons
				// (3 to 5) and then the link (6).
				this.txtUserPassword.TabIndex = 2;
										
				this.lblUsereMail.Left = 20;
				this.lblUsereMail.Top = 16;
				this.txtUsereMail.Left = 20;
				this.txtUsereMail.Top = 32;
				this.txtUsereMail.TabIndex = 1;
				
				// Buttons are stacked 32 px apart at Top 98, 130 and 162, below the password box
				// at 72.
				this.cmdLoginNeu.Left = 44;
				this.cmdLoginNeu.Top = 98;
				this.cmdLoginNeu.TabIndex = 3;
				this.cmdOeffnenNeu.Left = 44;
				this.cmdOeffnenNeu.Top = 130;
				this.cmdOeffnenNeu.TabIndex = 4;
				this.cmdLoeschen.Left = 44;
				this.cmdLoeschen.Top = 162;
				this.cmdLoeschen.TabIndex = 5;
								
				this.linkPW.Left = 30;
				this.linkPW.Top = 197;
				this.linkPW.TextAlign = ContentAlignment.MiddleCenter;
				this.linkPW.TabIndex = 6;
				
				// Both list boxes are hidden in this layout only; the else branch leaves them as
				// the resources set them.
				this.lstAusgabe.Visible = false;
				this.lstEinzeln.Visible = false;

				// Placed just under the login group: 15 + 220 = 235, plus a 4 px gap gives 239.
				this.grpCompIDCoporate.Left = 24;
				this.grpCompIDCoporate.Top = 239;
				this.lblCompanyIDLogin.Left = 18;
				this.lblCompanyIDLogin.Top = 17;
				this.txtCompanyIDLogin.Left = 21;
				this.txtCompanyIDLogin.Top = 68;
			}
			else
			{
				// Profile layout: the profile group and grpBCompanyID keep the visibility set by
				// the resources.
				this.groupbLogin.Visible = false;
				this.grpCompIDCoporate.Visible = false;
			}
				
			// Profils-operator
			
			UserPath = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar 
				+ @"NorveBex"+ Path.DirectorySeparatorChar + "Users.txt";
				
			// The open and delete buttons depend only on the file's existence, not on its
			// contents; an empty Users.txt still enables them. Both buttons are in the login
			// group, which is hidden when there is no marker match.
			if(File.Exists(UserPath))
			{
				this.cmdOeffnenNeu.Enabled = true;
				this.cmdLoeschen.Enabled = true;
			}
			else
			{
				this.cmdOeffnenNeu.Enabled = false;
				this.cmdLoeschen.Enabled = false;
			}
				
		}


		#endregion "Helperfunctions"

		#region "Events"

		/// <summary>
		/// Subscribed to richTextBox2.TextChanged in InitializeComponent. Deleting this method also
		/// requires removing that subscription, or the file will not compile.
		/// </summary>
		private void richTextBox2_TextChanged(object sender, System.EventArgs e)
		{
		}

		#endregion "Events"

	}
}
