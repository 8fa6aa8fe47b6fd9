/*
 * Shows and edits the current user profile's title, names, application document and enclosure
 * list, and saves the profile after each change. Field edits go through Validating handlers, which
 * set error marks, and Validated handlers, which copy the text into UserProfileColl.Current.Info
 * and save. Each picked document or enclosure first goes through Convert2PDF. That method builds
 * temporary PostScript and PDF paths, prints the file to PostScript with Office interop or a
 * PrintDocument, and runs an external converter. The handlers then store the PDF if it exists,
 * else the original file. Conversion state lives in private fields, so Convert2PDF must set the
 * paths before ConvertFile and ConvertPS2PDF read them.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Threading;
using System.Drawing;
using System.Drawing.Printing;

using solmerel.NET.Resources.Localizing;

using NorveBex.Core.Resources;
using NorveBex.Core;
using NorveBex.Core.Tools;
using NorveBex.Data;
using NorveBex.Data.UserData;

namespace NorveBex.Controls.TabUserControls
{
	/// <summary>
	/// A class that represents a tab-user-control that shows the users... description - *well, let the code tell more about it...*
	/// </summary>
	[ResourcesOwner( typeof( ProfileControl_ ) )]
    [DesignerCategory("Code")]
	public class ProfileControl : ProfileControl_
	{
		/// <summary>
		/// Scratch FileInfo reused by DisplayPersonalData and the click handlers; after any of them
		/// it holds the last file looked at, so no method relies on an earlier value.
		/// </summary>
		System.IO.FileInfo fileInfo;
        
		#region Public Methods
		public ProfileControl() : base()
		{
			// Each name box gets the shared empty-text check and its own Validated handler, which
			// stores the text and saves the profile.
			base.titleTextBox.Validating += new System.ComponentModel.CancelEventHandler( this.textBox_Validating );
			base.titleTextBox.Validated += new EventHandler( this.titleTextBox_Validated );

			base.nameTextBox.Validating += new System.ComponentModel.CancelEventHandler( this.textBox_Validating );
			base.nameTextBox.Validated += new EventHandler( this.nameTextBox_Validated );

			base.lastNameTextBox.Validating += new System.ComponentModel.CancelEventHandler( this.textBox_Validating );
			base.lastNameTextBox.Validated += new EventHandler( this.lastNameTextBox_Validated );

			base.selectEnclosureButton.Click += new EventHandler( this.selectEnclosureButton_Click );
			base.deleteEnclosureButton.Click += new EventHandler( this.deleteEnclosuresButton_Click );

			base.selectResumeButton.Click += new EventHandler( this.selectResumeButton_Click );

			// The resume label gets a similar empty check with its own message; the code also
			// calls it by hand whenever it changes the label text.
			base.resumeDocumentLabel.Validating += new System.ComponentModel.CancelEventHandler( this.fileNameTextBox_Validating );

            // Selecting all text on focus lets a typed value replace the stored one at once; empty
            // boxes are left as they are.
            titleTextBox.GotFocus += new EventHandler(titleTextBox_GotFocus);
            nameTextBox.GotFocus += new EventHandler(nameTextBox_GotFocus);
            lastNameTextBox.GotFocus += new EventHandler(lastNameTextBox_GotFocus);
		}


		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}


		/// <summary>
		/// Fills the controls from UserProfileColl.Current and does nothing when no profile is
		/// current. Each value is followed by a direct call to its validating handler with null
		/// args, which those handlers never read, so the error marks match the loaded data.
		/// </summary>
		public void DisplayPersonalData()
		{
            if (UserProfileColl.Current != null)
            {
                titleTextBox.Text = UserProfileColl.Current.Info.Title;
                textBox_Validating(titleTextBox, null);

                nameTextBox.Text = UserProfileColl.Current.Info.Name;
                textBox_Validating(nameTextBox, null);

                lastNameTextBox.Text = UserProfileColl.Current.Info.LastName;
                textBox_Validating(lastNameTextBox, null);

                resumeDocumentLabel.Text = UserProfileColl.Current.Info.DocumentName;
                fileNameTextBox_Validating(resumeDocumentLabel, null);
                // The size label is filled only when a path is stored and the file exists;
                // otherwise it is blanked so no size from an earlier profile remains.
                if (UserProfileColl.Current.Info.DocumentPath != string.Empty)
                {
                    fileInfo = new System.IO.FileInfo(UserProfileColl.Current.Info.DocumentPath);
                    if (fileInfo.Exists)
                    {
                        resumeDocumentSizeLabel.Text = FileLengthFormatter.GetFileLengthFormat(fileInfo.Length);
                    }
                    else
                    {
                        resumeDocumentSizeLabel.Text = string.Empty;
                    }
                }
                else
                {
                    resumeDocumentSizeLabel.Text = string.Empty;
                }

                enclosuresListView.Items.Clear();
                enclosuresListView.SuspendLayout();
                // Enclosure paths are built by plain concatenation of EnclosuresPath and the
                // stored name, so any separator between them has to come from EnclosuresPath.
                System.Collections.ArrayList attachements = UserProfileColl.Current.Info.ResumeData.AttachmentList;
                // Missing files are gathered here and removed after the loop, because removing
                // from an ArrayList while enumerating it makes the enumerator throw. The list is
                // changed only in memory; this method does not save.
                System.Collections.ArrayList deleteList = new System.Collections.ArrayList(attachements.Count);
                foreach (string attchFileName in attachements)
                {
                    fileInfo = new System.IO.FileInfo(UserProfileColl.Current.EnclosuresPath + attchFileName);
                    if (fileInfo.Exists)
                    {
                        enclosuresListView.Items.Add(new ListViewItem(new string[] { attchFileName, FileLengthFormatter.GetFileLengthFormat(fileInfo.Length) }));
                    }
                    else
                    {
                        deleteList.Add(attchFileName);
                    }
                }
                foreach (string attchFileName in deleteList)
                {
                    attachements.Remove(attchFileName);
                }
                enclosuresListView.ResumeLayout();
            }
		}
		#endregion Public Methods


		#region Private members

		#region Misc
		/// <summary>
		/// Marks an empty box with a localized error and clears the mark otherwise. It never sets
		/// Cancel, so focus can still leave an empty box and its Validated handler still runs. The
		/// design-mode check keeps the resource lookup out of the designer.
		/// </summary>
		private void textBox_Validating( object sender, System.ComponentModel.CancelEventArgs e )
		{
			if( ((TextBox)sender).Text == string.Empty )
			{
				if( ! base.DesignMode )
				{
					base.errorProvider.SetError( (Control)sender, LanguageResources.GetString( "ProfileView.01" ) );
				}
			}
			else
			{
				base.errorProvider.SetError( (Control)sender, string.Empty );
			}
		}


        /// <summary>
        /// Accepts names without '#' that have a dot followed by up to eight letters, digits or
        /// underscores at the end: cv.pdf and report.v2.docx match, a#b.pdf and readme do not.
        /// </summary>
        private System.Text.RegularExpressions.Regex enclosureRegex = new System.Text.RegularExpressions.Regex(@"(^(?<File>[^\#]*(?:\.)(?<Extention>[\w]{0,8}))+$)", System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        
		/// <summary>
		/// Runs after validation passes; since the check never cancels, an empty title is stored
		/// and saved too.
		/// </summary>
		private void titleTextBox_Validated( object sender, EventArgs e )
		{
            //--> binding/saving
			if( UserProfileColl.Current != null )
			{
				UserProfileColl.Current.Info.Title = base.titleTextBox.Text;
                UserProfileColl.Current.Save();
			}
		}


		private void nameTextBox_Validated( object sender, EventArgs e )
		{
			//--> binding/saving
			if( UserProfileColl.Current != null )
			{
				UserProfileColl.Current.Info.Name = base.nameTextBox.Text;
                UserProfileColl.Current.Save();
			}
		}


		private void lastNameTextBox_Validated( object sender, EventArgs e )
		{
			//--> binding/saving
			if( UserProfileColl.Current != null )
			{
				UserProfileColl.Current.Info.LastName = base.lastNameTextBox.Text;
                UserProfileColl.Current.Save();
			}

		}


		/// <summary>
		/// Works like textBox_Validating but for the resume label, with the document-missing
		/// message; it also never cancels.
		/// </summary>
		private void fileNameTextBox_Validating( object sender, System.ComponentModel.CancelEventArgs e )
		{
			if( ((Control)sender).Text == string.Empty )
			{
				if( ! base.DesignMode )
				{
					base.errorProvider.SetError( (System.Windows.Forms.Control)sender, LanguageResources.GetString( "ProfileView.05" ) );
				}
			}
			else
			{
				base.errorProvider.SetError( (System.Windows.Forms.Control)sender, string.Empty );
			}
		}
		#endregion Misc


		#region AppDocuments / Resume
		/// <summary>
		/// Lets the user pick one document and tries to convert it to PDF. It stores the PDF if one
		/// was produced, else the original when its extension is allowed. Any failure outside the
		/// conversion is shown and written to the error log.
		/// </summary>
		private void selectResumeButton_Click( object sender, EventArgs e )
		{
			try
			{
				base.openFileDialog.Filter = LanguageResources.GetString( "FileExtentionFilter.AppDocuments" );
				base.openFileDialog.FileName = string.Empty;
				base.openFileDialog.DefaultExt = "*.pdf";
				base.openFileDialog.Multiselect = false;
				base.openFileDialog.InitialDirectory = System.Environment.GetFolderPath( System.Environment.SpecialFolder.Desktop );
				if ( base.openFileDialog.ShowDialog( this ) == DialogResult.OK )
				{
					fileInfo = new System.IO.FileInfo( openFileDialog.FileName );
                    try
                    {
                        // The extension length, dot included, tells Convert2PDF how many
                        // characters to strip: .docx gives 5. Conversion failures are swallowed so
                        // the original file can still be checked.
                        Convert2PDF(openFileDialog.FileName, fileInfo.Extension.Length);
                    }
                    catch { }
                    // The extension is lowercased before the lookup, so ".PDF" and ".pdf" are
                    // treated alike; a file converted to PDF counts as a document too.
                    if (Constants.APP_DOCUMENT_EXTENTIONS.Contains(fileInfo.Extension.ToLower()) || System.IO.File.Exists(ResumePathPDF))
					{
                        // When a PDF was made it replaces the picked file, so the stored document
                        // and the size shown are the PDF's.
                        if (System.IO.File.Exists(ResumePathPDF))
                        {
                            fileInfo = new System.IO.FileInfo(ResumePathPDF);
                        }
                        TemplateControl.ClosePreviewWindow();
						UserProfileColl.Current.AddAppDocument( fileInfo );
						resumeDocumentLabel.Text = UserProfileColl.Current.Info.DocumentName;
						fileNameTextBox_Validating( resumeDocumentLabel, null );
                        UserProfileColl.Current.Save();
						resumeDocumentSizeLabel.Text = FileLengthFormatter.GetFileLengthFormat( fileInfo.Length );
					}
					else
					{
                        // The resource holds the message, a second line and the caption, separated
                        // by '|'; fewer parts throw and land in the catch below.
                        string[] msgandcap = LanguageResources.GetString("ProfileView.03").Split('|');
						MessageBox.Show( msgandcap[0] + Environment.NewLine + msgandcap[1], msgandcap[2], MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
					}
				}
			}
			catch( System.Exception ex )
			{
				ErrorMessages.Show_UnusualException( ex );
				XMLExecuter.WriteErrorLog( ErrorMessages.GetExType( ex.ToString() ), ex.Message, ex.ToString() );
			}
		}
		#endregion AppDocuments / Resume


		#region Attachments / Enclosures
		/// <summary>
		/// Rebuilds the list from the profile's attachment names. A missing file makes Length
		/// throw; the finally still resumes layout, and the exception reaches the calling handler's
		/// catch.
		/// </summary>
		private void displayEnclosures()
		{
			enclosuresListView.SuspendLayout();
			enclosuresListView.Items.Clear();
			try
			{
				foreach( string enclosureFile in UserProfileColl.Current.Info.ResumeData.AttachmentList )
				{
					fileInfo = new System.IO.FileInfo( UserProfileColl.Current.EnclosuresPath + enclosureFile );
					enclosuresListView.Items.Add( new ListViewItem( new string[] { fileInfo.Name, FileLengthFormatter.GetFileLengthFormat( fileInfo.Length ) } ) );
				}
			}
			finally
			{
				enclosuresListView.ResumeLayout();
			}
		}


		/// <summary>
		/// Adds picked files as enclosures, converting each to PDF where possible, then sorts the
		/// names, saves and redraws the list.
		/// </summary>
		private void selectEnclosureButton_Click( object sender, EventArgs e )
		{
			try
			{
				openFileDialog.Filter = LanguageResources.GetString( "FileExtentionFilter.AllFiles" );
				base.openFileDialog.FileName = string.Empty;
				openFileDialog.DefaultExt = string.Empty;
				base.openFileDialog.Multiselect = false;
				base.openFileDialog.InitialDirectory = System.Environment.GetFolderPath( System.Environment.SpecialFolder.Desktop );
				if( openFileDialog.ShowDialog( this ) == DialogResult.OK )
				{
					foreach( string enclosureFileName in openFileDialog.FileNames )
					{
						fileInfo = new System.IO.FileInfo( enclosureFileName );
						// Names the regex rejects are reported one by one and skipped; the rest of
						// the selection still goes on.
						if( enclosureRegex.Match( fileInfo.Name ).Success )
						{
                            // Cleared first so the existence check below only sees a path set
                            // while handling this file.
                            ResumePathPDF = string.Empty;
                            try
                            {
                                Convert2PDF(enclosureFileName, fileInfo.Extension.Length);
                            }
                            catch { }
                            if (System.IO.File.Exists(ResumePathPDF))
                            {
                                fileInfo = new System.IO.FileInfo(ResumePathPDF);
                            }
							UserProfileColl.Current.AddAppEnclosure( fileInfo );
						}
						else
						{
                            string[] msgandcap = LanguageResources.GetString("ProfileView.04").Split('|');
                            MessageBox.Show(msgandcap[0] + Environment.NewLine + enclosureFileName + Environment.NewLine + msgandcap[1] + Environment.NewLine + Environment.NewLine + msgandcap[2], msgandcap[3], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
					}
					// ArrayList.Sort uses the default string comparison, and displayEnclosures
					// shows the names in this stored order.
					UserProfileColl.Current.Info.ResumeData.AttachmentList.Sort();
                    UserProfileColl.Current.Save();
					displayEnclosures();
				}
			}
			catch( System.Exception ex )
			{
				ErrorMessages.Show_UnusualException( ex );
				XMLExecuter.WriteErrorLog( ErrorMessages.GetExType( ex.ToString() ), ex.Message, ex.ToString() );
			}
		}


		/// <summary>
		/// Removes each selected enclosure by the name in its first column, which displayEnclosures
		/// filled with the file name, then saves once and redraws.
		/// </summary>
		private void deleteEnclosuresButton_Click( object sender, EventArgs e )
		{
			try
			{
				if( enclosuresListView.SelectedItems.Count > 0 )
				{
                    TemplateControl.ClosePreviewWindow();
                    foreach( ListViewItem item in enclosuresListView.SelectedItems )
					{
						UserProfileColl.Current.RemoveEnclosure( item.SubItems[0].Text );
					}
                    UserProfileColl.Current.Save();
					displayEnclosures();
				}
			}
			catch( System.Exception ex )
			{
				ErrorMessages.Show_UnusualException( ex );
				XMLExecuter.WriteErrorLog( ErrorMessages.GetExType( ex.ToString() ), ex.Message, ex.ToString() );
			}
		}
		#endregion Attachments / Enclosures

		public void titleTextBox_GotFocus(object sender, EventArgs e)
		{
			if (this.titleTextBox.Text.Length != 0)
			{
				this.titleTextBox.SelectAll();
			}
		}


		public void nameTextBox_GotFocus(object sender, EventArgs e)
		{
			if (this.nameTextBox.Text.Length != 0)
			{
				this.nameTextBox.SelectAll();
			}
		}

		public void lastNameTextBox_GotFocus(object sender, EventArgs e)
		{
			if (this.lastNameTextBox.Text.Length != 0)
			{
				this.lastNameTextBox.SelectAll();
			}
		}

		#region File Conversation Entering

		/// <summary>
		/// Sets the temporary PostScript and PDF paths for filePath, removes leftovers and runs
		/// ConvertFile; callers then test whether ResumePathPDF exists. Example: C:\docs\cv.docx
		/// with count 5 gives the last segment cv.docx and the base name cv, so the files are
		/// tmp\cv.ps and tmp\cv.pdf under the profile's folder in application data.
		/// </summary>
		public void Convert2PDF(string filePath, int fileExtensionCount)
		{

			lstFileName.Items.Clear();
			char[] chars = {'\\', Path.DirectorySeparatorChar};
			// Splitting on backslashes and the system's separator makes the last list item the bare
			// file name. A path without either yields the whole string.
			foreach (string str in filePath.Split(chars))
			{
				lstFileName.Items.Add(str);
			}
			string fileName = lstFileName.Items[lstFileName.Items.Count-1].ToString();
			// A fileExtensionCount longer than the name makes Remove throw before any path is set.
			fileName = fileName.Remove(fileName.Length - fileExtensionCount);
			// Converter executable under the roaming application data folder; ConvertPS2PDF runs
			// it only if it exists.
			gsFileName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "rw" + Path.DirectorySeparatorChar + "gs" + Path.DirectorySeparatorChar + "gs8.63" + Path.DirectorySeparatorChar + "bin" + Path.DirectorySeparatorChar + "gswin32c.exe";
			tmpPSFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "NorveBex" + Path.DirectorySeparatorChar + UserProfileColl.Current.Info.ID.ToString() + Path.DirectorySeparatorChar + "tmp" + Path.DirectorySeparatorChar + fileName + ".ps";
			string pdfPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "NorveBex" + Path.DirectorySeparatorChar + UserProfileColl.Current.Info.ID.ToString() + Path.DirectorySeparatorChar + "tmp" + Path.DirectorySeparatorChar + fileName + ".pdf";
			// Leftovers of an earlier document with this base name are no result of this one.
			if (System.IO.File.Exists(tmpPSFile))
				System.IO.File.Delete(tmpPSFile);
			// The PDF is kept when it is the very file being converted, compared by full path
			// ignoring case, so picking a PDF from the temporary folder does not delete it.
			if (System.IO.File.Exists(pdfPath) && !String.Equals(Path.GetFullPath(filePath), Path.GetFullPath(pdfPath), StringComparison.OrdinalIgnoreCase))
			{
				System.IO.File.Delete(pdfPath);
			}
			// Set before conversion so the callers' File.Exists check tells whether this run wrote
			// the PDF.
			ResumePathPDF = pdfPath;
			ConvertFile(filePath);
		}

		/// <summary>
		/// Chooses a print route by extension. The comparison is case-sensitive, so .DOC or .TXT
		/// match no branch and nothing is written. Each route prints to tmpPSFile and then calls
		/// ConvertPS2PDF. Only the Word route catches its own errors; errors from the text, Excel
		/// and PowerPoint routes reach the callers of Convert2PDF, which ignore them.
		/// </summary>
		public void ConvertFile(string file)
		{
			// Cleared so a printer name from an earlier Word run is not restored by ConvertPS2PDF
			// after the other routes.
			CurrentStandardPrinter = string.Empty;
			System.IO.FileInfo fileInfo = new System.IO.FileInfo(file);
			printDocument1.DocumentName = file;
			printDocument1.PrinterSettings.PrintToFile = true;
			printDocument1.PrinterSettings.PrintFileName = tmpPSFile;
			printDocument1.PrinterSettings.Copies = 1;

			#region Convert Word to PDF
			object missing = System.Reflection.Missing.Value;
			object objfile = file;
			object background = true;
			if (fileInfo.Extension == ".doc" || fileInfo.Extension == ".docx")
			{
				try
				{
                    Microsoft.Office.Interop.Word.Application app = new Microsoft.Office.Interop.Word.ApplicationClass();
                    object printFile = tmpPSFile;
                    object skipAll = true;
                    // The active printer is saved, replaced by the named PDF printer, and put back
                    // after printing.
                    CurrentStandardPrinter = app.ActivePrinter;
                    app.ActivePrinter = "CutePDF Writer";
                    app.Documents.Open(ref objfile, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
                    // By position this passes tmpPSFile as the output file name, true as
                    // PrintToFile and the source path as FileName; the rest take defaults through
                    // Missing.
                    app.PrintOut(ref missing, ref missing, ref missing, ref printFile, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref background, ref missing, ref objfile, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
                    // The first argument of Close and Quit is SaveChanges, here true.
                    app.Documents.Close(ref skipAll, ref missing, ref missing);
                    app.ActivePrinter = CurrentStandardPrinter;
                    app.Quit(ref skipAll, ref missing, ref missing);
					app = null;
					ConvertPS2PDF();
				}
				catch { }
			}
			#endregion

			#region Convert TXT to PDF
			if (fileInfo.Extension == ".txt")
			{
				// Opened before the try, so a failing open leaves nothing to close. pd_PrintPage
				// reads from this shared reader page by page.
				StreamToPrint = new StreamReader(file);
				try
				{
					printFont = new Font("Arial", 10);
					PrintDocument pd = new PrintDocument();
					pd.DocumentName = file;
					pd.PrinterSettings.PrinterName = "CutePDF Writer";
					pd.PrinterSettings.PrintToFile = true;
					pd.PrinterSettings.PrintFileName = tmpPSFile;
					pd.PrintPage += new PrintPageEventHandler(this.pd_PrintPage);
					pd.Print();
				}
				finally
				{
					// Closing and converting run even if printing threw; the exception still
					// leaves this method afterwards.
					StreamToPrint.Close();
					ConvertPS2PDF();;
				}
			}
			#endregion

			#region Convert Excel to PDF
			if (fileInfo.Extension == ".xls" || fileInfo.Extension == ".xlsx")
			{
                object printFile = tmpPSFile;
                object myPrinter = "CutePDF Writer";
                Microsoft.Office.Interop.Excel.Application app = new
                     Microsoft.Office.Interop.Excel.ApplicationClass();
                app.Visible = false;
                Microsoft.Office.Interop.Excel.Workbook wb =
                    app.Workbooks.Open(file, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);
                // By position: the named printer as active printer, true as PrintToFile and
                // tmpPSFile as the print-to-file name.
                wb.PrintOut(missing, missing, missing, missing, myPrinter, background, missing, printFile);
                app.Workbooks.Close();
                app.Quit();
                app = null;
                ConvertPS2PDF();
			}
			#endregion

			#region Convert PowerPoint to PDF
			if (fileInfo.Extension == ".ppt" || fileInfo.Extension == ".pptx")
			{
                Microsoft.Office.Interop.PowerPoint.Application pptApplication =
                    new Microsoft.Office.Interop.PowerPoint.Application();

                Microsoft.Office.Interop.PowerPoint.Presentation pptPresentation =
                    pptApplication.Presentations.Open(file, Microsoft.Office.Core.MsoTriState.msoTrue, Microsoft.Office.Core.MsoTriState.msoTriStateMixed, Microsoft.Office.Core.MsoTriState.msoFalse);

                Microsoft.Office.Interop.PowerPoint.PrintOptions printOptions = pptPresentation.PrintOptions;
                printOptions.ActivePrinter = "CutePDF Writer";
                printOptions.PrintInBackground = Microsoft.Office.Core.MsoTriState.msoTrue;
                printOptions.FrameSlides = Microsoft.Office.Core.MsoTriState.msoCTrue;
                printOptions.PrintColorType = Microsoft.Office.Interop.PowerPoint.PpPrintColorType.ppPrintColor;
                // Prints slides 1 through the last to tmpPSFile, one copy, uncollated.
                pptPresentation.PrintOut(1, pptPresentation.Slides.Count, tmpPSFile, 1, Microsoft.Office.Core.MsoTriState.msoFalse);

                pptPresentation.Close();
                pptApplication.Quit();
                pptApplication = null;
                // Printing was set to run in the background, so the one-second pause delays
                // reading the PostScript file while it may still be being written.
                System.Threading.Thread.Sleep(1000);
                ConvertPS2PDF();
            }
            #endregion
        }

        /// <summary>
        /// Runs the converter on tmpPSFile to write ResumePathPDF and blocks the calling thread
        /// until it exits. Without the executable nothing runs and no PDF appears, so the callers
        /// fall back to the original file.
        /// </summary>
        public void ConvertPS2PDF()
		{
			System.Diagnostics.Process p = new System.Diagnostics.Process();
			p.StartInfo.UseShellExecute = false;
			p.StartInfo.CreateNoWindow = true;
			p.StartInfo.FileName = gsFileName;
			// Uses the pdfwrite device at 96 dpi, in quiet, safer, batch and no-pause mode; both
			// paths are quoted so spaces survive.
			p.StartInfo.Arguments = " -sDEVICE=pdfwrite -r96 -q -dSAFER -dBATCH -dNOPAUSE -sOutputFile=\"" + ResumePathPDF + "\" -f\"" + tmpPSFile + "\"";
            if (System.IO.File.Exists(gsFileName))
            {
                p.Start();
                p.WaitForExit();
            }

            // Sets the print document's printer to the saved name, which is empty unless the Word
            // route filled it.
            printDocument1.PrinterSettings.PrinterName = CurrentStandardPrinter;
		}
		
		/// <summary>
		/// Prints the lines of a text file page by page.
		/// </summary>
		public void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
		{
			float fontHeight = 0;
			float leftMargin = 0;
			float topMargin = 0;
			float iLinesPerPage;
			int i = 0;
			string line = null;
			Rectangle f = ev.MarginBounds;
			leftMargin = f.Left;
			Rectangle g = ev.MarginBounds;
			topMargin = g.Top;
			line = null;
			// Lines per page can be fractional: a margin height of 1000 with a 16-unit font gives
			// 62.5, so i runs from 0 to 62 and 63 lines are drawn.
			iLinesPerPage = ev.MarginBounds.Height / printFont.GetHeight(ev.Graphics);
			// When the page limit stops the loop, short-circuiting skips ReadLine, so line still
			// holds the last drawn line and another page is requested. A file that ends exactly at
			// a page break therefore gets one more call, which reads null and stops.
			while (i < iLinesPerPage && ((line=StreamToPrint.ReadLine()) != null ))
			{
				// Line i is drawn i font heights below the top margin.
				fontHeight = topMargin + (i * printFont.GetHeight(ev.Graphics));
				ev.Graphics.DrawString(line, printFont, Brushes.Black,leftMargin, fontHeight, new StringFormat());
				i++;
			}
			if(line != null)
			{
				ev.HasMorePages = true;
			}
			else
			{
				ev.HasMorePages = false;
			}
		}
        /// <summary>
        /// Set by the text route of ConvertFile and used by pd_PrintPage; the reader's position
        /// carries over from one page to the next.
        /// </summary>
        private StreamReader StreamToPrint;
        private Font printFont;
        /// <summary>
        /// Paths set by Convert2PDF and read by ConvertFile and ConvertPS2PDF, which rely on
        /// Convert2PDF having run first.
        /// </summary>
        private string gsFileName = string.Empty;
        private string tmpPSFile = string.Empty;
        /// <summary>
        /// Target PDF path; the click handlers test whether it exists after conversion to choose
        /// which file to store.
        /// </summary>
        private string ResumePathPDF = string.Empty;
        /// <summary>
        /// Printer name saved by the Word route so it can be restored afterwards.
        /// </summary>
        private string CurrentStandardPrinter = string.Empty;
        #endregion File Conversation Entering
        #endregion
    }
}
