/*
 * Holds a CSS border value (style, width and optional color) that can only be set through its
 * constructors, and renders it as one "border:" declaration. Equality and hashing use all three
 * parts, and a color of Color.Empty means no color is written.
 */
using System;
using System.Drawing;

namespace NorveBex.Templates.StyleSheets
{
    public struct Border
    {
        public enum BorderStyle
        {
            Solid, Dashed, Dotted, Double, Groove, Inset, Outset, Ridge, None
        }

        private const string spacer = " ";
        private BorderStyle borderStyle;
        private HTMLSize width;
        private System.Drawing.Color color;

        /// <summary>
        /// Set once by the static constructor: style None, an HTMLSize.Empty width and no color.
        /// </summary>
        public static readonly Border Empty;

        public BorderStyle Style
        {
            get { return borderStyle; }            
        }

        public HTMLSize Width
        {
            get { return width; }            
        }

        public System.Drawing.Color Color
        {
            get { return color; }            
        }

        static Border()
        {
            Empty = new Border(BorderStyle.None, HTMLSize.Empty);
        }

        /// <summary>
        /// Constructor with 2 parameters only, sets color to System.Drawing.Color.Empty.
        /// </summary>
        /// <param name="borderStyle">border style</param>
        /// <param name="width">border width</param>
        public Border(BorderStyle borderStyle, HTMLSize width)
        {
            this.borderStyle = borderStyle;
            this.width = width;
            // Color.Empty is the marker ToString checks to leave the color out, so a border built
            // here renders without one.
            this.color = Color.Empty;            
        }

        public Border(BorderStyle borderStyle, HTMLSize width, System.Drawing.Color color)
        {
            this.borderStyle = borderStyle;
            this.width = width;
            this.color = color;
        }

        public static bool operator ==(Border left, Border right)
        {
            if (left.Style == right.Style
             && left.Width == right.Width
             && left.Color == right.Color)                
            {
                return true;
            }
            return false;
        }

        public static bool operator !=(Border left, Border right)
        {
            return !(left == right);
        }
        
        public override bool Equals(object obj)
        {
            // Equals matches the == operator on the same three fields; any object that is not a
            // Border, null included, gives false.
            if (obj is Border)
            {
                Border border = (Border)obj;
                if (borderStyle == border.Style
                 && width       == border.Width
                 && color       == border.Color)
                {
                    return true;
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            // XOR of the three field hashes keeps equal borders hashing equal, as Equals requires.
            return borderStyle.GetHashCode() ^ width.GetHashCode() ^ color.GetHashCode();
        }

        public override string ToString()
        {
            string value = string.Empty;
            // Width comes before the lowercased style name, so a Dashed border gives "border:
            // <width> dashed".
            value += "border: " + width.GetValue(true) + spacer + borderStyle.ToString().ToLower();
            // Only a color equal to Color.Empty is skipped; StyleSheet.GetHtmlColor formats every
            // other color.
            if (color != System.Drawing.Color.Empty)
            {
                value += spacer + StyleSheet.GetHtmlColor(color);
            }
            // The trailing semicolon closes the declaration.
            value += ";";
            return value;
        }
    }
    // http://www.w3.org/TR/CSS/
    // http://www.w3.org/TR/REC-CSS1
}
