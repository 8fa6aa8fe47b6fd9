/*
 * Loads a list of languages from a SOAP service and lets the user pick one, then downloads
 * localized app examples for the pick. The run handler stores each language's translation list in
 * the current user profile and shows the names for the current UI culture. The stop handler maps
 * the chosen name back to its identifier, fetches the examples and raises LanguageSelected. Both
 * handlers read the profile's Languages dictionary, so the stop handler finds nothing unless the
 * run handler filled it first.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using NorveBex.Core;
using NorveBex.Core.Resources;
using NorveBex.Data.UserData;
using solmerel.NET.Common.Components;
using solmerel.NET.Components;



namespace NorveBex.Controls.TabUserControls
{
    public class LanguageDownloadControl : UserControl
    {
        public delegate void ExitDelegate();
        /// <summary>
        /// Raised with no arguments after selectedLang is set in the stop handler, so handlers can
        /// read SelectedLang.
        /// </summary>
        public event ExitDelegate LanguageSelected;
        #region Fields
        /// <summary>
        /// Holds the identifier paired with the chosen name, not the name itself; it stays empty
        /// until the stop handler finds a match.
        /// </summary>
        string selectedLang = string.Empty;
        Label captionLabel;
        Forms.Style.NorveBexImageButton abortButton;
        LanguageSelectorControl languageSelectorControl;
        System.ComponentModel.IContainer components;
        solmerel.NET.Components.ProgressBarCustom progressBarCustom1;
        RunStopButton runStopButton1;

        string[] availableLanguages;
        /// <summary>
        /// Shared by both handlers: first holds each SOAP reply, then the culture-matching entry
        /// from the profile, read as identifier/name pairs.
        /// </summary>
        string[] translatedLangages;
        string[] loclizedAppExamples;
        #endregion
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LanguageDownloadControl));
            this.captionLabel = new System.Windows.Forms.Label();
            this.abortButton = new NorveBex.Controls.Forms.Style.NorveBexImageButton();
            this.runStopButton1 = new RunStopButton();
            this.languageSelectorControl = new LanguageSelectorControl();
            this.progressBarCustom1 = new solmerel.NET.Components.ProgressBarCustom(this.components);
            this.SuspendLayout();
            // 
            // captionLabel
            // 
            resources.ApplyResources(this.captionLabel, "captionLabel");
            this.captionLabel.Name = "captionLabel";
            // 
            // abortButton
            // 
            resources.ApplyResources(this.abortButton, "abortButton");
            this.abortButton.FocusBorderOffset = new System.Drawing.Size(0, 0);
            this.abortButton.Name = "abortButton";
            this.abortButton.ToolTipUnique = null;
            // 
            // runStopButton1
            // 
            resources.ApplyResources(this.runStopButton1, "runStopButton1");
            this.runStopButton1.ColorRun = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(245)))));
            this.runStopButton1.ColorStop = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(245)))));
            this.runStopButton1.FocusBorderOffset = new System.Drawing.Size(0, 0);
            this.runStopButton1.Name = "runStopButton1";
            this.runStopButton1.ToolTipUnique = null;
            this.runStopButton1.OnStop += new solmerel.NET.Common.Components.RunStopButton.StopHandler(this.runStopButton1_OnStop);
            this.runStopButton1.OnRun += new solmerel.NET.Common.Components.RunStopButton.RunHandler(this.runStopButton1_OnRun);
            // 
            // languageSelectorControl
            // 
            this.languageSelectorControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            resources.ApplyResources(this.languageSelectorControl, "languageSelectorControl");
            this.languageSelectorControl.Name = "languageSelectorControl";
            this.languageSelectorControl.SelectedLang = "";
            // 
            // progressBarCustom1
            // 
            resources.ApplyResources(this.progressBarCustom1, "progressBarCustom1");
            this.progressBarCustom1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.progressBarCustom1.ColorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(99)))), ((int)(((byte)(169)))));
            this.progressBarCustom1.ColorStart = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.progressBarCustom1.MaxValue = ((long)(100));
            this.progressBarCustom1.MinValue = ((long)(0));
            this.progressBarCustom1.Name = "progressBarCustom1";
            this.progressBarCustom1.PerformActionProgress = false;
            this.progressBarCustom1.ProgressStepping = solmerel.NET.Components.ProgressSteppingType.Continuous;
            this.progressBarCustom1.Step = ((long)(10));
            this.progressBarCustom1.Value = ((long)(0));
            // 
            // LanguageDownloadControl
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.Controls.Add(this.progressBarCustom1);
            this.Controls.Add(this.captionLabel);
            this.Controls.Add(this.languageSelectorControl);
            this.Controls.Add(this.runStopButton1);
            this.Controls.Add(this.abortButton);
            this.Name = "LanguageDownloadControl";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.LanguageDownloadControl_Load);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Returns the stored identifier, so it is empty until the stop handler completes a
        /// selection.
        /// </summary>
        public string SelectedLang
        {
            get
            {
                return (selectedLang);
            }
        }

        public LanguageDownloadControl()
        {
            InitializeComponent();
        }
        #region Local Methods

        private void runStopButton1_OnRun()
        {

            Cursor = Cursors.WaitCursor;
            ((ProgressBarCustom)progressBarCustom1).PerformActionProgress = ((ProgressBarCustom)progressBarCustom1).Visible = true;
            try
            {
                //check languagecollection in domain
                availableLanguages = (string[])(SOAPProvider.GetInstance.GetService(SOAPProvider.SOAPServices.GetLanguagesList, string.Empty, null, true));
                // A null or empty reply disables the button instead of showing the selector.
                if (availableLanguages != null && availableLanguages.Length > 0)
                {
                    for (byte i = 0; i < availableLanguages.Length; i++)
                    {
                        // One service call per available language; each reply is stored in the
                        // profile under that language.
                        translatedLangages = (string[])(SOAPProvider.GetInstance.GetService(SOAPProvider.SOAPServices.GetLanguagesToTranslate, availableLanguages[i], null, true));
                        UserProfileColl.Current.NesessaryData.FillLanguages(availableLanguages[i], translatedLangages);
                    }


                    // Only the first key that starts with the current UI culture name is used; the
                    // break after the loops ends the scan.
                    System.Collections.IDictionaryEnumerator enm = UserProfileColl.Current.NesessaryData.Languages.GetEnumerator();
                    while (enm.MoveNext())
                    {
                        if (((string)enm.Key).StartsWith(ResourcesManager.CurrentUICulture.Name))
                        {
                            translatedLangages = (string[])UserProfileColl.Current.NesessaryData.Languages[(string)enm.Key];
                            // Even indices hold identifiers and odd indices display names: for {A,
                            // Alpha, B, Beta} this adds Alpha and Beta to the selector.
                            for (byte i = 0; i < translatedLangages.Length; i = (byte)(i + 2))
                            {
                                languageSelectorControl.LangItems.Add(translatedLangages[i + 1]);
                            }
                            // Preselects the name paired with the matching key; with key B in the
                            // example above, Beta is selected.
                            for (byte i = 0; i < translatedLangages.Length; i = (byte)(i + 2))
                            {
                                if (translatedLangages[i] == (string)enm.Key)
                                {
                                    languageSelectorControl.SelectedLang = translatedLangages[i + 1];
                                    break;
                                }
                            }
                            break;
                        }
                    }
                    captionLabel.Visible = false;
                    languageSelectorControl.Visible = !(captionLabel.Visible);
                }
                else
                {
                    runStopButton1.State = solmerel.NET.Common.Components.RunStopButtonStates.Disabled;
                }

            }
            catch (Exception ex)
            {
                // The exception is shown and logged, then execution continues so the progress bar
                // and cursor are still reset.
                ErrorMessages.Show_UnusualException(ex);
                XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
            }
            ((ProgressBarCustom)progressBarCustom1).Visible = ((ProgressBarCustom)progressBarCustom1).PerformActionProgress = false;
            Cursor = Cursors.Default;
        }

        private void runStopButton1_OnStop()
        {

            // With no name selected, the method only returns the button to the Run state.
            if (languageSelectorControl.SelectedLang != string.Empty)
            {
                Cursor = Cursors.WaitCursor;
                ((ProgressBarCustom)progressBarCustom1).PerformActionProgress = ((ProgressBarCustom)progressBarCustom1).Visible = true;
                try
                {

                    System.Collections.IDictionaryEnumerator enm = UserProfileColl.Current.NesessaryData.Languages.GetEnumerator();
                    while (enm.MoveNext())
                    {
                        if (((string)enm.Key).StartsWith(ResourcesManager.CurrentUICulture.Name))
                        {
                            translatedLangages = (string[])enm.Value;
                            // Every element is searched for the selected name, and the element
                            // just before the match is its identifier: with {A, Alpha, B, Beta}
                            // and Beta selected, i is 3 and B is sent.
                            for (byte i = 0; i < translatedLangages.Length; i++)
                            {
                                if (translatedLangages[i] == languageSelectorControl.SelectedLang)
                                {
                                    string[] strArray = new string[1];
                                    // The company ID passes through the selector's text box, and
                                    // empty text sends "0" as the single extra argument.
                                    languageSelectorControl.txtCompanyID.Text = UserProfileColl.Current.Info.CompID.ToString();
                                    if (languageSelectorControl.txtCompanyID.Text.Length == 0)
                                    {
                                        strArray[0] = "0";
                                    }
                                    else
                                    {
                                        strArray[0] = languageSelectorControl.txtCompanyID.Text;
                                    }
                                    loclizedAppExamples = (string[])(SOAPProvider.GetInstance.GetService(SOAPProvider.SOAPServices.GetLocalizedAppExamples, translatedLangages[i - 1], strArray, true));
                                    // A null reply leaves the profile's app examples unchanged,
                                    // but the selection is still recorded and the event still
                                    // raised.
                                    if (loclizedAppExamples != null) UserProfileColl.Current.NesessaryData.FillAppExamples(translatedLangages[i - 1], loclizedAppExamples);
                                    selectedLang = translatedLangages[i - 1];
                                    if (LanguageSelected != null) LanguageSelected();
                                    break;
                                }
                            }

                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    ErrorMessages.Show_UnusualException(ex);
                    XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
                }
                ((ProgressBarCustom)progressBarCustom1).Visible = ((ProgressBarCustom)progressBarCustom1).PerformActionProgress = false;
                Cursor = Cursors.Default;

                // Skips the reset to Run below, which happens only when no name was selected.
                return;

            }

            runStopButton1.State = solmerel.NET.Common.Components.RunStopButtonStates.Run;
        }

        #endregion
        protected override void Dispose(bool disposing)
        {
            // The progress bar was created inside components, so disposing it here releases that
            // bar too.
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void LanguageDownloadControl_Load(object sender, EventArgs e)
        {

        }
    }
}
