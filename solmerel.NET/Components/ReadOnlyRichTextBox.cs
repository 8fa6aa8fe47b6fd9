using System;
using System.Windows.Forms;

namespace solmerel.NET.Components
{
	/// <summary>
	/// ReadOnly RichTextBox which can't be selected or focused (the rich text form of ReadOnlyTextBox).
	/// </summary>
	public class ReadOnlyRichTextBox : RichTextBox
	{
		private const int WM_SETFOCUS = 0x0007;

		private RichTextBox m_replacedTextBox;

		public ReadOnlyRichTextBox()
		{
			ReadOnly = true;
			TabStop = false;
			SetStyle(ControlStyles.Selectable, false);
		}

		/// <summary>
		/// Gets the reference to the RichTextBox which was replaced.
		/// </summary>
		public RichTextBox ReplacedTextBox
		{
			get { return m_replacedTextBox; }
		}

		/// <summary>
		/// Avoids the focus: it goes back to the control that had it.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if (m.Msg == WM_SETFOCUS)
			{
				Control previousControl = Control.FromHandle(m.WParam);
				if (previousControl != null)
					previousControl.Select();
				return;
			}
			base.WndProc(ref m);
		}

		/// <summary>
		/// Replaces a RichTextBox on its parent by a ReadOnlyRichTextBox showing the same text.
		/// </summary>
		/// <param name="textBox">Reference to a RichTextBox; set to the replacement.</param>
		/// <returns>The ReadOnlyRichTextBox which replaced the RichTextBox.</returns>
		public static ReadOnlyRichTextBox Replace(ref RichTextBox textBox)
		{
			Control parent = textBox.Parent;
			if (parent == null)
				throw new ArgumentException("RichTextBox has no Parent control!", "textBox");

			ReadOnlyRichTextBox replace = new ReadOnlyRichTextBox();
			int index = parent.Controls.GetChildIndex(textBox);
			parent.Controls.Remove(textBox);
			parent.Controls.Add(replace);
			parent.Controls.SetChildIndex(replace, index);
			replace.Anchor = textBox.Anchor;
			replace.Dock = textBox.Dock;
			replace.Bounds = textBox.Bounds;
			replace.Font = textBox.Font;
			replace.ForeColor = textBox.ForeColor;
			replace.BackColor = textBox.BackColor;
			replace.Enabled = textBox.Enabled;
			replace.BorderStyle = textBox.BorderStyle;
			replace.ScrollBars = textBox.ScrollBars;
			replace.WordWrap = textBox.WordWrap;
			replace.Rtf = textBox.Rtf;
			replace.Name = textBox.Name;
			replace.Cursor = Cursors.Default;
			replace.m_replacedTextBox = textBox;

			textBox = replace;
			return replace;
		}
	}
}
