// Stand-in for the Internet Explorer ActiveX control (AxSHDocVw.AxWebBrowser), its small DOM
// (mshtml) and SHDocVw.InternetExplorer: Mono has no AxHost or COM. The control loads a local
// page, raises DocumentComplete, offers the DOM that the teleprompter uses (the div "Content",
// its style, offset and scroll sizes, window.scroll) and draws the Content text, or the page's
// plain text, with that font size, colours and scroll offset. No HTML layout beyond that.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace AxSHDocVw
{
	public delegate void DWebBrowserEvents2_DocumentCompleteEventHandler(object sender, DWebBrowserEvents2_DocumentCompleteEvent e);

	public class DWebBrowserEvents2_DocumentCompleteEvent
	{
		public object pDisp;
		public object uRL;

		public DWebBrowserEvents2_DocumentCompleteEvent(object pDisp, object uRL)
		{
			this.pDisp = pDisp;
			this.uRL = uRL;
		}
	}

	public class AxWebBrowser : Control, ISupportInitialize
	{
		private mshtml.HTMLDocumentClass document;

		public event DWebBrowserEvents2_DocumentCompleteEventHandler DocumentComplete;

		public AxWebBrowser()
		{
			SetStyle(ControlStyles.ResizeRedraw, true);
		}

		public object Document
		{
			get { return document; }
		}

		public virtual void Navigate(string url)
		{
			// Unlike the real control, a missing file gives an empty page here, not an error page.
			string path = url.StartsWith("file:") ? new Uri(url).LocalPath : url;
			string html = File.Exists(path) ? File.ReadAllText(path) : string.Empty;

			document = new mshtml.HTMLDocumentClass(this, html);
			Invalidate();

			// DocumentComplete is raised before Navigate returns; the real control raises it
			// later, from the message loop.
			if (DocumentComplete != null)
				DocumentComplete(this, new DWebBrowserEvents2_DocumentCompleteEvent(this, url));
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (document != null)
				document.Paint(e.Graphics, ClientRectangle);
		}
	}
}

namespace SHDocVw
{
	public interface InternetExplorer
	{
		bool Visible { get; set; }
		void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers);
	}

	/// <summary>
	/// Plain stand-in: only reached on Windows XP, where the program opens pages in Internet Explorer.
	/// </summary>
	public class InternetExplorerClass : InternetExplorer
	{
		public bool Visible { get; set; }

		/// <summary>
		/// Does nothing: no Internet Explorer window opens, unlike the real class.
		/// </summary>
		public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
		}
	}
}

namespace mshtml
{
	/// <summary>
	/// Inline style of an element; numbers given for sizes read back as "Npx", as in the browser.
	/// </summary>
	public class HTMLStyle
	{
		private readonly Hashtable values = new Hashtable();
		private readonly ArrayList order = new ArrayList();

		private object get(string name) { return values[name]; }

		private void set(string name, object value)
		{
			if (value == null) { values.Remove(name); order.Remove(name); return; }
			string text = value is string ? (string)value : Convert.ToString(value, CultureInfo.InvariantCulture) + "px";
			if (!values.ContainsKey(name)) order.Add(name);
			values[name] = text;
		}

		internal int Pixels(string name, int fallback)
		{
			string v = get(name) as string;
			int px;
			return v != null && int.TryParse(v.Replace("px", string.Empty), out px) ? px : fallback;
		}

		public object fontSize { get { return get("font-size"); } set { set("font-size", value); } }
		public object color { get { return get("color"); } set { set("color", value); } }
		public object backgroundColor { get { return get("background-color"); } set { set("background-color", value); } }
		public object marginTop { get { return get("margin-top"); } set { set("margin-top", value); } }
		public object height { get { return get("height"); } set { set("height", value); } }

		public string cssText
		{
			get
			{
				string css = string.Empty;
				foreach (string name in order) css += name + ": " + values[name] + ";";
				return css;
			}
			set
			{
				values.Clear();
				order.Clear();
				foreach (Match m in Regex.Matches(value ?? string.Empty, @"\s*([\w-]+)\s*:\s*([^;]+);?"))
					set(m.Groups[1].Value, m.Groups[2].Value.Trim());
			}
		}
	}

	public class HTMLHtmlElementClass
	{
		internal readonly HTMLDocumentClass Owner;
		public readonly HTMLStyle style = new HTMLStyle();

		internal HTMLHtmlElementClass(HTMLDocumentClass owner) { Owner = owner; }

