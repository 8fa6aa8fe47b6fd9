/*
 * Builds a tree of the current user profile's totals and application parts and shows it in a
 * top-most window. RefreshView starts a worker thread that runs FillRootNode to build the nodes
 * into fields, then uses Invoke to run AddNodeCollection on the UI thread, which swaps the nodes
 * into the TreeView. A refresh asked for while the worker still runs is held back: the timer
 * retries every 2000 ms until the worker has ended, then starts a new one. The worker writes the
 * node fields, and the UI thread reads them only inside that Invoke.
 */
using System;
using System.Windows.Forms;
using System.Threading;

using NorveBex.Core.Tools;
using NorveBex.Data;
using NorveBex.Data.UserData;

namespace NorveBex.Controls.Forms
{
    public class DebugForm : Form, IDebugWindow
    {
        #region private Member
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TreeView tvwDebugWindow;
        /// <summary>
        /// Enabled only by RefreshView when a refresh arrives while the worker is busy; timer_Tick
        /// turns it off again once the pending refresh has started.
        /// </summary>
        public System.Windows.Forms.Timer timer;
        private System.Windows.Forms.GroupBox gbxView;
        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem menuRefresh;
        private System.Windows.Forms.MenuItem menuExit;
        /// <summary>
        /// Holds the most recent worker; RefreshView and timer_Tick use its IsAlive state to decide
        /// whether a new refresh can start now or must wait.
        /// </summary>
        private Thread WorkertThread;
        /// <summary>
        /// The top-level nodes: index 0 holds the totals, index 1 holds the profile node with one
        /// child per application part. Null when there is no current profile.
        /// </summary>
        private TreeNode[] tnUserData;
        /// <summary>
        /// One node per application part, filled by index in FillRootNode and attached under
        /// tnUserData[1].
        /// </summary>
        private TreeNode[] TreeChilds;
        /// <summary>
        /// Scratch array that is allocated anew before each reuse, so every node built from it
        /// keeps its own children.
        /// </summary>
        private TreeNode[] TreeChildren;
        private CalcMediaPosition PosCalc;
        /// <summary>
        /// Write position into TreeChilds while FillRootNode walks the application parts.
        /// </summary>
        private byte ChildNodeCount;
        #endregion

        #region Konstruktor
        public DebugForm()
        {
            InitializeComponent();
            // Keeps the timer off until RefreshView finds the worker busy, so no tick fires before
            // a refresh is pending.
            timer.Enabled = false;
        }
        #endregion

        #region RefreshView()

        public void RefreshView()
        {
            // A busy worker is not interrupted; the timer is armed instead, and timer_Tick calls
            // back here once the worker has finished.
            if (WorkertThread != null && WorkertThread.IsAlive)
            {
                timer.Enabled = true;
                return;
            }
            WorkertThread = new Thread(new ThreadStart(RefreshTreeView));
            // The name is the form's full type name, e.g. NorveBex.Controls.Forms.DebugForm, which
            // identifies the thread in a debugger.
            WorkertThread.Name = GetType().FullName;
            WorkertThread.Start();
        }
        #endregion

        #region RefreshTreeView()

        /// <summary>
        /// Runs on the worker thread: all data is gathered first, and only the final swap is done
        /// on the UI thread.
        /// </summary>
        public void RefreshTreeView()
        {
            FillRootNode();
            try
            {
                // Invoke blocks until AddNodeCollection has run on the UI thread. The two
                // exceptions Invoke raises when the form is disposed or has no handle are
                // swallowed, so the worker just ends.
                this.Invoke(new dEndUpdateTreeView(AddNodeCollection));
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
            }
        }

        private delegate void dEndUpdateTreeView();

        /// <summary>
        /// Runs on the UI thread. BeginUpdate and EndUpdate wrap the clear and refill so the tree
        /// is redrawn once, not once per node.
        /// </summary>
        private void AddNodeCollection()
        {
            tvwDebugWindow.BeginUpdate();

            tvwDebugWindow.Nodes.Clear();
            if (tnUserData != null)
                tvwDebugWindow.Nodes.AddRange(tnUserData);

            tvwDebugWindow.EndUpdate();
            // Called after EndUpdate so the expanded state applies to the nodes that were just
            // added.
            tvwDebugWindow.ExpandAll();
        }
        #endregion

