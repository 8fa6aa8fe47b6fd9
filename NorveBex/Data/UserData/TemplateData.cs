/*
 * Display settings for a template identified by a number: web font and size, three colors, and a
 * resource name. Instances sort by number through CompareTo, which TemplateDataEnumerator relies
 * on. They serialize through ISerializable using keys from ResumeItems, so they share that enum's
 * numbering with other resume data.
 */
namespace NorveBex.Data.UserData
{
	using System;
	using System.Drawing;
	using System.Runtime.Serialization;

	using NorveBex.Core;
	using NorveBex.SerialisationItems;

	[Serializable]
	[solmerel.NET.Serialisation.AltSerialize.PermanentTypeIDAttribute((int)SerializionObjects.TemplateData)]
	public class TemplateData : IComparable, ISerializable
	{
		private readonly int number;
		private WebFont webFont;
		private byte webFontSize;
		private Color titleBackroundColor;
		private Color videoBackroundColor;
		private Color videoForegroundColor;
		private string resourceName;

		/// <summary>
		/// Point sizes indexed by WebFontSize - 1, fifteen entries in all.
		/// </summary>
		private static float[] FONT_SIZES = new float[]{1.5F, 2.25F, 3.0F, 3.75F, 5.25F, 6.0F, 7.0F, 8.25F, 9.0F, 9.75F, 11.25F, 12.0F, 12.75F, 14.0F, 25.0F};

		public int Number
		{
			get { return number; }
		}	
		public WebFont WebFont
		{
			get { return webFont; }
			set { webFont = value; }
		}
		public byte WebFontSize
		{
			get { return webFontSize; }
			set { webFontSize = value; }
		}
		public float WebFontFloatSize
		{
			// WebFontSize 0 and 1 both give 1.5F, and 12 gives index 11, which is 12.0F. Sizes
			// above 15 run past the array and throw IndexOutOfRangeException.
			get { return FONT_SIZES[(this.webFontSize > 0) ? webFontSize - 1 : 0];}
		}
		public Color TitleBackgroundColor
		{
			get { return titleBackroundColor; }
			set { titleBackroundColor = value; }
		}
		public Color VideoBackgroundColor
		{
			get { return videoBackroundColor; }
			set { videoBackroundColor = value; }
		}
		public Color VideoForegroundColor
		{
			get { return videoForegroundColor; }
			set { videoForegroundColor = value; }
		}
		public string ResourceName
		{
			get { return resourceName; }
			set { resourceName = value; }
		}
		
		public TemplateData(int number, WebFont webFont, byte webFontSize, Color titleBackroundColor, Color videoBackroundColor,
			Color videoForegroundColor, string resourceName)
		{
			// Numbers start at 1; zero or negative values are rejected.
			if (number < 1)
				throw new ArgumentException("number");

			this.number = number;
			this.webFont = webFont;
			this.webFontSize = webFontSize;
			this.titleBackroundColor = titleBackroundColor;
			this.videoBackroundColor = videoBackroundColor;
			this.videoForegroundColor = videoForegroundColor;
			this.resourceName = resourceName;
		}

		protected TemplateData(SerializationInfo info, StreamingContext context)
		{
			// Missing entries fall back to number -1, WebFont.Default, size 12, white title and
			// video backgrounds, black foreground, and resource "en". The -1 default is not
			// checked the way the public constructor checks number. Keys come from ResumeItems,
			// e.g. TemplateConfigNumber is written as "8".
			number = (int)Serializer.GetSerializedItem(info, ((byte)ResumeItems.TemplateConfigNumber).ToString(), -1);
			webFont = (WebFont)Serializer.GetSerializedItem(info, ((byte)ResumeItems.WebFont).ToString(), WebFont.Default);
			webFontSize = (byte)Serializer.GetSerializedItem(info, ((byte)ResumeItems.WebFontSize).ToString(), ((byte)12));
			titleBackroundColor = (Color)Serializer.GetSerializedItem(info, ((byte)ResumeItems.TitleBackroundColor).ToString(), Color.White);
			videoBackroundColor = (Color)Serializer.GetSerializedItem(info, ((byte)ResumeItems.VideoBackroundColor).ToString(), Color.White);
			videoForegroundColor = (Color)Serializer.GetSerializedItem(info, ((byte)ResumeItems.VideoForegroundColor).ToString(), Color.Black);
			resourceName = (string)Serializer.GetSerializedItem(info, ((byte)ResumeItems.ResourceName).ToString(), "en");
		}
		
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			info.AddValue(((byte)ResumeItems.TemplateConfigNumber).ToString(), number);
			info.AddValue(((byte)ResumeItems.WebFont).ToString(), webFont);
			info.AddValue(((byte)ResumeItems.WebFontSize).ToString(), webFontSize);
			info.AddValue(((byte)ResumeItems.TitleBackroundColor).ToString(), titleBackroundColor);
			info.AddValue(((byte)ResumeItems.VideoBackroundColor).ToString(), videoBackroundColor);
			info.AddValue(((byte)ResumeItems.VideoForegroundColor).ToString(), videoForegroundColor);
			info.AddValue(((byte)ResumeItems.ResourceName).ToString(), resourceName);
		}

		#region IComparable Members
		
		/// <summary>
		/// Compares numbers only; any other object, including null, counts as equal and gives 0.
		/// </summary>
		public int CompareTo(object obj)
		{
			int ret = 0;

			if (obj is TemplateData)
			{
				ret = this.number.CompareTo(((TemplateData)obj).Number);
			}

			return ret;
		}
		#endregion
	}
}
