using System;
using System.Windows.Forms;
using System.Text;
using System.Collections;

namespace NorveBex.Templates {
	/// <summary>
	/// Represents a menu with multiple encodings
	/// </summary>
	[System.ComponentModel.DesignerCategory("Code")] // Effects the designer support
	public class EncodingsMenuItem : MenuItem {

		/// <summary>
		/// Handles changing of the selected encoding.
		/// </summary>
		public delegate void EncodingChangedHandler(object sender, EncodingChangedEventArgs e);

		/// <summary>
		/// When encoding is changed.
		/// </summary>
		public class EncodingChangedEventArgs : EventArgs {
			private readonly EncodingMenuItem encodingMenuItem;

			/// <summary>
			/// Gets the EncodingMenuItem that was selected.
			/// </summary>
			public EncodingMenuItem EncodingMenuItem {
				get { return this.encodingMenuItem; }
			}

			public EncodingChangedEventArgs(EncodingMenuItem encodingMenuItem) {
				this.encodingMenuItem = encodingMenuItem;
			}
		}

		/// <summary>
		/// Represents an encoding menu item.
		/// </summary>
		public class EncodingMenuItem : MenuItem {
			private readonly Encoding encoding;
			public static readonly EncodingMenuItem Automatic;

			/// <summary>
			/// Initializes Automatic.
			/// </summary>
			static EncodingMenuItem() {
				Automatic = new EncodingMenuItem("(Automatic)");
			}

			/// <summary>
			/// Creates Automatic.
			/// </summary>
			/// <param name="Text"></param>
			private EncodingMenuItem(string Text)
				: base(Text) {
			}

			/// <summary>
			/// Gets the encoding associated with the Visual MenuItem.
			/// </summary>
			public Encoding Encoding {
				get { return this.encoding; }
			}

			internal EncodingMenuItem(Encoding encoding)
				: base(encoding.EncodingName) {
				this.encoding = encoding;
			}
		}

		/// <summary>
		/// Returns an instance of EncodingsMenuItem.
		/// </summary>
		public static EncodingsMenuItem GetInstance {
			get {
				if (encodingsMenuItem == null)
					lock (syncRoot)
						encodingsMenuItem = new EncodingsMenuItem();
				return encodingsMenuItem;
			}
		}

		/// <summary>
		/// Whether instance has already been initialized.
		/// </summary>
		public static bool InstanceExists {
			get { return encodingsMenuItem != null; }
		}

		/// <summary>
		/// Disposed with the main window (or by the start's finally): the next GetInstance makes a new one.
		/// </summary>
		protected override void Dispose(bool disposing) {
			encodingsMenuItem = null;
			base.Dispose(disposing);
		}

		private static volatile EncodingsMenuItem encodingsMenuItem;
		private static object syncRoot = new object();
		private Encoding[] encodings;
		private ArrayList codepageList;

		/// <summary>
		/// Event raised when the encoding is changed.
		/// </summary>
		public static event EncodingChangedHandler EncodingChanged;

		/// <summary>
		/// Raises the EncodingChanged event.
		/// </summary>
		/// <param name="e"></param>
		private void OnEncodingChanged(EncodingChangedEventArgs e) {
			if (EncodingChanged != null)
				EncodingChanged(this, e);
		}

		private Encoding selectedEncoding;

		/// <summary>
		/// Gets the selected encoding.  If the selected encoding is automatic then
		/// SelectedEncoding returns null.
		/// </summary>
		public Encoding SelectedEncoding {
			get { return this.selectedEncoding; }
		}

		/// <summary>
		/// Creates a new EncodingsMenuItem.
		/// </summary>
		private EncodingsMenuItem()
			: base("Encoding") {
			initEncodings();
			setEncodings();
			generateMenuItems();
		}