        #region FillRootNode()
        private void FillRootNode()
        {
            if(NorveBex.Data.UserData.UserProfileColl.Current != null)
            {
                #region TreeNode Media Information

                // Two slots, filled below: [0] with the totals and [1] with the profile and its
                // application parts.
                tnUserData = new TreeNode[2];
                TreeChildren = new TreeNode[4];

                // Zeitberechnung
                PosCalc = new CalcMediaPosition(NorveBex.Data.UserData.UserProfileColl.Current.CompleteFilePlayTime);

                // D2 pads each part to two digits, e.g. Minute 3 and Second 7 give "Länge: 03:07".
                TreeChildren[0] = new TreeNode(string.Format("Länge: {0:D2}:{1:D2}", PosCalc.Minute, PosCalc.Second));

                // The custom format "###,###,###,###" inserts the culture's group separator, e.g.
                // 1234567 becomes "1,234,567" in an English culture; with only '#' digits a value
                // of 0 prints as an empty string.
                TreeChildren[1] = new TreeNode(
                    "Größe der Bewerbung: " +
                    NorveBex.Data.UserData.UserProfileColl.Current.CompleteResumeBytes.ToString("###,###,###,###") +
                    " bytes (" +
                    Core.Tools.FileLengthFormatter.GetFileLengthFormat(NorveBex.Data.UserData.UserProfileColl.Current.CompleteResumeBytes) +
                    ")");

                TreeChildren[2] = new TreeNode(
                    "Größe der Flashvideos: " +
                    NorveBex.Data.UserData.UserProfileColl.Current.CompleteRenderedVideoBytes.ToString("###,###,###,###") +
                    " bytes (" +
                    Core.Tools.FileLengthFormatter.GetFileLengthFormat(NorveBex.Data.UserData.UserProfileColl.Current.CompleteRenderedVideoBytes) +
                    ")");

                TreeChildren[3] = new TreeNode(
                    "Hochgeladene Bytes (FlashVideos): " +
                    NorveBex.Data.UserData.UserProfileColl.Current.UploadedFileBytes.ToString("###,###,###,###") +
                    " bytes (" +
                    Core.Tools.FileLengthFormatter.GetFileLengthFormat(NorveBex.Data.UserData.UserProfileColl.Current.UploadedFileBytes) +
                    ")");

                // Image index 0 for both the normal and the selected state; the four totals become
                // its children.
                tnUserData[0] = new TreeNode("Gesamt Information", 0, 0, TreeChildren);
                #endregion

                #region TreeNode Application Information
                // Every application part of the current profile; its count sizes TreeChilds and
                // appears in the profile node's label.
                ApplicationPartColl collApp = NorveBex.Data.UserData.UserProfileColl.Current.AppCollection.Files;

                if (collApp.Count > 0)
                {
                    TreeChilds = new TreeNode[collApp.Count];
                    ChildNodeCount = 0;

                    foreach (ApplicationPart app in collApp)
                    {
                        TreeChilds[ChildNodeCount] = new TreeNode(app.Name);
                        #region Name, Tags und Attributes
                        TreeChilds[ChildNodeCount].Nodes.Add(new TreeNode("Notes: " + app.Notes));

                        TreeChildren = new TreeNode[3];
                        // Order is shown one-based, e.g. a stored Order of 0 displays as "Order:
                        // 1".
                        TreeChildren[0] = new TreeNode("Order: " + (app.Order + 1));
                        TreeChildren[1] = new TreeNode("Uploaded: " + app.Uploaded);
                        TreeChildren[2] = new TreeNode("Online: " + app.Online);

                        TreeChilds[ChildNodeCount].Nodes.Add(new TreeNode("ID: " + app.ID, 0, 0, TreeChildren));

                        // A new array is needed here; writing into the previous one would change
                        // the children of the ID node built above.
                        TreeChildren = new TreeNode[3];
                        TreeChildren[0] = new TreeNode("Decoded: " + app.Compressed);
                        TreeChildren[1] = new TreeNode("Length: " + app.Length);
                        TreeChildren[2] = new TreeNode("Bytes: " + app.Bytes);

                        TreeChilds[ChildNodeCount].Nodes.Add(new TreeNode("Video: ", 0, 0, TreeChildren));
                        #endregion

                        // Advanced after each part, so it ends equal to collApp.Count once the
                        // loop is done.
                        ChildNodeCount++;
                    }

                    TreeChildren = new TreeNode[3];
                    TreeChildren[0] = new TreeNode("IsUploaded: " + NorveBex.Data.UserData.UserProfileColl.Current.AppCollection.IsUpladed);
                    // Shows how many entries DeactivatedApps holds, not a flag.
                    TreeChildren[1] = new TreeNode("DeleteNextUpload: " + NorveBex.Data.UserData.UserProfileColl.Current.DeactivatedApps.Count);
                    TreeChildren[2] = new TreeNode("IsOnline: " + NorveBex.Data.UserData.UserProfileColl.Current.AppCollection.IsOnline);

                    // The label is the profile name plus the part count, e.g. "Default (3)"; the
                    // three status nodes come first, and the part nodes are appended after them.
                    tnUserData[1] = new TreeNode(
                        NorveBex.Data.UserData.UserProfileColl.Current.Info.ProfileName +
                        " (" + collApp.Count + ")",
                        0, 0, TreeChildren);

                    tnUserData[1].Nodes.AddRange(TreeChilds);
                }
                else
                    tnUserData[1] = new TreeNode(
                        NorveBex.Data.UserData.UserProfileColl.Current.Info.ProfileName +
                        " (" + collApp.Count + ")",
                        0, 0);
                #endregion
            }
            else
            {
                // Null tells AddNodeCollection to only clear the tree and skip attaching nodes.
                tnUserData = null;
            }
        }

