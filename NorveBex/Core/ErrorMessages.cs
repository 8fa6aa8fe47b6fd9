using System;
using System.Configuration;
using System.Windows.Forms;

using NorveBex.Core.Resources;

namespace NorveBex.Core
{
	/// <summary>
	/// Meldungen des Programms als MessageBox; die Texte kommen aus den LanguageResources
	/// als "Text|Titel", ¶ steht für einen Zeilenumbruch.
	/// </summary>
	public static class ErrorMessages
	{
		/// <summary>
		/// Stays null until MainForm is set. Until then, and after the form is disposed, message
		/// boxes are shown without an owner.
		/// </summary>
		private static Form mainForm;

		/// <summary>
		/// Hauptfenster, Besitzer der Meldungen; Meldungen aus anderen Threads laufen über dessen Thread.
		/// </summary>
		public static Form MainForm
		{
			set { mainForm = value; }
		}

		/// <summary>
		/// Liefert den Typ der Ausnahme aus deren ToString(), z.B. "System.IO.IOException".
		/// </summary>
		public static string GetExType(string exceptionToString)
		{
			// ToString() starts with the type name, followed by ": message" or by a line break
			// when the message is empty. For example, "System.IO.IOException: Disk full\r\n   at
			// …" gives "System.IO.IOException". A string with none of these separators is returned
			// whole, trimmed.
			int end = exceptionToString.IndexOfAny(new char[] { ':', '\r', '\n' });
			return (end < 0 ? exceptionToString : exceptionToString.Substring(0, end)).Trim();
		}

		#region Meldungen mit Texten der Resourcen
		public static void Show_OnlyOneProgInstance()
		{
			show("ErrorMessage.01", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public static void Show_ConfigurationException(ConfigurationException ex)
		{
			show("ErrorMessage.02", MessageBoxButtons.OK, MessageBoxIcon.Error, ex.Message);
		}

		public static void Show_MissingCodecException(Exception ex)
		{
			show("ErrorMessage.03", MessageBoxButtons.OK, MessageBoxIcon.Error, ex.Message);
		}

		public static void Show_ArgumentNullException(ArgumentNullException ex)
		{
			show("ErrorMessage.04", MessageBoxButtons.OK, MessageBoxIcon.Error, ex.Message);
		}

		/// <param name="fatal">true: das Programm wird beendet</param>
		public static void Show_Exception(Exception ex, bool fatal)
		{
			// fatal only selects the text (06 instead of 05). This method does not end the
			// program; that is left to the caller.
			show(fatal ? "ErrorMessage.06" : "ErrorMessage.05", MessageBoxButtons.OK, MessageBoxIcon.Error, ex.Message);
		}

		public static void Show_SOAPexception(string message)
		{
			show("ErrorMessage.07", MessageBoxButtons.OK, MessageBoxIcon.Warning, message);
		}

		public static void Show_SysNetWebException(string message)
		{
			show("ErrorMessage.08", MessageBoxButtons.OK, MessageBoxIcon.Warning, message);
		}

		public static void Show_UnusualException(Exception ex)
		{
			show("ErrorMessage.09", MessageBoxButtons.OK, MessageBoxIcon.Error, ex.Message);
		}

		public static void Show_SerialisationException(string text, string details)
		{
			show("ErrorMessage.10", MessageBoxButtons.OK, MessageBoxIcon.Error, text, details);
		}

		public static DialogResult Show_ExitConfirm()
		{
			return show("ErrorMessage.11", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}

		public static DialogResult Show_ExitSynchronizeConfirm()
		{
			return show("ErrorMessage.12", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}

		public static void Show_DirectXError(byte errorType)
		{
			show("ErrorMessage.13", MessageBoxButtons.OK, MessageBoxIcon.Error, errorType);
		}

		public static void Show_DirectXNotInstalled()
		{
			show("ErrorMessage.14", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		public static void Show_NoVideoOrAudio(string text)
		{
			show("ErrorMessage.15", MessageBoxButtons.OK, MessageBoxIcon.Warning, text);
		}

		public static void Show_LowDiskSpaceError(string drive)
		{
			show("ErrorMessage.16", MessageBoxButtons.OK, MessageBoxIcon.Stop, drive);
		}

		public static void Show_NesessaryDataError()
		{
			show("ErrorMessage.17", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		public static DialogResult Show_VideoDeleteHint(string appPart)
		{
			return show("ErrorMessage.18", MessageBoxButtons.YesNo, MessageBoxIcon.Question, appPart);
		}

		public static DialogResult Show_FileDeleteHint(string appPart)
		{
			return show("ErrorMessage.19", MessageBoxButtons.YesNo, MessageBoxIcon.Question, appPart);
		}

		public static DialogResult Show_DeleteAppItem(string appPart)
		{
			return show("ErrorMessage.20", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, appPart);
		}
		#endregion

		#region Meldungen mit Texten des Aufrufers
		public static DialogResult Show_MsgBoxQuestion(string text, string caption)
		{
			return showText(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}

		public static DialogResult Show_MsgBoxInformationConfirm(string text, string caption)
		{
			return showText(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
		}

		public static void Show_MsgBoxInfoHint(string text, string caption)
		{
			showText(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public static void Show_MsgBoxStopHint(string text, string caption)
		{
			showText(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
		}
		#endregion

		/// <summary>
		/// Zeigt den Text zum Schlüssel; {0}, {1} … werden durch args ersetzt.
		/// </summary>
		private static DialogResult show(string key, MessageBoxButtons buttons, MessageBoxIcon icon, params object[] args)
		{
			// Each key's array needs at least two entries: [0] is the text and [1] is the caption.
			string[] lines = LanguageResources.GetStringArray(key);
			// ¶ is replaced before string.Format runs. Literal braces in a resource text must be
			// doubled, and a placeholder with no matching arg throws FormatException.
			return showText(string.Format(lines[0].Replace("¶", Environment.NewLine), args), lines[1], buttons, icon);
		}

		private static DialogResult showText(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			// The field is copied once, so the null, disposed and thread checks all apply to the
			// same form even if MainForm is reassigned meanwhile.
			Form owner = mainForm;
			// Using a disposed form as owner would fail, so the box is shown unowned instead.
			if (owner == null || owner.IsDisposed)
				return MessageBox.Show(text, caption, buttons, icon);
			// A form may only be used from the thread that created it. Invoke runs the box on that
			// thread and blocks until the user answers, so the DialogResult still reaches the
			// calling thread.
			if (owner.InvokeRequired)
				return (DialogResult)owner.Invoke(new Func<DialogResult>(delegate { return MessageBox.Show(owner, text, caption, buttons, icon); }));
			return MessageBox.Show(owner, text, caption, buttons, icon);
		}
	}
}
