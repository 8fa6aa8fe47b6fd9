/*
 * Shows a modal list of user profiles from the profile collection and reports which one the user
 * picked. Each list row stores its UserProfile in Tag. A selection change, or the OK button with
 * exactly one row selected, copies that Tag into selectedUserProfile, and OK also sets
 * DialogResult.OK; a double-click goes through the OK button's click. The constructor fills the
 * list in one of two ways. If the first line of a marker file under the roaming application data
 * folder equals a fixed constant, it lists and preselects only profiles matching all three
 * arguments; otherwise it lists every profile.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Cryptography;

using NorveBex.Core;
using NorveBex.Data;
using NorveBex.Data.UserData;

namespace NorveBex.Controls.Forms
{
    public class SelectProfileForm : Form
    {
        private System.ComponentModel.IContainer components;
        private NorveBex.Controls.Forms.Style.NorveBexImageButton okButton;
        private System.Windows.Forms.ColumnHeader nameColumnHeader;
        private System.Windows.Forms.ListView profilesListView;
        private System.Windows.Forms.Label captionLabel;
        private NorveBex.Controls.Forms.Style.NorveBexImageButton cancelButton;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader lastNameColumnHeader;
        /// <summary>
        /// Stays null until a row is matched, selected or confirmed; SelectedUserProfile returns it
        /// as is.
        /// </summary>
        private UserProfile selectedUserProfile;
        #region Konstruktoren

        #region InitializeComponent()

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectProfileForm));
            this.profilesListView = new System.Windows.Forms.ListView();
            this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.lastNameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.captionLabel = new System.Windows.Forms.Label();
            this.cancelButton = new NorveBex.Controls.Forms.Style.NorveBexImageButton();
            this.okButton = new NorveBex.Controls.Forms.Style.NorveBexImageButton();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // profilesListView
            // 
            resources.ApplyResources(this.profilesListView, "profilesListView");
            this.profilesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameColumnHeader,
            this.lastNameColumnHeader,
            this.columnHeader1});
            this.profilesListView.FullRowSelect = true;
            this.profilesListView.GridLines = true;
            this.profilesListView.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("profilesListView.Groups")))});
            this.profilesListView.MultiSelect = false;
            this.profilesListView.Name = "profilesListView";
            this.profilesListView.UseCompatibleStateImageBehavior = false;
            this.profilesListView.View = System.Windows.Forms.View.Details;
            this.profilesListView.DoubleClick += new System.EventHandler(this.profilesListView_DoubleClick);
            this.profilesListView.SelectedIndexChanged += new System.EventHandler(this.profilesListView_SelectedIndexChanged);
            // 
            // nameColumnHeader
            // 
            resources.ApplyResources(this.nameColumnHeader, "nameColumnHeader");
            // 
            // lastNameColumnHeader
            // 
            resources.ApplyResources(this.lastNameColumnHeader, "lastNameColumnHeader");
            // 
            // captionLabel
            // 
            resources.ApplyResources(this.captionLabel, "captionLabel");
            this.captionLabel.Name = "captionLabel";
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            ((solmerel.NET.Components.ImageButton.ImageButton)(this.cancelButton)).FocusBorderOffset = new System.Drawing.Size(0, 0);
            this.cancelButton.Name = "cancelButton";
            ((solmerel.NET.Components.ImageButton.ButtonBase)(this.cancelButton)).ToolTipUnique = null;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            ((solmerel.NET.Components.ImageButton.ImageButton)(this.okButton)).FocusBorderOffset = new System.Drawing.Size(0, 0);
            this.errorProvider.SetIconAlignment(this.okButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("okButton.IconAlignment"))));
            this.okButton.Name = "okButton";
            ((solmerel.NET.Components.ImageButton.ButtonBase)(this.okButton)).ToolTipUnique = null;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // SelectProfileForm
            // 
            this.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.captionLabel);
            this.Controls.Add(this.profilesListView);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectProfileForm";
            this.ShowInTaskbar = false;
            this.Resize += new System.EventHandler(this.SelectProfile_Resize);
            this.Load += new System.EventHandler(this.SelectProfileForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// The three arguments are used only in the filtered branch, where they are compared with
        /// the stored profile fields.
        /// </summary>
        public SelectProfileForm(string strUName, string strPW, string streMail)
        {
            InitializeComponent();

            string strCurUserName = strUName;
            string strCurPassword = strPW;
            string strCurUserEmail = streMail;
            ListViewItem lvi;

            string strCode = "SGFmdHVuZyBmciBJbmhhbHRlOkRpZSBJbmhhbHRlIHVuc2VyZXIgU2VpdGVuIHd1cmRlbiBtaXQgZ3J0ZXIgU29yZ2ZhbHQgZXJzdGVsbHQuIEZyIGRpZSBSaWNodGlna2VpdCwgVm9sbHN0bmRpZ2tlaXQgdW5kIEFrdHVhbGl0dCBkZXIgSW5oYWx0ZSBrbm5lbiB3aXIgamVkb2NoIGtlaW5lIEdld2hyIGJlcm5laG1lbi4gQWxzIERpZW5zdGVhbmJpZXRlciBzaW5kIHdpciBnZW0gIDYgQWJzLjEgTURTdFYgdW5kICA4IEFicy4xIFRERyBmciBlaWdlbmUgSW5oYWx0ZSBhdWYgZGllc2VuIFNlaXRlbiBuYWNoIGRlbiBhbGxnZW1laW5lbiBHZXNldHplbiB2ZXJhbnR3b3J0bGljaC4gRGllbnN0ZWFuYmlldGVyIHNpbmQgamVkb2NoIG5pY2h0IHZlcnBmbGljaHRldCwgZGllIHZvbiBpaG5lbiBiZXJtaXR0ZWx0ZW4gb2RlciBnZXNwZWljaGVydGVuIGZyZW1kZW4gSW5mb3JtYXRpb25lbiB6dSBiZXJ3YWNoZW4gb2RlciBuYWNoIFVtc3RuZGVuIHp1IGZvcnNjaGVuLCBkaWUgYXVmIGVpbmUgcmVjaHRzd2lkcmlnZSBUdGlna2VpdCBoaW53ZWlzZW4uIFZlcnBmbGljaHR1bmdlbiB6dXIgRW50ZmVybnVuZyBvZGVyIFNwZXJydW5nIGRlciBOdXR6dW5nIHZvbiBJbmZvcm1hdGlvbmVuIG5hY2ggZGVuIGFsbGdlbWVpbmVuIEdlc2V0emVuIGJsZWliZW4gaGllcnZvbiB1bmJlcmhydC4gRWluZSBkaWVzYmV6Z2xpY2hlIEhhZnR1bmcgaXN0IGplZG9jaCBlcnN0IGFiIGRlbSBaZWl0cHVua3QgZGVyIEtlbm50bmlzIGVpbmVyIGtvbmtyZXRlbiBSZWNodHN2ZXJsZXR6dW5nIG1nbGljaC4gQmVpIGJla2FubnQgd2VyZGVuIHZvbiBlbnRzcHJlY2hlbmRlbiBSZWNodHN2ZXJsZXR6dW5nZW4gd2VyZGVuIHdpciBkaWVzZSBJbmhhbHRlIHVtZ2VoZW5kIGVudGZlcm5lbi4gSGFmdHVuZyBmciBMaW5rczogVW5zZXIgQW5nZWJvdCBlbnRobHQgTGlua3MgenUgZXh0ZXJuZW4gV2Vic2VpdGVuIERyaXR0ZXIsIGF1ZiBkZXJlbiBJbmhhbHRlIHdpciBrZWluZW4gRWluZmx1c3MgaGFiZW4uIERlc2hhbGIga25uZW4gd2lyIGZyIGRpZXNlIGZyZW1kZW4gSW5oYWx0ZSBhdWNoIGtlaW5lIEdld2hyIGJlcm5laG1lbi4gRnIgZGllIEluaGFsdGUgZGVyIHZlcmxpbmt0ZW4gU2VpdGVuIGlzdCBzdGV0cyBkZXIgamV3ZWlsaWdlIEFuYmlldGVyIG9kZXIgQmV0cmVpYmVyIGRlciBTZWl0ZW4gdmVyYW50d29ydGxpY2guIERpZSB2ZXJsaW5rdGVuIFNlaXRlbiB3dXJkZW4genVtIFplaXRwdW5rdCBkZXIgVmVybGlua3VuZyBhdWYgbWdsaWNoZSBSZWNodHN2ZXJzdGUgYmVycHJmdC4gUmVjaHRzd2lkcmlnZSBJbmhhbHRlIHdhcmVuIHp1bSBaZWl0cHVua3QgZGVyIFZlcmxpbmt1bmcgbmljaHQgZXJrZW5uYmFyLiBFaW5lIHBlcm1hbmVudGUgaW5oYWx0bGljaGUgS29udHJvbGxlIGRlciB2ZXJsaW5rdGVuIFNlaXRlbiBpc3QgamVkb2NoIG9obmUga29ua3JldGUgQW5oYWx0c3B1bmt0ZSBlaW5lciBSZWNodHN2ZXJsZXR6dW5nIG5pY2h0IHp1bXV0YmFyLiBCZWkgYmVrYW5udCB3ZXJkZW4gdm9uIFJlY2h0c3ZlcmxldHp1bmdlbiB3ZXJkZW4gd2lyIGRlcmFydGlnZSBMaW5rcyB1bWdlaGVuZCBlbnRmZXJuZW4uIFVyaGViZXJyZWNodDogRGllIEJldHJlaWJlciBkZXIgU2VpdGVuIHNpbmQgYmVtaHQsIHN0ZXRzIGRpZSBVcmhlYmVycmVjaHRlIGFuZGVyZXIgenUgYmVhY2h0ZW4gYnp3LiBhdWYgc2VsYnN0IGVyc3RlbGx0ZSBzb3dpZSBsaXplbnpmcmVpZSBXZXJrZSB6dXJja3p1Z3JlaWZlbi4gRGllIGR1cmNoIGRpZSBTZWl0ZW5iZXRyZWliZXIgZXJzdGVsbHRlbiBJbmhhbHRlIHVuZCBXZXJrZSBhdWYgZGllc2VuIFNlaXRlbiB1bnRlcmxpZWdlbiBkZW0gZGV1dHNjaGVuIFVyaGViZXJyZWNodC4gQmVpdHJnZSBEcml0dGVyIHNpbmQgYWxzIHNvbGNoZSBnZWtlbm56ZWljaG5ldC4gRGllIFZlcnZpZWxmbHRpZ3VuZywgQmVhcmJlaXR1bmcsIFZlcmJyZWl0dW5nIHVuZCBqZWRlIEFydCBkZXIgVmVyd2VydHVuZyBhdWVyaGFsYiBkZXIgR3JlbnplbiBkZXMgVXJoZWJlcnJlY2h0ZXMgYmVkcmZlbiBkZXIgc2NocmlmdGxpY2hlbiBadXN0aW1tdW5nIGRlcyBqZXdlaWxpZ2VuIEF1dG9ycyBiencuIEVyc3RlbGxlcnMuIERvd25sb2FkcyB1bmQgS29waWVuIGRpZXNlciBTZWl0ZSBzaW5kIG51ciBmciBkZW4gcHJpdmF0ZW4sIG5pY2h0IGtvbW1lcnppZWxsZW4gR2VicmF1Y2ggZ2VzdGF0dGV0LiBEYXRlbnNjaHV0ejogU293ZWl0IGF1ZiB1bnNlcmVuIFNlaXRlbiBwZXJzb25lbmJlem9nZW5lIERhdGVuIChiZWlzcGllbHN3ZWlzZSBOYW1lLCBBbnNjaHJpZnQgb2RlciBlTWFpbC1BZHJlc3NlbikgZXJob2JlbiB3ZXJkZW4sIGVyZm9sZ3QgZGllcyBzb3dlaXQgbWdsaWNoIHN0ZXRzIGF1ZiBmcmVpd2lsbGlnZXIgQmFzaXMuIERpZSBOdXR6dW5nIGRlciBBbmdlYm90ZSB1bmQgRGllbnN0ZSBpc3QsIHNvd2VpdCBtZ2xpY2gsIHN0ZXRzIG9obmUgQW5nYWJlIHBlcnNvbmVuYmV6b2dlbmVyIERhdGVuIG1nbGljaC4gRGVyIE51dHp1bmcgdm9uIGltIFJhaG1lbiBkZXIgSW1wcmVzc3Vtc3BmbGljaHQgdmVyZmZlbnRsaWNodGVuIEtvbnRha3RkYXRlbiBkdXJjaCBEcml0dGUgenVyIGJlcnNlbmR1bmcgdm9uIG5pY2h0IGF1c2RyY2tsaWNoIGFuZ2Vmb3JkZXJ0ZXIgV2VyYnVuZyB1bmQgSW5mb3JtYXRpb25zbWF0ZXJpYWxpZW4gd2lyZCBoaWVybWl0IGF1c2RyY2tsaWNoIHdpZGVyc3Byb2NoZW4uIERpZSBCZXRyZWliZXIgZGVyIFNlaXRlbiBiZWhhbHRlbiBzaWNoIGF1c2RyY2tsaWNoIHJlY2h0bGljaGUgU2Nocml0dGUgaW0gRmFsbGUgZGVyIHVudmVybGFuZ3RlbiBadXNlbmR1bmcgdm9uIFdlcmJlaW5mb3JtYXRpb25lbiwgZXR3YSBkdXJjaCBTcGFtLU1haWxzLCB2b3Iu";

            // Marker file under the roaming ApplicationData folder, in a "NorveBex" subfolder.
            string strBenutzerprofileDelete1 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + System.IO.Path.DirectorySeparatorChar +
                                                       "NorveBex" + System.IO.Path.DirectorySeparatorChar + "vmvyc2lvbi0eHQ70yo"; //Name der Textdatei
            // Stays empty when the marker file does not exist; when it does, only its first line
            // is read and compared.
            string readTXT = "";
            if (System.IO.File.Exists(strBenutzerprofileDelete1))
            {
                System.IO.StreamReader srTXT = new System.IO.StreamReader(strBenutzerprofileDelete1);
                readTXT = srTXT.ReadLine();
            }

            // When this matches, only profiles equal on all three fields are listed; otherwise
            // every profile is listed with CompID in the third column instead of the e-mail
            // address.
            if (readTXT == strCode)
            {
                foreach (UserProfile selUser in NorveBex.Data.UserData.UserProfileColl.GetInstance)
                {
                    // The second argument is compared with ProfileName, and all three comparisons
                    // are exact and case-sensitive.
                    if (selUser.Info.UserName == strCurUserName && selUser.Info.ProfileName == strCurPassword && selUser.Info.eMailadd == strCurUserEmail)
                    {
                        //--Erstelle einen neuen ListViewItem und Mit Tag versehen
                        lvi = new ListViewItem(new string[] { selUser.Info.UserName, selUser.Info.ProfileName, selUser.Info.eMailadd });
                        lvi.Tag = selUser;
                        this.profilesListView.Items.Add(lvi);

                        // This always reads the first row's Tag, so with several matches the
                        // preselection stays on the first match added.
                        selectedUserProfile = (UserProfile)profilesListView.Items[0].Tag;
                    }
                    lvi = null;
                }
            }
            else
            {
                foreach (UserProfile userProfile in NorveBex.Data.UserData.UserProfileColl.GetInstance)
                {
                    //--Erstelle einen neue ListViewItem und Mit Tag versehen
                    lvi = new ListViewItem(new string[] { userProfile.Info.UserName, userProfile.Info.ProfileName, userProfile.Info.CompID });
                    lvi.Tag = userProfile;
                    this.profilesListView.Items.Add(lvi);
                }
            lvi = null;
            }
        }
        #endregion
        #region Properties

        /// <summary>
        /// The profile the dialog settled on; it can be null if nothing was matched or selected
        /// before the dialog closed.
        /// </summary>
        public UserProfile SelectedUserProfile
        {
            get
            {
                return selectedUserProfile;
            }
        }

        /// <summary>
        /// Requires a selected row: indexing an empty SelectedItems collection throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected UserProfile SelectedItem
        {
            get
            {
                return ((UserProfile)profilesListView.SelectedItems[0].Tag);
            }
        }
        #endregion

        #region Events

        private void profilesListView_SelectedIndexChanged(object sender, EventArgs e)
        {            
            // A deselection also raises this event with no selected rows; it is skipped, so
            // selectedUserProfile keeps the last picked profile.
            if (profilesListView.SelectedItems.Count > 0)
            {
                selectedUserProfile = (UserProfile) profilesListView.SelectedItems[0].Tag;
            }
        }

        private void SelectProfile_Resize(object sender, EventArgs e)
        {

        }

        /**********************************************************
        * OK-Button
        * Client-Form schliessen
        **********************************************************/

        private void okButton_Click(object sender, EventArgs e)
        {
            // MultiSelect is false, so this check passes whenever any row is selected; with no
            // selection the click does nothing.
            if (profilesListView.SelectedItems.Count == 1)
                OnOkButtonKlick();
        }

        #endregion

        #region Public

        /// <summary>
        /// Protected and virtual so a derived form can change what OK does; setting DialogResult
        /// closes a form shown with ShowDialog.
        /// </summary>
        protected virtual void OnOkButtonKlick()
        {
            // Selektieres Profil laden
            selectedUserProfile = (UserProfile)profilesListView.SelectedItems[0].Tag;
            DialogResult = DialogResult.OK;
        }

        private void profilesListView_DoubleClick(object sender, EventArgs e)
        {
            if (profilesListView.SelectedItems.Count > 0)
            {
                // Sends the double-click through the OK button instead of calling OnOkButtonKlick
                // directly.
                okButton.PerformClick();
            }
        }

        #endregion

        #region Dispose
        /// <summary>
        /// Disposes the container that owns the error provider before the base form releases its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private void SelectProfileForm_Load(object sender, EventArgs e)
        {

        }
    }
}