		public int offsetHeight { get { return Owner.View.ClientSize.Height; } }
	}

	public class HTMLDivElementClass
	{
		private readonly HTMLDocumentClass owner;
		public readonly HTMLStyle style = new HTMLStyle();
		public string innerText;

		internal HTMLDivElementClass(HTMLDocumentClass owner, string text)
		{
			this.owner = owner;
			innerText = text;
		}

		/// <summary>
		/// The text's font; none at font-size 0, which the browser draws as nothing of no height.
		/// </summary>
		internal Font Font
		{
			get
			{
				int size = style.Pixels("font-size", 16);
				return size > 0 ? new Font(owner.View.Font.FontFamily, size, GraphicsUnit.Pixel) : null;
			}
		}

		/// <summary>
		/// Height of the text as drawn at the control's width.
		/// </summary>
		public int offsetHeight
		{
			get
			{
				using (Graphics g = owner.View.CreateGraphics())
				using (Font font = Font)
					return font == null ? 0 : (int)Math.Ceiling(g.MeasureString(innerText, font, Math.Max(1, owner.View.ClientSize.Width)).Height);
			}
		}

		public HTMLHtmlElementClass offsetParent { get { return owner.documentElement; } }

		public int scrollHeight { get { return Math.Max(offsetHeight, style.Pixels("height", 0)); } }
	}

	public class HTMLWindow2Class
	{
		private readonly HTMLDocumentClass owner;

		internal HTMLWindow2Class(HTMLDocumentClass owner) { this.owner = owner; }

		/// <summary>
		/// The x argument is ignored: only vertical scrolling is kept, where the browser also
		/// scrolls sideways.
		/// </summary>
		public void scroll(int x, int y)
		{
			owner.ScrollTop = y;
			owner.View.Invalidate();
		}
	}

	public class HTMLElementCollection
	{
		private readonly HTMLDocumentClass owner;

		internal HTMLElementCollection(HTMLDocumentClass owner) { this.owner = owner; }

		public object item(object name, object index)
		{
			// Only the id "Content" is found; the browser finds any element by id or name.
			return "Content".Equals(name) ? owner.Content : null;
		}
	}

	public class HTMLDocumentClass
	{
		internal readonly Control View;
		internal readonly HTMLDivElementClass Content;
		internal int ScrollTop;
		private readonly string text;

		public readonly HTMLHtmlElementClass documentElement;
		public readonly HTMLWindow2Class Script;
		public readonly HTMLElementCollection all;

		internal HTMLDocumentClass(Control view, string html)
		{
			View = view;
			documentElement = new HTMLHtmlElementClass(this);
			Script = new HTMLWindow2Class(this);
			all = new HTMLElementCollection(this);

			Match content = Regex.Match(html, @"<div[^>]*id\s*=\s*""?Content""?[^>]*>(.*?)</div>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			if (content.Success)
				Content = new HTMLDivElementClass(this, plain(content.Groups[1].Value));

			Match body = Regex.Match(html, @"<body[^>]*>(.*)</body>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			text = plain(body.Success ? body.Groups[1].Value : html);
		}

		private static string plain(string html)
		{
			html = Regex.Replace(html, @"<(script|style)[^>]*>.*?</\1>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Singleline);
			html = Regex.Replace(html, @"<br\s*/?>|</p>|</div>|</h\d>|</tr>", "\n", RegexOptions.IgnoreCase);
			return System.Web.HttpUtility.HtmlDecode(Regex.Replace(Regex.Replace(html, "<[^>]+>", string.Empty), @"[ \t\r]*\n\s*", "\n")).Trim();
		}

		internal void Paint(Graphics g, Rectangle bounds)
		{
			string back = documentElement.style.backgroundColor as string;
			g.Clear(back != null ? ColorTranslator.FromHtml(back) : Color.White);

			if (Content == null)
			{
				using (Font font = new Font(View.Font.FontFamily, 12, GraphicsUnit.Pixel))
					g.DrawString(text, font, Brushes.Black, bounds);
				return;
			}

			string fore = Content.style.color as string;
			int top = documentElement.style.Pixels("margin-top", 0) - ScrollTop;
			using (Font font = Content.Font)
			using (Brush brush = new SolidBrush(fore != null ? ColorTranslator.FromHtml(fore) : Color.Black))
				if (font != null)
					g.DrawString(Content.innerText, font, brush, new RectangleF(0, top, bounds.Width, Math.Max(bounds.Height, Content.scrollHeight)));
		}
	}
}
