/*
 * Holds the settings of one CSS rule and renders them as text. The constructor marks sizes, colors
 * and the border with their Empty values. ToString writes the selector and a brace, then one
 * tab-indented "name: value;" line for each setting that differs from its Empty or default value,
 * then a closing brace. Unset strings stay null and are dropped by addCSSItem, and a Regular font
 * weight is left out, so a new sheet renders as just "name{" and "}".
 */
using System;
using NorveBex.Core;
using System.Drawing;

namespace NorveBex.Templates.StyleSheets
{
	public class StyleSheet
	{
		#region members
        /// <summary>
        /// Gives two lowercase hex digits per byte; for example, 10 gives "0a".
        /// </summary>
        private const string _tupelFormat = "{0:x2}";
		/// <summary>
		/// Written verbatim as the selector and set only by the constructor.
		/// </summary>
		private string sheetName;
		private string font_Family;
		private string text_Align;
		private string vertical_Align;

		private FontStyle font_Weight;

		private HTMLSize width;
		private HTMLSize height;
		private HTMLSize margin;
		private HTMLSize font_Size;

		private Color foreground_Color;
		private Color background_Color;

		private Border border;
		#endregion
		#region properties
		public string SheetName
		{
			get
			{
				return this.sheetName;
			}
		}
		public HTMLSize Font_Size
		{
			get
			{
				return this.font_Size;
			}
			set
			{
				this.font_Size = value;
			}
		}
		public FontStyle Font_Weight
		{
			get
			{
				return this.font_Weight;
			}
			set
			{
				this.font_Weight = value;
			}
		}
		public string Font_Family
		{
			get
			{
				return this.font_Family;
			}
			set
			{
				this.font_Family = value;
			}
		}
		public string Text_Align
		{
			get
			{
				return this.text_Align;
			}
			set
			{
				this.text_Align = value;
			}
		}
		public string Vertical_Align
		{
			get
			{
				return this.vertical_Align;
			}
			set
			{
				this.vertical_Align = value;
			}
		}
		public HTMLSize Width
		{
			get
			{
				return this.width;
			}
			set
			{
				this.width = value;
			}
		}
		public HTMLSize Height
		{
			get
			{
				return this.height;
			}
			set
			{
				this.height = value;
			}
		}
		public HTMLSize Margin
		{
			get
			{
				return this.margin;
			}
			set
			{
				this.margin = value;
			}
		}
		public Color Foreground_Color
		{
			get
			{
				return this.foreground_Color;
			}
			set
			{
				this.foreground_Color = value;
			}
		}
		public Color Background_Color
		{
			get
			{
				return this.background_Color;
			}
			set
			{
				this.background_Color = value;
			}
		}
		public Border Border
		{
			get
			{
				return this.border;
			}
			set
			{
				this.border = value;
			}
		}
		#endregion
		#region constructors
		/// <summary>
		/// font_Weight is not set here, so it starts as FontStyle.Regular, the zero value, which
		/// ToString treats as unset.
		/// </summary>
		public StyleSheet(string Name)
		{
			this.sheetName = Name;
			this.foreground_Color = Color.Empty;
			this.background_Color = Color.Empty;
			this.width = HTMLSize.Empty;
			this.height = HTMLSize.Empty;
			this.margin = HTMLSize.Empty;
			this.font_Size = HTMLSize.Empty;
            this.border = Templates.StyleSheets.Border.Empty;
		}
		#endregion
		#region ToString()
		/// <summary>
		/// This method translates a collor to the hex representation for HTML
		/// </summary>
		/// <param name="color">Color to be converted</param>
		/// <returns>HTML-color string</returns>
		public static string GetHtmlColor(System.Drawing.Color color)
		{
            // Only red, green and blue are written, so alpha is dropped. For example, red 255,
            // green 128 and blue 0 give "#ff8000".
            string returnValue = "#";
            returnValue += string.Format(_tupelFormat, color.R);
            returnValue += string.Format(_tupelFormat, color.G);
            returnValue += string.Format(_tupelFormat, color.B);
            return returnValue;
		}
		/// <summary>
		/// This method adds a CSS item to the string
		/// </summary>
		/// <param name="returnString">String containing the CSS code</param>
		/// <param name="Name">Name of the CSS attribute</param>
		/// <param name="value">Value of the CSS attribute</param>
		private void addCSSItem(ref string returnString, String Name, Object value)
		{
            // Null means unset. An empty string is not null and still writes a line such as
            // "font-family: ;". Values that are not strings are turned into text by concatenation,
            // which uses their ToString.
            if (value != null)
            {
                returnString += "\t" + Name + ": " + value + ";" + System.Environment.NewLine;
            }
		}
		public override string ToString()
		{
            string returnString = String.Empty;
            returnString += sheetName + '{' + System.Environment.NewLine;
			// Each size is compared against HTMLSize.Empty, the value the constructor uses to mark
			// it unset.
			if(font_Size != HTMLSize.Empty)
			{
				addCSSItem(ref returnString, "font-size", font_Size.GetValue(false));
			}
            if (font_Weight != FontStyle.Regular)
            {
                // Writes the enum's text; for example, FontStyle.Bold gives "font-weight: Bold".
                addCSSItem(ref returnString, "font-weight", font_Weight);
            }
			addCSSItem(ref returnString, "font-family", font_Family);
			addCSSItem(ref returnString, "text-align", text_Align);
			addCSSItem(ref returnString, "vertical-align", vertical_Align);		
			if(width != HTMLSize.Empty)
			{
				addCSSItem(ref returnString, "width", width.GetValue(false));
			}
			if(height != HTMLSize.Empty)
			{
				addCSSItem(ref returnString, "height", height.GetValue(false));
			}
			if(margin != HTMLSize.Empty)
			{
				// Margin is the only size that passes true to GetValue.
				addCSSItem(ref returnString, "margin", margin.GetValue(true));
			}
			if(foreground_Color != Color.Empty)
			{
				addCSSItem(ref returnString, "color", GetHtmlColor(foreground_Color));
			}
			if(background_Color != Color.Empty)
			{
				addCSSItem(ref returnString, "background-color", GetHtmlColor(background_Color));
			}
            if (border != Templates.StyleSheets.Border.Empty)
            {
                // The border's text is written as-is after a tab, with no name, colon or semicolon
                // added here.
                returnString += "\t" + border.ToString() + System.Environment.NewLine;
            }
            returnString += '}' + System.Environment.NewLine;
			return returnString;
		}
		#endregion
	}
}
