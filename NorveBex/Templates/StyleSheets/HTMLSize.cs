namespace NorveBex.Templates.StyleSheets
{
	/// <summary>
	/// A size is one integer plus one unit: each constructor sets the unit kind it receives and
	/// puts None in the other field. Because Inch and FontSize are the zero members of their enums,
	/// default(HTMLSize) reads as 0 inches, not as Empty.
	/// </summary>
	public struct HTMLSize
	{
		private HTMLSize.AbsoluteSize absoluteSize;

		private HTMLSize.RelativeSize relativeSize;

		private int value;

		/// <summary>
		/// Both unit fields are None and the value is 0, so GetValue returns null for it with
		/// either argument.
		/// </summary>
		public static readonly HTMLSize Empty;

		static HTMLSize()
		{
		    HTMLSize.Empty = new HTMLSize(HTMLSize.AbsoluteSize.None, 0);
		}

		public HTMLSize(HTMLSize.AbsoluteSize absoluteSize, int value)
		{
		    this.absoluteSize = absoluteSize;
		    this.relativeSize = HTMLSize.RelativeSize.None;
		    this.value = value;
		}

		public HTMLSize(HTMLSize.RelativeSize relativeSize, int value)
		{
		    this.relativeSize = relativeSize;
		    this.absoluteSize = HTMLSize.AbsoluteSize.None;
		    this.value = value;
		}

		/// <summary>
		/// Returns the number followed by its CSS unit suffix, or null when no unit is set; for
		/// example, Pixel with 12 gives "12px".
		/// </summary>
		public string GetValue(bool createIfZero)
		{
		    // The condition reduces to createIfZero || value > 0, so with false a value of 0 or
		    // below yields null, while with true a 0 Point size yields "0pt".
		    if ((!createIfZero && this.value > 0) || createIfZero)
		    {
		        // The absolute unit is checked first, and the constructors leave only one of the
		        // two unit fields set.
		        if (this.absoluteSize != HTMLSize.AbsoluteSize.None)
		        {
		            switch (this.absoluteSize)
		            {
		                case HTMLSize.AbsoluteSize.Inch:
		                    return this.value.ToString() + "in";
		                case HTMLSize.AbsoluteSize.Zentimeter:
		                    return this.value.ToString() + "cm";
		                case HTMLSize.AbsoluteSize.Millimeter:
		                    return this.value.ToString() + "mm";
		                case HTMLSize.AbsoluteSize.Point:
		                    return this.value.ToString() + "pt";
		                case HTMLSize.AbsoluteSize.Pica:
		                    return this.value.ToString() + "pc";
		            }
		        }
		        else if (this.relativeSize != HTMLSize.RelativeSize.None)
		        {
		            switch (this.relativeSize)
		            {
		                case HTMLSize.RelativeSize.FontSize:
		                    return this.value.ToString() + "em";
		                case HTMLSize.RelativeSize.FontHight:
		                    return this.value.ToString() + "ex";
		                case HTMLSize.RelativeSize.Pixel:
		                    return this.value.ToString() + "px";
		                case HTMLSize.RelativeSize.Percentage:
		                    return this.value.ToString() + "%";
		            }
		        }
		    }

		    return null;
		}

		/// <summary>
		/// Sizes are equal only when both unit fields and the value match, so 12 px and 12 pt
		/// differ.
		/// </summary>
		public static bool operator ==(HTMLSize left, HTMLSize right)
		{
		    if (left.absoluteSize == right.absoluteSize && left.relativeSize == right.relativeSize && left.value == right.value)
		    {
		        return true;
		    }
		    return false;
		}

		public static bool operator !=(HTMLSize left, HTMLSize right)
		{
		    return !(left == right);
		}

		public override bool Equals(object obj)
		{
		    if (obj is HTMLSize)
		    {
		        HTMLSize hTMLSize = (HTMLSize)obj;
		        if (this == hTMLSize)
		        {
		            return true;
		        }
		    }
		    return false;
		}

		/// <summary>
		/// XORs the same three fields that == compares, so equal sizes hash alike.
		/// </summary>
		public override int GetHashCode()
		{
		    return this.absoluteSize.GetHashCode() ^ this.relativeSize.GetHashCode() ^ this.value.GetHashCode();
		}

		public enum AbsoluteSize
		{
			Inch,
			Zentimeter,
			Millimeter,
			Point,
			Pica,
			/// <summary>
			/// None is the last member, so it is not the enum's zero value.
			/// </summary>
			None
		}

		public enum RelativeSize
		{
			FontSize,
			FontHight,
			Pixel,
			Percentage,
			None
		}
	}
}
