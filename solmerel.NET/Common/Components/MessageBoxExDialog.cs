using System;
using System.Collections;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

namespace solmerel.NET.Common.Components
{
	/// <summary>
	/// A message box with free buttons: each button returns its own value.
	/// </summary>
	public class MessageBoxEx
	{
		private string caption = String.Empty;
		private string text = String.Empty;
		private ArrayList buttons = new ArrayList();
		private MessageBoxExIcon icon = MessageBoxExIcon.None;
		private MessageBoxExDefaultButtons defaultButton = MessageBoxExDefaultButtons.Button1;
		private bool playAlertSound = false;
		private string result;

		public string Caption
		{
			get { return caption; }
			set { caption = value; }
		}

		public string Text
		{
			get { return text; }
			set { text = value; }
		}

		public MessageBoxExIcon Icon
		{
			get { return icon; }
			set { icon = value; }
		}

		public MessageBoxExDefaultButtons DefaultButton
		{
			get { return defaultButton; }
			set { defaultButton = value; }
		}

		/// <summary>
		/// Plays the system sound of the icon when the box is shown.
		/// </summary>
		public bool PlayAlsertSound
		{
			get { return playAlertSound; }
			set { playAlertSound = value; }
		}

		/// <summary>
		/// Adds a button showing text that returns value.
		/// </summary>
		public void AddButton(string text, string value)
		{
			MessageBoxExButton button = new MessageBoxExButton();
			button.Text = text;
			button.Value = value;
			buttons.Add(button);
		}

		/// <summary>
		/// Adds a standard button with its localized text; it returns its name, e.g. "Cancel".
		/// </summary>
		public void AddButton(MessageBoxExButtons button)
		{
			MessageBoxExButton standard = new MessageBoxExButton();
			standard.Text = MessageBoxExManager.GetLocalizedString(button);
			standard.Value = button.ToString();
			standard.IsCancelButton = button == MessageBoxExButtons.Cancel;
			buttons.Add(standard);
		}

		/// <summary>
		/// Shows the box modal to owner and returns the value of the clicked button, or Cancel
		/// when it is closed otherwise.
		/// </summary>
		public string Show(IWin32Window owner)
		{
			result = MessageBoxExResult.Cancel;
			using (Form form = new Form())
			{
				form.Text = caption;
				form.FormBorderStyle = FormBorderStyle.FixedDialog;
				form.MinimizeBox = form.MaximizeBox = form.ShowInTaskbar = false;
				form.StartPosition = owner != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
				form.AutoSize = true;
				form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
				form.Padding = new Padding(10);

				TableLayoutPanel table = new TableLayoutPanel();
				table.AutoSize = true;
				table.ColumnCount = 2;
				SystemSound sound;
				Icon systemIcon = getSystemIcon(out sound);
				if (systemIcon != null)
				{
					PictureBox picture = new PictureBox();
					picture.Image = systemIcon.ToBitmap();
					picture.SizeMode = PictureBoxSizeMode.AutoSize;
					table.Controls.Add(picture, 0, 0);
				}
				Label label = new Label();
				label.Text = text;
				label.AutoSize = true;
				label.MaximumSize = new Size(400, 0);
				label.Margin = new Padding(10);
				table.Controls.Add(label, 1, 0);

				FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
				buttonPanel.AutoSize = true;
				buttonPanel.Anchor = AnchorStyles.Right;
				foreach (MessageBoxExButton button in buttons)
				{
					Button b = new Button();
					b.Text = button.Text;
					b.Tag = button.Value;
					b.AutoSize = true;
					b.Click += new EventHandler(button_Click);
					buttonPanel.Controls.Add(b);
					if (button.IsCancelButton)
						form.CancelButton = b;
				}
				table.Controls.Add(buttonPanel, 0, 1);
				table.SetColumnSpan(buttonPanel, 2);
				form.Controls.Add(table);

				int index = (int)defaultButton >> 8;
				if (index < buttonPanel.Controls.Count)
				{
					form.AcceptButton = (Button)buttonPanel.Controls[index];
					form.ActiveControl = buttonPanel.Controls[index];
				}
				if (playAlertSound)
					sound.Play();

				form.ShowDialog(owner);
			}
			return result;
		}

		private void button_Click(object sender, EventArgs e)
		{
			Button button = (Button)sender;
			result = (string)button.Tag;
			button.FindForm().Close();
		}

		/// <summary>
		/// The system icon and sound of the box's icon; None has no icon and beeps.
		/// </summary>
		private Icon getSystemIcon(out SystemSound sound)
		{
			switch (icon)
			{
				case MessageBoxExIcon.Error:
					sound = SystemSounds.Hand;
					return SystemIcons.Error;
				case MessageBoxExIcon.Exclamation:
					sound = SystemSounds.Exclamation;
					return SystemIcons.Exclamation;
				case MessageBoxExIcon.Information:
					sound = SystemSounds.Asterisk;
					return SystemIcons.Information;
				case MessageBoxExIcon.Question:
					sound = SystemSounds.Question;
					return SystemIcons.Question;
			}
			sound = SystemSounds.Beep;
			return null;
		}

		/// <summary>
		/// Shows a standard message box; the icon and default button values equal those of
		/// MessageBoxIcon and MessageBoxDefaultButton.
		/// </summary>
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxExIcon icon, MessageBoxExDefaultButtons defaultButton)
		{
			return MessageBox.Show(owner, text, caption, buttons, (MessageBoxIcon)icon, (MessageBoxDefaultButton)defaultButton);
		}
	}
}
