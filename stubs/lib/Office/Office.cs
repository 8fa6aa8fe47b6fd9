// Stand-in for the Microsoft Office interop assemblies (Word, Excel, PowerPoint) that
// ProfileControl uses to print a document into PostScript. Office is a host program that isn't
// here: creating an application throws the COMException that Windows gives without Office
// (class not registered), so the program falls back as it does there. The members exist only so
// the calls compile.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
	public enum MsoTriState { msoTrue = -1, msoFalse = 0, msoCTrue = 1, msoTriStateToggle = -3, msoTriStateMixed = -2 }

	internal static class NotInstalled
	{
		internal static COMException Error()
		{
			return new COMException("Class not registered (Office is not installed).", unchecked((int)0x80040154));
		}
	}
}

namespace Microsoft.Office.Interop.Word
{
	public interface Documents
	{
		object Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument, ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform);
		void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
	}

	public interface Application
	{
		string ActivePrinter { get; set; }
		Documents Documents { get; }
		void PrintOut(ref object Background, ref object Append, ref object Range, ref object OutputFileName, ref object From, ref object To, ref object Item, ref object Copies, ref object Pages, ref object PageType, ref object PrintToFile, ref object Collate, ref object FileName, ref object ActivePrinterMacGX, ref object ManualDuplexPrint, ref object PrintZoomColumn, ref object PrintZoomRow, ref object PrintZoomPaperWidth, ref object PrintZoomPaperHeight);
		void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
	}

	public class ApplicationClass : Application
	{
		public ApplicationClass() { throw Microsoft.Office.Core.NotInstalled.Error(); }
		public string ActivePrinter { get; set; }
		/// <summary>
		/// Documents gives null here, and PrintOut and Quit below do nothing, unlike Word, where
		/// they open, print and close; the constructor throws first, so none of them is reached.
		/// </summary>
		public Documents Documents { get { return null; } }
		public void PrintOut(ref object Background, ref object Append, ref object Range, ref object OutputFileName, ref object From, ref object To, ref object Item, ref object Copies, ref object Pages, ref object PageType, ref object PrintToFile, ref object Collate, ref object FileName, ref object ActivePrinterMacGX, ref object ManualDuplexPrint, ref object PrintZoomColumn, ref object PrintZoomRow, ref object PrintZoomPaperWidth, ref object PrintZoomPaperHeight) { }
		public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { }
	}
}

namespace Microsoft.Office.Interop.Excel
{
	public interface Workbook
	{
		object PrintOut(object From, object To, object Copies, object Preview, object ActivePrinter, object PrintToFile, object Collate, object PrToFileName);
	}

	public interface Workbooks
	{
		Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter, object AddToMru, object Local, object CorruptLoad);
		void Close();
	}

	public interface Application
	{
		bool Visible { get; set; }
		Workbooks Workbooks { get; }
		void Quit();
	}

	public class ApplicationClass : Application
	{
		public ApplicationClass() { throw Microsoft.Office.Core.NotInstalled.Error(); }
		public bool Visible { get; set; }
		public Workbooks Workbooks { get { return null; } }
		public void Quit() { }
	}
}

namespace Microsoft.Office.Interop.PowerPoint
{
	using Microsoft.Office.Core;

	public enum PpPrintColorType { ppPrintColor = 1, ppPrintBlackAndWhite = 2, ppPrintPureBlackAndWhite = 3 }

	public interface PrintOptions
	{
		string ActivePrinter { get; set; }
		MsoTriState PrintInBackground { get; set; }
		MsoTriState FrameSlides { get; set; }
		PpPrintColorType PrintColorType { get; set; }
	}

	public interface Slides
	{
		int Count { get; }
	}

	public interface Presentation
	{
		PrintOptions PrintOptions { get; }
		Slides Slides { get; }
		void PrintOut(int From, int To, string PrintToFile, int Copies, MsoTriState Collate);
		void Close();
	}

	public interface Presentations
	{
		Presentation Open(string FileName, MsoTriState ReadOnly, MsoTriState Untitled, MsoTriState WithWindow);
	}

	public class Application
	{
		public Application() { throw NotInstalled.Error(); }
		public Presentations Presentations { get { return null; } }
		public void Quit() { }
	}
}
