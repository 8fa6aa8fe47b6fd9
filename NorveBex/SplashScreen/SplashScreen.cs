using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorveBex.SplashScreen
{
    /// <summary>
    /// Start window shown while the main window is built; each start phase writes its status line.
    /// </summary>
    public sealed class SplashScreen
    {
        private static Form splashForm = null;
        private static Label statusLabel = null;

        private SplashScreen()
        {
        }

        /// <summary>
        /// The open start window, or null once it is closed.
        /// </summary>
        public static Form SplashForm
        {
            get { return splashForm; }
        }

        public static void ShowSplashScreen(string title, string line2, string line3)
        {
            CloseForm();

            splashForm = new Form();
            splashForm.FormBorderStyle = FormBorderStyle.FixedSingle;
            splashForm.ControlBox = false;
            splashForm.ShowInTaskbar = false;
            splashForm.StartPosition = FormStartPosition.CenterScreen;
            splashForm.ClientSize = new Size(400, 150);
            splashForm.BackColor = Color.White;
            splashForm.Text = title;

            Label text = new Label();
            text.Font = new Font(splashForm.Font.FontFamily, 12F, FontStyle.Bold);
            text.Text = title + Environment.NewLine + Environment.NewLine + line2 + Environment.NewLine + line3;
            text.Bounds = new Rectangle(10, 10, 380, 100);

            statusLabel = new Label();
            statusLabel.Bounds = new Rectangle(10, 120, 380, 20);

            splashForm.Controls.Add(text);
            splashForm.Controls.Add(statusLabel);
            splashForm.Show();
            Application.DoEvents();
        }

        public static void SetStatus(string status)
        {
            if (splashForm != null)
            {
                statusLabel.Text = status;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Closes the start window; does nothing when it is already closed.
        /// </summary>
        public static void CloseForm()
        {
            if (splashForm != null)
            {
                splashForm.Close();
                splashForm.Dispose();
                splashForm = null;
            }
        }
    }
}
