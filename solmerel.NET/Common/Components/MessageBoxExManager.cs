using System;
using System.Collections;
using System.Resources;

namespace solmerel.NET.Common.Components
{
	/// <summary>
	/// Creates named message boxes and keeps the localized texts of the standard buttons.
	/// </summary>
	public static class MessageBoxExManager
	{
		private static Hashtable s_messageBoxes = new Hashtable();
		private static Hashtable s_standardButtonsText = new Hashtable();

		static MessageBoxExManager()
		{
			LoadResources();
		}

		/// <summary>
		/// Creates a message box under a name; a box of the same name is replaced.
		/// </summary>
		public static MessageBoxEx CreateMessageBox(string name)
		{
			MessageBoxEx messageBox = new MessageBoxEx();
			s_messageBoxes[name] = messageBox;
			return messageBox;
		}

		/// <summary>
		/// Removes the message box of that name.
		/// </summary>
		public static void DeleteMessageBox(string name)
		{
			s_messageBoxes.Remove(name);
		}

		/// <summary>
		/// Loads the texts of the standard buttons in the current UI culture, e.g. after the user
		/// changed the language.
		/// </summary>
		public static void LoadResources()
		{
			ResourceManager rm = new ResourceManager(typeof(MessageBoxExManager));
			foreach (string button in Enum.GetNames(typeof(MessageBoxExButtons)))
			{
				s_standardButtonsText[button] = rm.GetString(button);
			}
		}

		/// <summary>
		/// Gets the localized text of a standard button.
		/// </summary>
		internal static string GetLocalizedString(MessageBoxExButtons button)
		{
			return (string)s_standardButtonsText[button.ToString()];
		}
	}
}
