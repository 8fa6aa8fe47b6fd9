using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace solmerel.NET.Components.ImageButton
{
	/// <summary>
	/// Base of the owner-drawn buttons: tracks the three mouse states, draws the caption,
	/// acts as a dialog button and shows a tool tip message while disabled.
	/// </summary>
	[DesignerCategory("Code")]
	public abstract class ButtonBase : Control, IButtonControl
	{
		/// <summary>
		/// The states a button can be painted in.
		/// </summary>
		public enum States
		{
			Normal,
			MouseOver,
			Pushed
		}

		protected States m_state = States.Normal;

		private DialogResult dialogResult = DialogResult.None;
		private ToolTip toolTipUnique;
		private string toolTipMessage = String.Empty;
		// Disabled controls get no mouse messages, so the message is shown by a layer lying over
		// the button in the parent.
		private Control toolTipLayer;
		private Brush textBrush;

		protected ButtonBase()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			CreateRegion();

			EventHandler update = delegate { updateToolTipLayer(); };
			LocationChanged += update;
			ParentChanged += update;
			VisibleChanged += update;
		}

		#region Properties
		/// <summary>
		/// Gets or sets the tool tip that shows the <see cref="ToolTipMessage"/>.
		/// </summary>
		[Category("Behavior"), DefaultValue(null)]
		public ToolTip ToolTipUnique
		{
			get { return toolTipUnique; }
			set
			{
				toolTipUnique = value;
				updateToolTipLayer();
			}
		}

		/// <summary>
		/// Gets or sets the text shown over the button while it is disabled.
		/// </summary>
		[Category("Behavior"), DefaultValue(""), Localizable(true)]
		public string ToolTipMessage
		{
			get { return toolTipMessage; }
			set
			{
				toolTipMessage = value;
				updateToolTipLayer();
			}
		}

		/// <summary>
		/// Gets or sets the value returned to the parent form when the button is clicked.
		/// </summary>
		[Category("Behavior"), DefaultValue(DialogResult.None)]
		public DialogResult DialogResult
		{
			get { return dialogResult; }
			set { dialogResult = value; }
		}
		#endregion

		#region IButtonControl
		public void NotifyDefault(bool value)
		{
		}

		/// <summary>
		/// Raises the Click event as if the button had been clicked.
		/// </summary>
		public void PerformClick()
		{
			if (Enabled && Visible)
			{
				OnClick(EventArgs.Empty);
			}
		}
		#endregion

		#region Painting
		protected override void OnPaint(PaintEventArgs e)
		{
			OnDrawString(e);
			base.OnPaint(e);
		}

		/// <summary>
		/// Draws the text centred; greyed while disabled.
		/// </summary>
		protected virtual void OnDrawString(PaintEventArgs e)
		{
			if (Text.Length == 0)
				return;

			using (StringFormat format = new StringFormat())
			{
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				if (Enabled)
					e.Graphics.DrawString(Text, Font, textBrush ?? SystemBrushes.ControlText, ClientRectangle, format);
				else
					e.Graphics.DrawString(Text, Font, SystemBrushes.GrayText, ClientRectangle, format);
			}
		}

		protected virtual void CreatePensBrushes()
		{
			textBrush = new SolidBrush(ForeColor);
		}

		protected virtual void DisposePensBrushes()
		{
			if (textBrush != null)
			{
				textBrush.Dispose();
				textBrush = null;
			}
		}

		/// <summary>
		/// Sets the clipping region of the button; subclasses give it their shape.
		/// </summary>
		protected virtual void CreateRegion()
		{
		}

		protected virtual void toolTipLayer_Paint(object sender, PaintEventArgs e)
		{
		}
		#endregion

		#region Mouse and keys
		private void setState(States state)
		{
			if (m_state != state)
			{
				m_state = state;
				Invalidate();
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			setState(States.MouseOver);
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			setState(States.Normal);
			base.OnMouseLeave(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				Focus();
				setState(States.Pushed);
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
				setState(ClientRectangle.Contains(e.Location) ? States.MouseOver : States.Normal);
			base.OnMouseUp(e);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Enter)
				PerformClick();
			base.OnKeyUp(e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			Invalidate();
			base.OnGotFocus(e);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			Invalidate();
			base.OnLostFocus(e);
		}

		protected override void OnClick(EventArgs e)
		{
			if (dialogResult != DialogResult.None)
			{
				Form form = FindForm();
				if (form != null)
					form.DialogResult = dialogResult;
			}
			base.OnClick(e);
		}
		#endregion

		#region Layout
		protected override void OnSizeChanged(EventArgs e)
		{
			CreateRegion();
			updateToolTipLayer();
			base.OnSizeChanged(e);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			m_state = States.Normal;
			updateToolTipLayer();
			base.OnEnabledChanged(e);
		}

		/// <summary>
		/// Lays the tool tip layer over the button while it is disabled and has a message.
		/// </summary>
		private void updateToolTipLayer()
		{
			bool show = !Enabled && Visible && Parent != null && toolTipUnique != null && !String.IsNullOrEmpty(toolTipMessage);
			if (!show)
			{
				if (toolTipLayer != null)
					toolTipLayer.Visible = false;
				return;
			}
			if (toolTipLayer == null)
			{
				toolTipLayer = new Control();
				toolTipLayer.Paint += new PaintEventHandler(toolTipLayer_Paint);
			}
			if (toolTipLayer.Parent != Parent)
				Parent.Controls.Add(toolTipLayer);
			toolTipLayer.Bounds = Bounds;
			toolTipLayer.BackColor = Parent.BackColor;
			toolTipUnique.SetToolTip(toolTipLayer, toolTipMessage);
			toolTipLayer.Visible = true;
			toolTipLayer.BringToFront();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && toolTipLayer != null)
			{
				toolTipLayer.Dispose();
				toolTipLayer = null;
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
