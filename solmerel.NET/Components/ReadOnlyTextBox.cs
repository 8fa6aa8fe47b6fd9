using System;
using System.Windows.Forms;

namespace solmerel.NET.Components
{
    /// <summary>
    /// ReadOnlyTextBox which can't be selected or focused.
    /// </summary>
    public class ReadOnlyTextBox : System.Windows.Forms.TextBox {
        /// <summary>
        /// Constructor
        /// </summary>
        public ReadOnlyTextBox() {
            //setting all invalid properies/styles
            base.ReadOnly = true;
            base.TabStop = false;
            // Clearing Selectable makes CanSelect false, so tab navigation and Select calls pass
            // over this control.
            SetStyle(ControlStyles.Selectable, false);
        }

        #region System.Windows.Forms.Control

        /// <summary>
		/// Used to avoid the focus.
		/// </summary>
		private const int WM_SETFOCUS = 0x0007;

        /// <summary>
		/// Gets or sets the reference to the textBox which replaced.
		/// </summary>
		private TextBox m_replacedTextBox;

        /// <summary>
		/// Gets or sets the reference to the textBox which should be focused.
		/// </summary>
		private Control m_focusTarget;

        /// <summary>
		/// Gets or sets a value indicating whether the text in the text box is read-only.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public new bool ReadOnly
		{
			// Always reports true and the setter discards any value, so neither code nor the
			// designer (hidden by Browsable false) can switch the box to editable through this
			// property.
			get 
			{ 
				return true; 
			}
			set 
			{

			}
		}

        /// <summary>
		/// Gets or sets a value indicating whether the user can use the TAB key to move to this control.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public new bool TabStop
		{
			// Always reports false and ignores assignments, so a caller setting TabStop cannot put
			// the control back into the tab order through this property.
			get 
			{ 
				return false; 
			}
			set 
			{

			}
		}

        /// <summary>
		/// Gets the reference to the textBox which replaced.
		/// </summary>
		public TextBox ReplacedTextBox
		{
			get
			{
				return m_replacedTextBox;
			}
		}

        /// <summary>
		/// Gets or sets the reference to the textBox which should be focused.
		/// </summary>
		public Control FocusTarget
		{
			get 
			{ 
				return m_focusTarget; 
			}
			set 
			{ 
				m_focusTarget = value; 
			}
		}

        /// <summary>
		/// Avoids the focus.
		/// </summary>
		/// <param name="m">Message</param>
		protected override void WndProc(ref Message m)
		{
			// WM_SETFOCUS is consumed here and never reaches the base handler; every other message
			// is passed on unchanged.
			switch (m.Msg)
			{
				case WM_SETFOCUS:
					// For WM_SETFOCUS, wParam is the handle of the window that just lost focus.
					IntPtr targetHandle = m.WParam;
                    if (m_focusTarget == null)
                    {
						// Without a FocusTarget, focus goes back where it came from; if that
						// handle is zero or not a .NET control, nothing is given focus.
						Control previousControl = Control.FromHandle(targetHandle);
						if (previousControl != null)
							previousControl.Select();
                    }
                    else
                    {
						m_focusTarget.Select();
                    }
                    
					break;
				default:
					base.WndProc(ref m);
					break;
			}
		}

        #region static methodes

        #region replacement methodes

        /// <summary>
		/// Replaces a TextBox to a ReadOnlyTextBox.
		/// </summary>
		/// <param name="textBox">Reference to a TextBox.</param>
		/// <returns>The ReadOnlyTextBox which replaced the TextBox.</returns>
		public static ReadOnlyTextBox Replace(ref TextBox textBox)
		{
			Control parent = textBox.Parent;
			if (parent == null)
				throw new ArgumentException("RichTextBox has no Parent control!", "textBox");
			
			ReadOnlyTextBox replace = new ReadOnlyTextBox();
			// The original is removed before its settings are read; this still works because
			// Controls.Remove does not dispose it.
			parent.Controls.Remove(textBox);
			parent.Controls.Add(replace);
			replace.Anchor = textBox.Anchor;
			replace.Multiline = textBox.Multiline;
			replace.Size = textBox.Size;
			replace.Location = textBox.Location;
			replace.Font = textBox.Font;
			replace.ForeColor = textBox.ForeColor;
			replace.BackColor = textBox.BackColor;
            replace.Enabled = textBox.Enabled;
            replace.BorderStyle = textBox.BorderStyle;
            replace.ScrollBars = textBox.ScrollBars;
			replace.Text = textBox.Text;
			replace.Name = textBox.Name;
			// Default arrow instead of the text I-beam, since the text cannot be selected.
			replace.Cursor = Cursors.Default;

            //before precessing, set replace reference!
            replace.m_replacedTextBox = textBox;

			// Rewriting the caller's reference keeps a form field pointing at the control that is
			// actually on the form.
			textBox = replace;
			return replace;
		}

        /// <summary>
		/// Re-replaces a ReadOnlyTextBox to its TextBox.
		/// </summary>
		/// <param name="textBox">Reference to a ReadOnlyTextBox.</param>
		public static void ReReplace(ref TextBox textBox)
		{
			ReadOnlyTextBox readOnlyTextBox = textBox as ReadOnlyTextBox;
			if (readOnlyTextBox == null)
				throw new ArgumentException("RichTextBox must be type of ReadOnlyTextBox!", "textBox");

			if (readOnlyTextBox.m_replacedTextBox == null)
				throw new ArgumentException("ReadOnlyTextBox was not replaced yet!", "textBox");

			Control parent = readOnlyTextBox.Parent;
			if (parent == null)
				throw new ArgumentException("TextBox has no Parent control!", "textBox");
			
			parent.Controls.Remove(readOnlyTextBox);
			// The stored original comes back with its own earlier settings; text changed on the
			// read-only box is not copied back.
			parent.Controls.Add(readOnlyTextBox.m_replacedTextBox);
			textBox = readOnlyTextBox.m_replacedTextBox;
		}

        #endregion replacement methodes

        #endregion static methodes

        #endregion System.Windows.Forms.Control
    }
}
