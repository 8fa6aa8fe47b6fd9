using System.ComponentModel;
using System;
using System.Windows.Forms;
using NorveBex.Controls.Forms.Style;

namespace NorveBex.Controls.Forms
{
	public class TemplatePreviewForm : Form
	{
		#region VARIABLES

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private AxSHDocVw.AxWebBrowser axWebBrowser1;
		
		#endregion

		#region INITIALIZATION

		static volatile TemplatePreviewForm templatePreviewForm;
		static object syncRoot = new Object ();

		public static TemplatePreviewForm GetInstance {
			get {
				if (!InstanceExists) {
					lock (syncRoot) {
						templatePreviewForm = new TemplatePreviewForm ();
					}
				}
				return templatePreviewForm;
			}
		}

		public static bool InstanceExists {
			get {
				return templatePreviewForm != null && !templatePreviewForm.IsDisposed;
			}
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent ()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof (TemplatePreviewForm));
			this.axWebBrowser1 = new AxSHDocVw.AxWebBrowser ();
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).BeginInit ();
			this.SuspendLayout ();
			// 
			// axWebBrowser1
			// 
			resources.ApplyResources (this.axWebBrowser1, "axWebBrowser1");
			//
			// TemplatePreviewForm
			//
			resources.ApplyResources (this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb (238, 238, 238);
			this.Controls.Add (this.axWebBrowser1);
			this.KeyPreview = true;
			this.Name = "TemplatePreviewForm";
			this.Closed += TemplatePreview_Closed;
			this.Layout += TemplatePreview_Layout;
			this.Closing += new System.ComponentModel.CancelEventHandler (this.TemplatePreview_Closing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler (this.TemplatePreview_KeyDown);
			
			this.Load += new System.EventHandler (this.TemplatePreviewForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).EndInit ();
			this.ResumeLayout (false);

		}
		#endregion

		#region PROPERTIES

		private string templatePath;
		public string TemplatePath {
			get { return templatePath; }
			set {
				templatePath = value;
				axWebBrowser1.Navigate (value);
			}
		}

		#endregion

		#region CONSTRUCTOR

		public TemplatePreviewForm (IContainer container)
		{
			container.Add (this);
			InitializeComponent ();
			init ();
		}

		public TemplatePreviewForm ()
		{
			InitializeComponent ();
			init ();
		}

		private void init ()
		{
			if (!DesignMode && NorveBex.Data.UserData.UserProfileColl.Current != null) {
				this.RestoreWindowState ();
			}
		}

		#endregion

		private void SaveWindowState ()
		{
			if (WindowState != FormWindowState.Maximized) {
				Core.AppConfig.PreviewWindow.AppConfigSection.SetValue ("width", this.Size.Width.ToString ());
				Core.AppConfig.PreviewWindow.AppConfigSection.SetValue ("height", this.Size.Height.ToString ());
			}
			if (WindowState != FormWindowState.Minimized) {
				Core.AppConfig.PreviewWindow.AppConfigSection.SetValue ("window_state", WindowState.ToString ());
			}
		}

		private void RestoreWindowState ()
		{
			Size = new System.Drawing.Size (int.Parse (Core.AppConfig.PreviewWindow.AppConfigSection.GetValue ("width", Size.Width.ToString ())),
				int.Parse (Core.AppConfig.PreviewWindow.AppConfigSection.GetValue ("height", Size.Height.ToString ())));
			WindowState = (FormWindowState)Enum.Parse (typeof (FormWindowState), Core.AppConfig.PreviewWindow.AppConfigSection.GetValue ("window_state", FormWindowState.Normal.ToString ()));
		}

		/// <summary>
		/// Metoda odpowiedzialna za wyĹ›wietlenie okienka preview
		/// </summary>
		public new void Show ()
		{
			this.BringToFront ();
			base.Show ();
		}

		private void TemplatePreview_Layout (object sender, LayoutEventArgs e)
		{

		}

		private void TemplatePreview_Closing (object sender, System.ComponentModel.CancelEventArgs e)
		{
			Hide ();
			axWebBrowser1.Navigate ("about:blank");
			e.Cancel = true;
		}

		private void TemplatePreview_KeyDown (object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape) {
				this.Close ();
			}
		}

		/// <summary>
		/// Powrót do okna gĹ‚Ăłwnego po zamkniÄ™ciu Preview
		/// </summary>
		private void TemplatePreview_Closed (object sender, EventArgs e)
		{
			if (MainForm.InstanceExists) {
				MainForm.GetInstance.BringToFront ();
				MainForm.GetInstance.Activate ();
			}
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose ();
				}
				if (this.axWebBrowser1 != null) {
					SaveWindowState ();
					axWebBrowser1.Dispose ();
				}
			}
			base.Dispose (disposing);
		}

		private void TemplatePreviewForm_Load (object sender, EventArgs e)
		{

		}
	}
}
