/*
 * Pairs a System.Drawing font with a CSS font-family fallback list, offering six preset pairs and
 * conversions to and from a font name. Each preset property builds a new Font on every read, so
 * WebFonts returns fresh instances, while Default keeps one Verdana instance built when the type
 * initialises. Serialization writes the font and string under the keys "0" and "1", and the
 * serialization constructor reads them back under the same keys.
 */
using System;
using System.Runtime.Serialization;
using System.Drawing;

using solmerel.NET.Serialisation.AltSerialize;

namespace NorveBex.Data.UserData
{
	[Serializable, PermanentTypeID(13)]
	public struct WebFont : ISerializable
	{
		const float DEFAULT_FONT_SIZE = 8.25f;

		Font font;
		string value;

		[NonSerialized]
		public static readonly WebFont Default = Verdana;

		public Font Font { get { return this.font; } }
		public string Value { get { return this.value; } }

		#region Fonts

		public static WebFont Arial { get { return new WebFont(new System.Drawing.Font("Arial", DEFAULT_FONT_SIZE), "Arial, Helvetica, sans-serif"); } }
		public static WebFont CourierNew { get { return new WebFont(new System.Drawing.Font("Courier New", DEFAULT_FONT_SIZE), "Courier New, Courier, mono"); } }
		public static WebFont Geneva { get { return new WebFont(new System.Drawing.Font("Geneva", DEFAULT_FONT_SIZE), "Geneva, Arial, Helvetica, sans-serif"); } }
		public static WebFont Georgia { get { return new WebFont(new System.Drawing.Font("Georgia", DEFAULT_FONT_SIZE), "Georgia, Times New Roman, Times, serif"); } }
		public static WebFont TimesNewRoman { get { return new WebFont(new System.Drawing.Font("Times New Roman", DEFAULT_FONT_SIZE), "Times New Roman, Times, serif"); } }
		public static WebFont Verdana { get { return new WebFont(new System.Drawing.Font("Verdana", DEFAULT_FONT_SIZE), "Verdana, Arial, Helvetica, sans-serif"); } }

		#endregion

		public static WebFont[] WebFonts {
			get {
				WebFont[] fonts = new WebFont[] {
					Arial,
                	CourierNew,
                	Geneva,
                	Georgia,
                	TimesNewRoman,
                	Verdana,
				};
				return fonts;
			}
		}

		public WebFont(Font font, string value)
		{
			this.font = font;
			this.value = value;
		}

		public WebFont(SerializationInfo info, StreamingContext context)
		{
			// These keys must match those written in GetObjectData, or deserialization cannot find
			// the values.
			this.font = (Font) info.GetValue((0).ToString(), typeof(Font));
			this.value = info.GetString((1).ToString());
		}

		#region ISerializable Members

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue((0).ToString(), this.font);
			info.AddValue((1).ToString(), this.value);
		}

		#endregion

		#region Operators

		public static bool operator ==(WebFont left, WebFont right)
		{
			// Font has no overloaded ==, so this compares Font references; two separate reads of
			// Arial therefore compare unequal even though their names and lists match.
			if (left.font == right.font
				&& left.value == right.Value)
				return true;

			return false;
		}

		public static bool operator !=(WebFont left, WebFont right)
		{
			return !(left == right);
		}

		public static explicit operator string(WebFont webFont)
		{
			// Gives only the family name, not the CSS list, so converting back finds the preset
			// whose Font.Name matches.
			return webFont.Font.Name;
		}

		public static implicit operator WebFont(string fontName)
		{
			// Returns the first preset whose name matches exactly; any other name, for example
			// "Tahoma", falls through to Default, which is Verdana.
			foreach (WebFont font in WebFonts)
			{
				if (font.Font.Name == fontName)
					return font;
			}

			return Default;
		}

		#endregion

		#region Object Overrides

		public override bool Equals(object obj)
		{
			if (obj is WebFont)
			{
				WebFont webFont = (WebFont)obj;
				if (this == webFont)
					return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// Combines both parts, so values equal under == share a Font reference and equal
			// strings, and so get the same hash.
			return this.font.GetHashCode() ^ this.value.GetHashCode();
		}

		#endregion
	}
}
