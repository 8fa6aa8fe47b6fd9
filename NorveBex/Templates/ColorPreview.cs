/*
 * A user control that previews colours and font sizes on a set of labels inside one group box. The
 * colour properties write straight to chosen labels and read back from a single one. The
 * constructor binds the labels' fonts to this control's Font after the designer code runs, and
 * Dispose removes those bindings. SetFontSize gives four labels explicit sizes from a fixed table.
 * SetControlsText reloads every non-empty caption from resources for the current UI culture.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace NorveBex.Templates
{
	/// <summary>
	/// Summary description for ColorPreview.
	/// </summary>
	public class ColorPreview : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Protected, so a derived control can reach the labels through groupBox.Controls.
		/// </summary>
		protected System.Windows.Forms.GroupBox groupBox;
		private System.Windows.Forms.Label videoNameLabel;
		/// <summary>
		/// No colour property or SetFontSize touches videoLabel. Its black background comes only
		/// from the designer code.
		/// </summary>
		private System.Windows.Forms.Label videoLabel;
		private System.Windows.Forms.Label enclosuresLabel;
		private System.Windows.Forms.Label TitleLabel;
		private System.Windows.Forms.Label nameLabel;
		/// <summary>
		/// resumeLabel gets no colour from the properties, but BindControlFonts binds its font.
		/// </summary>
		private System.Windows.Forms.Label resumeLabel;
		private System.Windows.Forms.Label videoBackroundLabel;
		private System.Windows.Forms.Label titleBackroundLabel;
		/// <summary>
		/// attachmentsLabel is the one label that BindControlFonts and UnBindControlFonts skip.
		/// </summary>
		private System.Windows.Forms.Label attachmentsLabel;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		#region -Columns-

		#region -Backround color of the title-

		/// <summary>
		/// Specifies the BackroundColor for the title.
		/// </summary>
		[
		Category("Appearance"),
		Description("Specifies the BackroundColor for the title.")]
		public System.Drawing.Color TitleBackgroundColor
		{
			// The setter and getter use the same single label, so a value read back equals the
			// last value set.
			get
			{
				return titleBackroundLabel.BackColor;
			}
			set
			{
				titleBackroundLabel.BackColor = value;
			}
		}
		#endregion -Backround color of the title-

		#region -Foreground color of the title-
		/// <summary>
		/// Specifies the ForegroundColor for the title.
		/// </summary>
		[
		Category("Appearance"),
		Description("Specifies the ForegroundColor for the title.")]
		public System.Drawing.Color TitleForegroundColor
		{
			get 
			{
				// Only titleBackroundLabel is affected.
				return titleBackroundLabel.ForeColor;
			}
			set 
			{
				titleBackroundLabel.ForeColor = value;
			}
		}
		#endregion -Foreground color of the title-

		#endregion -Columns-

		#region -RecordInfo-

		#region -Backround color of the enclosures-

		/// <summary>
		/// Specifies the BackroundLabel for the enclosures.
		/// </summary>
		[
		Category("Appearance"),
		Description("Specifies the BackroundLabel for the enclosures.")]
		public System.Drawing.Color VideoBackgroundColor
		{
			get 
			{
				return videoBackroundLabel.BackColor;
			}
			set 
			{
				// These five labels share the video colours, and the getter reads only
				// videoBackroundLabel.
				nameLabel.BackColor = value;
				TitleLabel.BackColor = value;
				videoBackroundLabel.BackColor = value;
				videoNameLabel.BackColor = value;
				enclosuresLabel.BackColor = value;
			}
		}


		#endregion -Backround color of the enclosures-

		#region -Foreground color of the info-
		/// <summary>
		/// Specifies the ForegroundColor for the enclosures.
		/// </summary>
		[
		Category("Appearance"),
		Description("Specifies the ForegroundColor for the enclosures.")]
		public System.Drawing.Color VideoForegroundColor
		{
			get 
			{
				// Like the background getter, this reads one label. A colour set directly on
				// another label does not show up here.
				return videoBackroundLabel.ForeColor;
			}
			set 
			{
				// TitleLabel takes its foreground from this property, not from
				// TitleForegroundColor.
				TitleLabel.ForeColor = value;
				nameLabel.ForeColor = value;
				videoBackroundLabel.ForeColor = value;
				videoNameLabel.ForeColor = value;
				enclosuresLabel.ForeColor = value;
			}
		}
		#endregion -Foreground color of the info-

		#endregion -RecordInfo-

		#region -Constructor,Dispose-

		/// <summary>
		/// Twelve ascending sizes, so valid indexes are 0 to 11. SetFontSize derives every index
		/// from its size argument plus pitch.
		/// </summary>
		private float[] FontSizes = new float[] {1.5f,2.25f,3.0f,3.75f,5.25f,6.0f,7.0f,8.25f,9.0f,9.75f,11.25f,12.0f};
		/// <summary>
		/// With this offset, size 5 maps to index 0 and size 16 to index 11.
		/// </summary>
		private int pitch = -5;

		public ColorPreview()
		{
			// This call is required by the designer.
			InitializeComponent();
			// Binding after InitializeComponent makes the labels follow this control's Font from
			// now on.
			BindControlFonts();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// InitializeComponent never assigns components, so this check keeps the call from
				// running on null.
				if(components != null)
				{
					components.Dispose();
				}
				// The labels are unbound during disposal, so their bindings no longer point at
				// this control.
				UnBindControlFonts();
			}
			// The base call runs whether or not disposing is true, so base cleanup is never
			// skipped.
			base.Dispose( disposing );
		}

		
		#region -SetFostSize(byte size)-

		public void SetFontSize(byte size)
		{
			// size is shifted by pitch (-5) and used directly as an index into FontSizes, so only
			// 8 to 16 keeps all three indexes in 0..11. Example: size 8 gives title 3.75, name and
			// video name 3.0, enclosures 1.5.
			TitleLabel.Font = new System.Drawing.Font(Font.Name,FontSizes[size+pitch],Font.Style);
			// The name and video name use one step below the title, and the enclosures three steps
			// below.
			videoNameLabel.Font = new System.Drawing.Font(Font.Name,FontSizes[size-1+pitch],Font.Style);
			// Each new Font keeps this control's Name and Style; only the size changes.
			nameLabel.Font = new System.Drawing.Font(Font.Name,FontSizes[size-1+pitch],Font.Style);
			// At size 16 the indexes are 11, 10 and 8, giving title 12.0, name and video name
			// 11.25, and enclosures 9.0.
			enclosuresLabel.Font = new System.Drawing.Font(Font.Name,FontSizes[size-3+pitch],Font.Style);
		}

		#endregion -SetFostSize(byte size)-

		#region -BindControlFonts(), UnBindControlFonts()-
		
		/// <summary>
		/// Only direct Label children of groupBox are bound. attachmentsLabel is left out so it
		/// keeps its own font. A second call tries to bind Font again on each label.
		/// </summary>
		public void BindControlFonts()
		{
			foreach(Control control in groupBox.Controls)
			{
				if((control is Label) && !control.Equals(attachmentsLabel))
				{
					// The label's Font follows the Font property of this control, the data source.
					control.DataBindings.Add("Font", this, "Font");
				}
			}
		}

		public void UnBindControlFonts()
		{
			foreach(Control control in groupBox.Controls)
			{
				if((control is Label) && !control.Equals(attachmentsLabel))
				{
					// This clears every binding on the label, not only Font.
					control.DataBindings.Clear();
				}
			}
		}

		#endregion -BindControlFonts(), UnBindControlFonts()-

		#region -SetControlsText()-

		public void SetControlsText()
		{
			// Layout is suspended so that all caption changes cause a single layout pass.
			this.SuspendLayout();
			// Resources are looked up under the runtime type. A derived control therefore reads
			// its own resources, whereas InitializeComponent always uses ColorPreview's.
			ResourceManager resourceManager = new ResourceManager(this.GetType());
			setLocalizedText(this, resourceManager);
			// The cached resource sets are released once the single pass is done.
			resourceManager.ReleaseAllResources();
			resourceManager = null;
			// ResumeLayout() with no argument also performs any layout queued while captions
			// changed.
			this.ResumeLayout();
		}

		private void setLocalizedText(Control control, ResourceManager resourceManager)
		{
			// Only children are visited, so this control's own Text is never reloaded. groupBox,
			// as a direct child, is.
			foreach(Control childControl in control.Controls) 
			{
				// Controls with empty Text are skipped and stay blank in every language.
				if(childControl.Text != String.Empty) 
				{
					// The key is the control's Name plus ".Text", so a renamed control needs a
					// matching resource entry.
					childControl.Text = resourceManager.GetString(childControl.Name + ".Text", System.Threading.Thread.CurrentThread.CurrentUICulture);
				}
				// A GetString call above returns null when no entry matches the key in this
				// culture or its fallbacks.
				if(childControl.Controls.Count > 0) 
				{
					// The method recurses so that labels inside groupBox are also reached.
					setLocalizedText(childControl, resourceManager);
				}
			}
		}
		#endregion -SetControlsText()-
		#endregion -Constructor,Dispose-

		#region -Component Designer generated code-
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ColorPreview));
			this.groupBox = new System.Windows.Forms.GroupBox();
			this.attachmentsLabel = new System.Windows.Forms.Label();
			this.videoNameLabel = new System.Windows.Forms.Label();
			this.videoLabel = new System.Windows.Forms.Label();
			this.enclosuresLabel = new System.Windows.Forms.Label();
			this.TitleLabel = new System.Windows.Forms.Label();
			this.nameLabel = new System.Windows.Forms.Label();
			this.resumeLabel = new System.Windows.Forms.Label();
			this.videoBackroundLabel = new System.Windows.Forms.Label();
			this.titleBackroundLabel = new System.Windows.Forms.Label();
			this.groupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox
			// 
			this.groupBox.AccessibleDescription = ((string)(resources.GetObject("groupBox.AccessibleDescription")));
			this.groupBox.AccessibleName = ((string)(resources.GetObject("groupBox.AccessibleName")));
			this.groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox.Anchor")));
			this.groupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox.BackgroundImage")));
			this.groupBox.Controls.Add(this.attachmentsLabel);
			this.groupBox.Controls.Add(this.videoNameLabel);
			this.groupBox.Controls.Add(this.videoLabel);
			this.groupBox.Controls.Add(this.enclosuresLabel);
			this.groupBox.Controls.Add(this.TitleLabel);
			this.groupBox.Controls.Add(this.nameLabel);
			this.groupBox.Controls.Add(this.resumeLabel);
			this.groupBox.Controls.Add(this.videoBackroundLabel);
			this.groupBox.Controls.Add(this.titleBackroundLabel);
			this.groupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox.Dock")));
			this.groupBox.Enabled = ((bool)(resources.GetObject("groupBox.Enabled")));
			this.groupBox.Font = ((System.Drawing.Font)(resources.GetObject("groupBox.Font")));
			this.groupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox.ImeMode")));
			this.groupBox.Location = ((System.Drawing.Point)(resources.GetObject("groupBox.Location")));
			this.groupBox.Name = "groupBox";
			this.groupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox.RightToLeft")));
			this.groupBox.Size = ((System.Drawing.Size)(resources.GetObject("groupBox.Size")));
			this.groupBox.TabIndex = ((int)(resources.GetObject("groupBox.TabIndex")));
			this.groupBox.TabStop = false;
			this.groupBox.Text = resources.GetString("groupBox.Text");
			this.groupBox.Visible = ((bool)(resources.GetObject("groupBox.Visible")));
			// 
			// attachmentsLabel
			// 
			this.attachmentsLabel.AccessibleDescription = ((string)(resources.GetObject("attachmentsLabel.AccessibleDescription")));
			this.attachmentsLabel.AccessibleName = ((string)(resources.GetObject("attachmentsLabel.AccessibleName")));
			this.attachmentsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("attachmentsLabel.Anchor")));
			this.attachmentsLabel.AutoSize = ((bool)(resources.GetObject("attachmentsLabel.AutoSize")));
			this.attachmentsLabel.BackColor = System.Drawing.Color.White;
			this.attachmentsLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("attachmentsLabel.Dock")));
			this.attachmentsLabel.Enabled = ((bool)(resources.GetObject("attachmentsLabel.Enabled")));
			this.attachmentsLabel.Font = ((System.Drawing.Font)(resources.GetObject("attachmentsLabel.Font")));
			this.attachmentsLabel.Image = ((System.Drawing.Image)(resources.GetObject("attachmentsLabel.Image")));
			this.attachmentsLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("attachmentsLabel.ImageAlign")));
			this.attachmentsLabel.ImageIndex = ((int)(resources.GetObject("attachmentsLabel.ImageIndex")));
			this.attachmentsLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("attachmentsLabel.ImeMode")));
			this.attachmentsLabel.Location = ((System.Drawing.Point)(resources.GetObject("attachmentsLabel.Location")));
			this.attachmentsLabel.Name = "attachmentsLabel";
			this.attachmentsLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("attachmentsLabel.RightToLeft")));
			this.attachmentsLabel.Size = ((System.Drawing.Size)(resources.GetObject("attachmentsLabel.Size")));
			this.attachmentsLabel.TabIndex = ((int)(resources.GetObject("attachmentsLabel.TabIndex")));
			this.attachmentsLabel.Text = resources.GetString("attachmentsLabel.Text");
			this.attachmentsLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("attachmentsLabel.TextAlign")));
			this.attachmentsLabel.Visible = ((bool)(resources.GetObject("attachmentsLabel.Visible")));
			// 
			// videoNameLabel
			// 
			this.videoNameLabel.AccessibleDescription = ((string)(resources.GetObject("videoNameLabel.AccessibleDescription")));
			this.videoNameLabel.AccessibleName = ((string)(resources.GetObject("videoNameLabel.AccessibleName")));
			this.videoNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("videoNameLabel.Anchor")));
			this.videoNameLabel.AutoSize = ((bool)(resources.GetObject("videoNameLabel.AutoSize")));
			this.videoNameLabel.BackColor = System.Drawing.Color.White;
			this.videoNameLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("videoNameLabel.Dock")));
			this.videoNameLabel.Enabled = ((bool)(resources.GetObject("videoNameLabel.Enabled")));
			this.videoNameLabel.Font = ((System.Drawing.Font)(resources.GetObject("videoNameLabel.Font")));
			this.videoNameLabel.Image = ((System.Drawing.Image)(resources.GetObject("videoNameLabel.Image")));
			this.videoNameLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("videoNameLabel.ImageAlign")));
			this.videoNameLabel.ImageIndex = ((int)(resources.GetObject("videoNameLabel.ImageIndex")));
			this.videoNameLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("videoNameLabel.ImeMode")));
			this.videoNameLabel.Location = ((System.Drawing.Point)(resources.GetObject("videoNameLabel.Location")));
			this.videoNameLabel.Name = "videoNameLabel";
			this.videoNameLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("videoNameLabel.RightToLeft")));
			this.videoNameLabel.Size = ((System.Drawing.Size)(resources.GetObject("videoNameLabel.Size")));
			this.videoNameLabel.TabIndex = ((int)(resources.GetObject("videoNameLabel.TabIndex")));
			this.videoNameLabel.Text = resources.GetString("videoNameLabel.Text");
			this.videoNameLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("videoNameLabel.TextAlign")));
			this.videoNameLabel.Visible = ((bool)(resources.GetObject("videoNameLabel.Visible")));
			// 
			// videoLabel
			// 
			this.videoLabel.AccessibleDescription = ((string)(resources.GetObject("videoLabel.AccessibleDescription")));
			this.videoLabel.AccessibleName = ((string)(resources.GetObject("videoLabel.AccessibleName")));
			this.videoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("videoLabel.Anchor")));
			this.videoLabel.AutoSize = ((bool)(resources.GetObject("videoLabel.AutoSize")));
			this.videoLabel.BackColor = System.Drawing.Color.Black;
			this.videoLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("videoLabel.Dock")));
			this.videoLabel.Enabled = ((bool)(resources.GetObject("videoLabel.Enabled")));
			this.videoLabel.Font = ((System.Drawing.Font)(resources.GetObject("videoLabel.Font")));
			this.videoLabel.Image = ((System.Drawing.Image)(resources.GetObject("videoLabel.Image")));
			this.videoLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("videoLabel.ImageAlign")));
			this.videoLabel.ImageIndex = ((int)(resources.GetObject("videoLabel.ImageIndex")));
			this.videoLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("videoLabel.ImeMode")));
			this.videoLabel.Location = ((System.Drawing.Point)(resources.GetObject("videoLabel.Location")));
			this.videoLabel.Name = "videoLabel";
			this.videoLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("videoLabel.RightToLeft")));
			this.videoLabel.Size = ((System.Drawing.Size)(resources.GetObject("videoLabel.Size")));
			this.videoLabel.TabIndex = ((int)(resources.GetObject("videoLabel.TabIndex")));
			this.videoLabel.Text = resources.GetString("videoLabel.Text");
			this.videoLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("videoLabel.TextAlign")));
			this.videoLabel.Visible = ((bool)(resources.GetObject("videoLabel.Visible")));
			// 
			// enclosuresLabel
			// 
			this.enclosuresLabel.AccessibleDescription = ((string)(resources.GetObject("enclosuresLabel.AccessibleDescription")));
			this.enclosuresLabel.AccessibleName = ((string)(resources.GetObject("enclosuresLabel.AccessibleName")));
			this.enclosuresLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("enclosuresLabel.Anchor")));
			this.enclosuresLabel.AutoSize = ((bool)(resources.GetObject("enclosuresLabel.AutoSize")));
			this.enclosuresLabel.BackColor = System.Drawing.Color.White;
			this.enclosuresLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("enclosuresLabel.Dock")));
			this.enclosuresLabel.Enabled = ((bool)(resources.GetObject("enclosuresLabel.Enabled")));
			this.enclosuresLabel.Font = ((System.Drawing.Font)(resources.GetObject("enclosuresLabel.Font")));
			this.enclosuresLabel.Image = ((System.Drawing.Image)(resources.GetObject("enclosuresLabel.Image")));
			this.enclosuresLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("enclosuresLabel.ImageAlign")));
			this.enclosuresLabel.ImageIndex = ((int)(resources.GetObject("enclosuresLabel.ImageIndex")));
			this.enclosuresLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("enclosuresLabel.ImeMode")));
			this.enclosuresLabel.Location = ((System.Drawing.Point)(resources.GetObject("enclosuresLabel.Location")));
			this.enclosuresLabel.Name = "enclosuresLabel";
			this.enclosuresLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("enclosuresLabel.RightToLeft")));
			this.enclosuresLabel.Size = ((System.Drawing.Size)(resources.GetObject("enclosuresLabel.Size")));
			this.enclosuresLabel.TabIndex = ((int)(resources.GetObject("enclosuresLabel.TabIndex")));
			this.enclosuresLabel.Text = resources.GetString("enclosuresLabel.Text");
			this.enclosuresLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("enclosuresLabel.TextAlign")));
			this.enclosuresLabel.Visible = ((bool)(resources.GetObject("enclosuresLabel.Visible")));
			// 
			// TitleLabel
			// 
			this.TitleLabel.AccessibleDescription = ((string)(resources.GetObject("TitleLabel.AccessibleDescription")));
			this.TitleLabel.AccessibleName = ((string)(resources.GetObject("TitleLabel.AccessibleName")));
			this.TitleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("TitleLabel.Anchor")));
			this.TitleLabel.AutoSize = ((bool)(resources.GetObject("TitleLabel.AutoSize")));
			this.TitleLabel.BackColor = System.Drawing.Color.White;
			this.TitleLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("TitleLabel.Dock")));
			this.TitleLabel.Enabled = ((bool)(resources.GetObject("TitleLabel.Enabled")));
			this.TitleLabel.Font = ((System.Drawing.Font)(resources.GetObject("TitleLabel.Font")));
			this.TitleLabel.Image = ((System.Drawing.Image)(resources.GetObject("TitleLabel.Image")));
			this.TitleLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("TitleLabel.ImageAlign")));
			this.TitleLabel.ImageIndex = ((int)(resources.GetObject("TitleLabel.ImageIndex")));
			this.TitleLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("TitleLabel.ImeMode")));
			this.TitleLabel.Location = ((System.Drawing.Point)(resources.GetObject("TitleLabel.Location")));
			this.TitleLabel.Name = "TitleLabel";
			this.TitleLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("TitleLabel.RightToLeft")));
			this.TitleLabel.Size = ((System.Drawing.Size)(resources.GetObject("TitleLabel.Size")));
			this.TitleLabel.TabIndex = ((int)(resources.GetObject("TitleLabel.TabIndex")));
			this.TitleLabel.Text = resources.GetString("TitleLabel.Text");
			this.TitleLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("TitleLabel.TextAlign")));
			this.TitleLabel.Visible = ((bool)(resources.GetObject("TitleLabel.Visible")));
			// 
			// nameLabel
			// 
			this.nameLabel.AccessibleDescription = ((string)(resources.GetObject("nameLabel.AccessibleDescription")));
			this.nameLabel.AccessibleName = ((string)(resources.GetObject("nameLabel.AccessibleName")));
			this.nameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("nameLabel.Anchor")));
			this.nameLabel.AutoSize = ((bool)(resources.GetObject("nameLabel.AutoSize")));
			this.nameLabel.BackColor = System.Drawing.Color.White;
			this.nameLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("nameLabel.Dock")));
			this.nameLabel.Enabled = ((bool)(resources.GetObject("nameLabel.Enabled")));
			this.nameLabel.Font = ((System.Drawing.Font)(resources.GetObject("nameLabel.Font")));
			this.nameLabel.Image = ((System.Drawing.Image)(resources.GetObject("nameLabel.Image")));
			this.nameLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("nameLabel.ImageAlign")));
			this.nameLabel.ImageIndex = ((int)(resources.GetObject("nameLabel.ImageIndex")));
			this.nameLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("nameLabel.ImeMode")));
			this.nameLabel.Location = ((System.Drawing.Point)(resources.GetObject("nameLabel.Location")));
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("nameLabel.RightToLeft")));
			this.nameLabel.Size = ((System.Drawing.Size)(resources.GetObject("nameLabel.Size")));
			this.nameLabel.TabIndex = ((int)(resources.GetObject("nameLabel.TabIndex")));
			this.nameLabel.Text = resources.GetString("nameLabel.Text");
			this.nameLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("nameLabel.TextAlign")));
			this.nameLabel.Visible = ((bool)(resources.GetObject("nameLabel.Visible")));
			// 
			// resumeLabel
			// 
			this.resumeLabel.AccessibleDescription = ((string)(resources.GetObject("resumeLabel.AccessibleDescription")));
			this.resumeLabel.AccessibleName = ((string)(resources.GetObject("resumeLabel.AccessibleName")));
			this.resumeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("resumeLabel.Anchor")));
			this.resumeLabel.AutoSize = ((bool)(resources.GetObject("resumeLabel.AutoSize")));
			this.resumeLabel.BackColor = System.Drawing.Color.White;
			this.resumeLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.resumeLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resumeLabel.Dock")));
			this.resumeLabel.Enabled = ((bool)(resources.GetObject("resumeLabel.Enabled")));
			this.resumeLabel.Font = ((System.Drawing.Font)(resources.GetObject("resumeLabel.Font")));
			this.resumeLabel.Image = ((System.Drawing.Image)(resources.GetObject("resumeLabel.Image")));
			this.resumeLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("resumeLabel.ImageAlign")));
			this.resumeLabel.ImageIndex = ((int)(resources.GetObject("resumeLabel.ImageIndex")));
			this.resumeLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("resumeLabel.ImeMode")));
			this.resumeLabel.Location = ((System.Drawing.Point)(resources.GetObject("resumeLabel.Location")));
			this.resumeLabel.Name = "resumeLabel";
			this.resumeLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("resumeLabel.RightToLeft")));
			this.resumeLabel.Size = ((System.Drawing.Size)(resources.GetObject("resumeLabel.Size")));
			this.resumeLabel.TabIndex = ((int)(resources.GetObject("resumeLabel.TabIndex")));
			this.resumeLabel.Text = resources.GetString("resumeLabel.Text");
			this.resumeLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("resumeLabel.TextAlign")));
			this.resumeLabel.Visible = ((bool)(resources.GetObject("resumeLabel.Visible")));
			// 
			// videoBackroundLabel
			// 
			this.videoBackroundLabel.AccessibleDescription = ((string)(resources.GetObject("videoBackroundLabel.AccessibleDescription")));
			this.videoBackroundLabel.AccessibleName = ((string)(resources.GetObject("videoBackroundLabel.AccessibleName")));
			this.videoBackroundLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("videoBackroundLabel.Anchor")));
			this.videoBackroundLabel.AutoSize = ((bool)(resources.GetObject("videoBackroundLabel.AutoSize")));
			this.videoBackroundLabel.BackColor = System.Drawing.Color.White;
			this.videoBackroundLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.videoBackroundLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("videoBackroundLabel.Dock")));
			this.videoBackroundLabel.Enabled = ((bool)(resources.GetObject("videoBackroundLabel.Enabled")));
			this.videoBackroundLabel.Font = ((System.Drawing.Font)(resources.GetObject("videoBackroundLabel.Font")));
			this.videoBackroundLabel.Image = ((System.Drawing.Image)(resources.GetObject("videoBackroundLabel.Image")));
			this.videoBackroundLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("videoBackroundLabel.ImageAlign")));
			this.videoBackroundLabel.ImageIndex = ((int)(resources.GetObject("videoBackroundLabel.ImageIndex")));
			this.videoBackroundLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("videoBackroundLabel.ImeMode")));
			this.videoBackroundLabel.Location = ((System.Drawing.Point)(resources.GetObject("videoBackroundLabel.Location")));
			this.videoBackroundLabel.Name = "videoBackroundLabel";
			this.videoBackroundLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("videoBackroundLabel.RightToLeft")));
			this.videoBackroundLabel.Size = ((System.Drawing.Size)(resources.GetObject("videoBackroundLabel.Size")));
			this.videoBackroundLabel.TabIndex = ((int)(resources.GetObject("videoBackroundLabel.TabIndex")));
			this.videoBackroundLabel.Text = resources.GetString("videoBackroundLabel.Text");
			this.videoBackroundLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("videoBackroundLabel.TextAlign")));
			this.videoBackroundLabel.Visible = ((bool)(resources.GetObject("videoBackroundLabel.Visible")));
			// 
			// titleBackroundLabel
			// 
			this.titleBackroundLabel.AccessibleDescription = ((string)(resources.GetObject("titleBackroundLabel.AccessibleDescription")));
			this.titleBackroundLabel.AccessibleName = ((string)(resources.GetObject("titleBackroundLabel.AccessibleName")));
			this.titleBackroundLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("titleBackroundLabel.Anchor")));
			this.titleBackroundLabel.AutoSize = ((bool)(resources.GetObject("titleBackroundLabel.AutoSize")));
			this.titleBackroundLabel.BackColor = System.Drawing.Color.White;
			this.titleBackroundLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.titleBackroundLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("titleBackroundLabel.Dock")));
			this.titleBackroundLabel.Enabled = ((bool)(resources.GetObject("titleBackroundLabel.Enabled")));
			this.titleBackroundLabel.Font = ((System.Drawing.Font)(resources.GetObject("titleBackroundLabel.Font")));
			this.titleBackroundLabel.Image = ((System.Drawing.Image)(resources.GetObject("titleBackroundLabel.Image")));
			this.titleBackroundLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("titleBackroundLabel.ImageAlign")));
			this.titleBackroundLabel.ImageIndex = ((int)(resources.GetObject("titleBackroundLabel.ImageIndex")));
			this.titleBackroundLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("titleBackroundLabel.ImeMode")));
			this.titleBackroundLabel.Location = ((System.Drawing.Point)(resources.GetObject("titleBackroundLabel.Location")));
			this.titleBackroundLabel.Name = "titleBackroundLabel";
			this.titleBackroundLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("titleBackroundLabel.RightToLeft")));
			this.titleBackroundLabel.Size = ((System.Drawing.Size)(resources.GetObject("titleBackroundLabel.Size")));
			this.titleBackroundLabel.TabIndex = ((int)(resources.GetObject("titleBackroundLabel.TabIndex")));
			this.titleBackroundLabel.Text = resources.GetString("titleBackroundLabel.Text");
			this.titleBackroundLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("titleBackroundLabel.TextAlign")));
			this.titleBackroundLabel.Visible = ((bool)(resources.GetObject("titleBackroundLabel.Visible")));
			// 
			// ColorPreview
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.groupBox);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "ColorPreview";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.groupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion -Component Designer generated code-
	}
}
