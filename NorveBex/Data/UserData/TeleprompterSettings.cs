/*
 * Keeps the teleprompter's appearance and window placement: highlighter flag, TeleprompterMode,
 * font size, text and background colors, scroll speed, and window size and location. The
 * parameterless constructor supplies defaults, and the other constructor sets every field
 * directly. GetObjectData writes the eight values under keys "0" to "7", storing the mode as a
 * byte. The deserializing constructor reads them back, using the parameterless constructor's
 * defaults as fallbacks.
 */
using System;
using System.Runtime.Serialization;
using solmerel.NET.Serialisation.AltSerialize;
using System.Drawing;
using solmerel.NET.Common.Controls.Teleprompter;

namespace NorveBex.Data.UserData
{
    [PermanentTypeID(14)]
    public class TeleprompterSettings : ISerializable
    {
        /// <summary>
        /// DEFAULT_SCROLL_SPEED is a byte but must fit the sbyte range -128 to 127, because the
        /// field is an sbyte. A value above 127 would make Convert.ToSByte throw OverflowException
        /// and would stop the constant (sbyte) cast in the deserializing constructor from
        /// compiling.
        /// </summary>
        const byte DEFAULT_FONT_SIZE = 30;
        const byte DEFAULT_SCROLL_SPEED = 90;

        bool m_displayHighlighter;
        TeleprompterMode m_mode;
        byte m_fontSize;
        Color m_contentForeColor;
        Color m_contentBackColor;
        sbyte m_scrollSpeed;
        Size m_formSize;
        Point m_formLocation;

        #region Properties
        public bool DisplayHighlighter
        {
            get { return m_displayHighlighter; }
            set { m_displayHighlighter = value; }
        }
        public TeleprompterMode Mode
        {
            get { return m_mode; }
            set { m_mode = value; }
        }
        public byte FontSize
        {
            get { return m_fontSize; }
            set { m_fontSize = value; }
        }
        public Color ContentForeColor
        {
            get { return m_contentForeColor; }
            set { m_contentForeColor = value; }
        }
        public Color ContentBackColor
        {
            get { return m_contentBackColor; }
            set { m_contentBackColor = value; }
        }
        public sbyte ScrollSpeed
        {
            get { return m_scrollSpeed; }
            set { m_scrollSpeed = value; }
        }
        public Size FormSize
        {
            get { return m_formSize; }
            set { m_formSize = value; }
        } 
        public Point FormLocation
        {
            get { return m_formLocation; }
            set { m_formLocation = value; }
        } 
        #endregion

        public TeleprompterSettings()
        {
            this.m_displayHighlighter = true;
            this.m_mode = TeleprompterMode.Center;
            this.m_fontSize = DEFAULT_FONT_SIZE;
            this.m_contentForeColor = Color.White;
            this.m_contentBackColor = Color.Black;
            this.m_scrollSpeed = Convert.ToSByte(DEFAULT_SCROLL_SPEED);
            // Size.Empty and Point.Empty are all zeros, the same values used as fallbacks when
            // loading.
            this.m_formSize = Size.Empty;
            this.m_formLocation = Point.Empty;
        }

        public TeleprompterSettings(bool displayHighlighter, TeleprompterMode mode, byte fontSize, Color contentForeColor, Color contentBackColor, sbyte scrollSpeed, Size formSize, Point formLocation)
        {
            this.m_displayHighlighter = displayHighlighter;
            this.m_mode = mode;
            this.m_fontSize = fontSize;
            this.m_contentForeColor = contentForeColor;
            this.m_contentBackColor = contentBackColor;
            this.m_scrollSpeed = scrollSpeed;
            this.m_formSize = formSize;
            this.m_formLocation = formLocation;
        }

        #region Serialisation
        protected TeleprompterSettings(SerializationInfo info, StreamingContext context)
        {
            this.m_displayHighlighter = (bool)Serializer.GetSerializedItem(info, 0.ToString(), true);
            // The mode round-trips as a byte: the stored object is unboxed as a byte and then cast
            // to the enum. The fallback is cast to byte so that unboxing succeeds when key 1 is
            // missing.
            this.m_mode = (TeleprompterMode)(byte)Serializer.GetSerializedItem(info, 1.ToString(), (byte)TeleprompterMode.Center);
            // DEFAULT_FONT_SIZE is a byte constant, so the boxed fallback matches the (byte)
            // unboxing.
            this.m_fontSize = (byte)Serializer.GetSerializedItem(info, 2.ToString(), DEFAULT_FONT_SIZE);
            // Color, Size and Point are stored whole and unboxed back to the same struct types.
            this.m_contentForeColor = (Color)Serializer.GetSerializedItem(info, 3.ToString(), Color.White);
            this.m_contentBackColor = (Color)Serializer.GetSerializedItem(info, 4.ToString(), Color.Black);
            // The fallback is boxed as an sbyte to match the unboxing cast.
            this.m_scrollSpeed = (sbyte)Serializer.GetSerializedItem(info, 5.ToString(), (sbyte)DEFAULT_SCROLL_SPEED);
            this.m_formSize = (Size)Serializer.GetSerializedItem(info, 6.ToString(), Size.Empty);
            this.m_formLocation = (Point)Serializer.GetSerializedItem(info, 7.ToString(), Point.Empty);
        }

        /// <summary>
        /// Public rather than explicit, unlike the other classes here, so it can also be called
        /// directly. Its key numbers must stay matched with the constructor above.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(0.ToString(), this.m_displayHighlighter);
            info.AddValue(1.ToString(), (byte)this.m_mode);
            info.AddValue(2.ToString(), this.m_fontSize);
            info.AddValue(3.ToString(), this.m_contentForeColor);
            info.AddValue(4.ToString(), this.m_contentBackColor);
            info.AddValue(5.ToString(), this.m_scrollSpeed);
            info.AddValue(6.ToString(), this.m_formSize);
            info.AddValue(7.ToString(), this.m_formLocation);
        }
        #endregion
    }
}