		/// <summary>
		/// Initializes Encodings.
		/// </summary>
		private void initEncodings() {
			// Sized one slot larger than codepageList holds, so the last slot stays null and is
			// skipped when the menu items are built.
			encodings = new Encoding[18];
			codepageList = new ArrayList(encodings.Length);
			// Order here is the order of the menu after Automatic. A code page the machine cannot
			// supply does not get an item.
			codepageList.Add(65001);
			codepageList.Add(1200);
			codepageList.Add(28591);
			codepageList.Add(28592);
			codepageList.Add(28593);
			codepageList.Add(28594);
			codepageList.Add(28595);
			codepageList.Add(28596);
			codepageList.Add(28597);
			codepageList.Add(28598);
			codepageList.Add(28599);
			codepageList.Add(20284);
			codepageList.Add(50220);
			codepageList.Add(936);
			codepageList.Add(950);
			codepageList.Add(50225);
			codepageList.Add(874);
		}

		/// <summary>
		/// Sets containing Encoding for each slot in the Encodings array.
		/// </summary>
		private void setEncodings() {
			for (int i = 0; i < codepageList.Count; i++) {
				try { 
					// Unboxing to int works only because every entry added above is an int
					// literal; adding another numeric type would throw InvalidCastException here.
					encodings[i] = Encoding.GetEncoding((int)codepageList[i]);
				} catch (Exception e) when (e is ArgumentException || e is NotSupportedException) {
					// not installed on this computer.
					encodings[i] = null;
				}
			}
		}

		/// <summary>
		/// Initializes each MenuItem adding it to the MenuItems collection.
		/// </summary>
		private void generateMenuItems() {
			// Add automatic
			EncodingMenuItem menuItem = EncodingMenuItem.Automatic;
			// Automatic is a single static item with a null Encoding, so choosing it sets
			// Template.Encoding to null.
			menuItem.Click += new EventHandler(menuItem_Click);
			menuItem.Checked = true;
			this.MenuItems.Add(menuItem);
			// Add rest of encodings
			foreach (Encoding encoding in encodings) {
				// Skips empty slots and code pages that are not installed, so neither
				// gets a menu entry.
				if (encoding != null) {
					menuItem = new EncodingMenuItem(encoding);
					menuItem.Click += new EventHandler(menuItem_Click);
					this.MenuItems.Add(menuItem);
				}
			}
			// The lookup tables are needed only while building; items keep their own Encoding
			// references.
			codepageList.Clear();
			codepageList = null;
			encodings = null;
		}

		/// <summary>
		/// When an EncodingMenuItem is clicked, the Encoding is set and the encoding
		/// event is raised.
		/// </summary>
		private void menuItem_Click(object sender, EventArgs e) {
			// Every item in this menu is an EncodingMenuItem wired to this handler, so the cast
			// holds for clicks from this menu.
			EncodingMenuItem emi = (EncodingMenuItem) sender;
			// set resume encoding
			Template.Encoding = emi.Encoding;
			// if the clicked is not check, check it.
			if (!emi.Checked) {
				emi.Checked = true;
				// uncheck all other items.
				foreach (MenuItem mi in this.MenuItems)
					if (mi != emi)
						mi.Checked = false;
			}
			// When the click comes from SetEncoding, the check marks and Template.Encoding change,
			// but selectedEncoding and EncodingChanged stay as they were.
			if (setEncoding) return;

			// Raise selectedEncodingChanged
			if (emi.Equals(EncodingMenuItem.Automatic))
				selectedEncoding = null;
			else
				selectedEncoding = emi.Encoding;
			OnEncodingChanged(new EncodingChangedEventArgs(emi));
		}

		private bool setEncoding = false;
        /// <summary>
        /// Selects the encoding with the given web name without raising EncodingChanged.
        /// </summary>
        /// <param name="Encoding"></param>
		public void SetEncoding(string Encoding) {
			// The loop variable casts each child to EncodingMenuItem, which holds because only
			// those are added. Automatic has no Encoding and is skipped before WebName is read.
			foreach (EncodingMenuItem emi in this.MenuItems) {
				if (!emi.Equals(EncodingMenuItem.Automatic))
					if (emi.Encoding.WebName == Encoding.ToLower()) {
						// The flag is set only around the synchronous PerformClick so the handler
						// knows not to raise the event.
						setEncoding = true;
						emi.PerformClick();
						setEncoding = false;
						return;
					}
			}
			// Thrown when no item has the given web name, including code pages that were not
			// available when the menu was built.
			throw new InvalidOperationException(
				"The expected encoding does not exist or is not installed on this computer!");
		}
	}
}