        #endregion

        #region Generated Code

        #region Dispose()
        /// <summary>
        /// Disposes the container that owns the timer and main menu before the base form releases
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent()
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DebugForm));
            this.tvwDebugWindow = new System.Windows.Forms.TreeView();
            this.gbxView = new System.Windows.Forms.GroupBox();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
            this.menuRefresh = new System.Windows.Forms.MenuItem();
            this.menuExit = new System.Windows.Forms.MenuItem();
            this.gbxView.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvwDebugWindow
            // 
            resources.ApplyResources(this.tvwDebugWindow, "tvwDebugWindow");
            this.tvwDebugWindow.ItemHeight = 16;
            this.tvwDebugWindow.Name = "tvwDebugWindow";
            this.tvwDebugWindow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvwDebugWindow_MouseDown);
            // 
            // gbxView
            // 
            resources.ApplyResources(this.gbxView, "gbxView");
            this.gbxView.Controls.Add(this.tvwDebugWindow);
            this.gbxView.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.gbxView.Name = "gbxView";
            this.gbxView.TabStop = false;
            this.gbxView.Enter += new System.EventHandler(this.gbxView_Enter);
            // 
            // timer
            // 
            this.timer.Interval = 2000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuRefresh,
            this.menuExit});
            // 
            // menuRefresh
            // 
            this.menuRefresh.Index = 0;
            resources.ApplyResources(this.menuRefresh, "menuRefresh");
            this.menuRefresh.Click += new System.EventHandler(this.menuRefresh_Click);
            // 
            // menuExit
            // 
            this.menuExit.Index = 1;
            resources.ApplyResources(this.menuExit, "menuExit");
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // DebugForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.gbxView);
            this.Menu = this.mainMenu;
            this.Name = "DebugForm";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.DebugForm_Load);
            this.gbxView.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Events
        /// <summary>
        /// Fires every 2000 ms while a refresh is pending; it does nothing until the worker that
        /// blocked that refresh has ended.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (WorkertThread != null && WorkertThread.IsAlive == false)
            {
                RefreshView();
                // Turned off after RefreshView, because RefreshView can only re-enable it when a
                // worker is alive, and the worker it just started will finish later.
                timer.Enabled = false;
            }
        }

        private void menuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void menuRefresh_Click(object sender, EventArgs e)
        {
            RefreshView();
        }
        private void tvwDebugWindow_MouseDown(object sender, MouseEventArgs e)
        {

        }
        private void gbxView_Enter(object sender, EventArgs e)
        {

        }
        private void DebugForm_Load(object sender, EventArgs e)
        {

        }
        #endregion
        #endregion

        #region IDebugWindow Members

        /// <summary>
        /// Explicit interface members forward to the Form's own Show and Close, so callers that
        /// hold only an IDebugWindow can open and close the window.
        /// </summary>
        void IDebugWindow.Show()
        {
            base.Show();
        }

        void IDebugWindow.Close()
        {
            this.Close();
        }

        #endregion
    }
}
