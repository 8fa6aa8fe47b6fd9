/*
 * Lets the user pick a resume template from preview pictures, adjust its font, size and colours,
 * choose its language, set an optional access password, and preview or generate the resume.
 * DisplayPersonalData fills the picture selector from the template files on disk and selects the
 * saved template; selecting a picture runs setSelectedTemplate, which loads the HTMLGenerator into
 * m_htmlGenerator, fills the language list and calls displayResumeData to copy the stored settings
 * into the controls. Each editing handler writes its change into the current profile's ResumeData
 * or FTPData and saves the profile at once. GenerateResume and the preview button depend on
 * m_htmlGenerator having been set by a prior template selection.
 */
namespace NorveBex.Controls.TabUserControls
{
  using System;
  using System.Collections;
  using System.Drawing;
  using System.IO;
  using System.Windows.Forms;
  using System.ComponentModel;
  using System.Resources;
  using System.Data;
  using System.Text.RegularExpressions;
  //------------------------
  using Microsoft.Win32;
  //------------------------
  using solmerel.NET.Resources.Localizing;
  using solmerel.NET.Common;
  using solmerel.NET.Components;
  using solmerel.NET.Components.ImageButton;
  using solmerel.NET.Components.PictureSelector;
  using solmerel.NET.Common.Components;
  using NorveBex.Core;
  using NorveBex.Core.Resources;
  using NorveBex.Data.UserData;
  using NorveBex.Data;
  using NorveBex.Controls.Forms.Style;
  using NorveBex.Controls.Forms;
  using NorveBex.Templates;

	
  /// <summary>
  /// Summary description for TemplateControl.
	/// </summary>
  [DesignerCategory("Code")]
  [ResourcesOwner(typeof(TemplateControl_))]
	public class TemplateControl: TemplateControl_
  {

    /// <summary>
    /// Generator of the currently selected template, replaced on every call to setSelectedTemplate;
    /// displayResumeData, the encoding and language handlers and GenerateResume read it, and
    /// Dispose releases it.
    /// </summary>
    HTMLGenerator m_htmlGenerator;
    
    //--- For validating characters in the password ------
    Regex passwordRegex = new Regex(@"[\w\cx\cc\cv ]", RegexOptions.IgnoreCase | RegexOptions.Compiled);
    /// <summary>
    /// Excluded on top of the regex because .NET's \w matches Unicode letters, so these characters
    /// would otherwise pass passwordRegex.
    /// </summary>
    ArrayList umlautExcludes = new ArrayList(new char[]{'ä','ü','ö','ß'});


    /// <summary>
    /// Wires every handler once; the password box handlers are not attached here but by
    /// securedCheckBox_CheckedChanged when protection is switched on.
    /// </summary>
    public TemplateControl() : base()
    {
      //------------------------------------------------------------------------------------------------------
      this.titleBackroundButton.Click += new EventHandler(titleBackroundButton_Click);
      // The three colour buttons share the same pattern: seed colorDialog from colorPreview, then
      // on OK update preview, swatch label and profile.
      this.videoBackroundButton.Click += new EventHandler(videoBackroundButton_Click);
      this.videoForegroundButton.Click += new EventHandler(videoForegroundButton_Click);
      //------------------------------------------------------------------------------------------------------
      this.fontComboBox.SelectedIndexChanged += new EventHandler(fontComboBox_SelectedIndexChanged);
      // Both combo handlers are detached and reattached inside displayResumeData so that loading
      // stored values does not trigger a save.
      this.sizeComboBox.SelectedIndexChanged += new EventHandler(sizeComboBox_SelectedIndexChanged);
      //------------------------------------------------------------------------------------------------------
      this.previewButton.Click += new EventHandler(previewButton_Click);
      //------------------------------------------------------------------------------------------------------
      this.templateLanguageComboBox.SelectedIndexChanged += new EventHandler(templateLanguageComboBox_SelectedIndexChanged);
      //------------------------------------------------------------------------------------------------------
      this.pictureSelector.SelectedPictureChanged += new PictureSelector.SelectedPictureChangedEventHandler(pictureSelector_SelectedPictureChanged);
      //------------------------------------------------------------------------------------------------------
      this.onlineTemplatesLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(onlineTemplatesLinkLabel_LinkClicked);
      //------------------------------------------------------------------------------------------------------
      this.securedCheckBox.CheckedChanged += new EventHandler(securedCheckBox_CheckedChanged);
      //------------------------------------------------------------------------------------------------------
      this.resetMenuItem.Click += new EventHandler(resetMenuItem_Click);
      // Reset and delete act on the picture the context menu was opened on, which
      // previewPicture_MouseDown passes to templateContextMenu.Show.
      this.deleteMenuItem.Click += new EventHandler(deleteMenuItem_Click);
      //------------------------------------------------------------------------------------------------------
      this.Load += new EventHandler(TemplateControl_Load);
      //------------------------------------------------------------------------------------------------------
      EncodingsMenuItem.EncodingChanged += new EncodingsMenuItem.EncodingChangedHandler(this.EncodingsMenuItem_EncodingChanged);
      //------------------------------------------------------------------------------------------------------
      setButtonToolTips(this);
      //------------------------------------------------------------------------------------------------------
    }

    /// <summary>
    /// Add tooltips to buttons.
    /// </summary>
    /// <param name="control">The container control.</param>
    private void setButtonToolTips(Control control)
    {
      // Recursion walks nested containers; a child that is a NorveBexImageButton gets the shared
      // tooltip and its own children are not searched.
      foreach (Control c in control.Controls)
      {
        if (c is NorveBexImageButton)
          ((NorveBexImageButton)c).ToolTipUnique = this.toolTip;
        else if (c.Controls.Count > 0)
          setButtonToolTips(c);
      }
    }

    
    /// <summary>
    /// On HTML encoding changed.
    /// </summary>
    private void EncodingsMenuItem_EncodingChanged(object sender, EncodingsMenuItem.EncodingChangedEventArgs e)
    {
      // Without a current profile there is nowhere to store the encoding, so the change is
      // ignored.
      if (UserProfileColl.Current == null)
        return;
      ResumeData rd = UserProfileColl.Current.Info.ResumeData;
      //---------------------------------------------------------------------------------------------
      if (m_htmlGenerator != null && e.EncodingMenuItem.Equals(EncodingsMenuItem.EncodingMenuItem.Automatic))
        EncodingsMenuItem.GetInstance.SetEncoding(m_htmlGenerator.Template.CurrentLangResource.Encoding);
      // The stored value comes from the event arguments, then the profile is saved immediately.
      rd.Encoding = e.EncodingMenuItem.Encoding;
      UserProfileColl.Current.Save();
    }

    /// <summary>
    /// On template layout panel control load.
    /// </summary>
    private void TemplateControl_Load(object sender, EventArgs e)
    {
      // Light up skin
      //--------------------------------------------------------------------
      AppFaceNET.SkinWindowSet(this.pictureSelector.Handle, AppFaceNET.SkinType.ResumeControl);
      //--------------------------------------------------------------------
    }


    /// <summary>
    /// Clean up its resources
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // The generator is disposed only on an explicit Dispose call, not from a finalizer path
      // where disposing is false.
      if (disposing)
      {
        if (this.m_htmlGenerator != null)
          this.m_htmlGenerator.Dispose();
      }
      //--------------------------------------------
      base.Dispose(disposing);
    }


    /// <summary>
    /// Click handler of the trailing non-selectable picture added by DisplayPersonalData; it opens
    /// the same online service as onlineTemplatesLinkLabel.
    /// </summary>
    private void previewPicture_Click(object sender, EventArgs e)
    {
      OnlineServiceProvider.CallOnlineService("templatedownload");      
    }

    /// <summary>
    /// Displays the personal user data.
    /// </summary>
    public void DisplayPersonalData()
    {
      if (UserProfileColl.Current == null)
        return;

      // Rescans for templates so the picture list reflects files currently present; with none
      // found the control is left as it was.
      Template.SearchForTemplates();


      if (Template.Templates.Count < 1)
        return;

      // Layout of both the control and the picture selector is suspended while the picture list is
      // rebuilt and resumed afterwards.
      this.SuspendLayout();      
      //--------------------------------------
      
      try
      {
        pictureSelector.PictureCollection.Clear();
        pictureSelector.SuspendLayout();
        try
        {
          Picture p;
          // Templates holds template numbers; each one maps to a zip under ProfilesPath, e.g.
          // number 4 reads its preview image from ProfilesPath + "template4.zip", and the number
          // is kept in Tag for later lookups.
          foreach (int a in Template.Templates)
          {
            p = new Picture();
            p.Image = Template.GetTemplatePreviewImage(UserProfileColl.ProfilesPath + String.Format("template{0}.zip", a));
            p.Tag = a;
            p.MouseDown += new MouseEventHandler(this.previewPicture_MouseDown);
            toolTip.SetToolTip(p, LanguageResources.GetString("Templates.01")+" ID:"+a);
            pictureSelector.PictureCollection.Add(p);
          }

          // A last picture, marked not selectable, acts as a link to more templates; every
          // selection loop and the selection handler skip it through the Selectable flag.
          p = new Picture();
          p.Image = PictureResources.MoreTemplates;
          p.Selectable = false;
          p.Cursor = Cursors.Hand;
          p.Click += new EventHandler(this.previewPicture_Click);
          pictureSelector.PictureCollection.Add(p);
        }
        catch (Exception ex)
        {
          // A failure while building pictures is reported and logged but does not stop the rest of
          // the method, which continues with whatever pictures were added.
          ErrorMessages.Show_UnusualException(ex);
          XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
        }
        finally
        {
          pictureSelector.ResumeLayout();          
        }
    
        
        // j holds the saved template number; i is only assigned inside the loop below.
        int i, j = UserProfileColl.Current.Info.ResumeData.SelectedTemplate;
        // Delete template setting from XML
        if (!Template.Templates.Contains(j) 
            && UserProfileColl.Current.Info.ResumeData.TemplateDataColl.Contains(j))
        {
          // Settings of a template whose file has vanished are dropped and the selection reset to
          // 0, which the loop below treats as no selection.
          UserProfileColl.Current.Info.ResumeData.TemplateDataColl.Remove(j);
          UserProfileColl.Current.Info.ResumeData.SelectedTemplate = 0;
          j = UserProfileColl.Current.Info.ResumeData.SelectedTemplate;
        }

        // With j below 1 the first selectable picture wins: saved number 5, files {2, 3} and
        // settings for 5 present gives removal of 5, then j = 2 and picture 2 selected; a saved
        // number with no picture and no stored settings matches nothing, so no picture is
        // selected.
        foreach (Picture p in pictureSelector.PictureCollection)
        {
          if (p.Selectable)
          {
            i = (int) p.Tag;
            if (j < 1)
            {
              j = i;
              UserProfileColl.Current.Info.ResumeData.SelectedTemplate = i;
            }
            if ((int)p.Tag == j)
            {
              p.IsSelected = true;
              pictureSelector.ScrollControlIntoView(p);
              break;
            }
          }
        }
        //-----------------------------------------------------
        displayResumeData();

      }
      catch (Exception ex)
      {
        ErrorMessages.Show_UnusualException(ex);
        XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
      }
      //----------------------------------
      this.ResumeLayout();
    }


    /// <summary>
    /// Displays the resume template settings
    /// </summary>
    private void displayResumeData()
    {
      // Nothing is shown until the current template has stored settings; each block below reads
      // one config item, enables its control only if the template marks it editable, and shows the
      // Templates.04 tip when it is locked.
      if (UserProfileColl.Current.Info.ResumeData.CurrentTemplateData != null)
      {
        TemplateConfig.Item templateItem;
        string editableTip = LanguageResources.GetString("Templates.04");

        templateItem = (TemplateConfig.Item) m_htmlGenerator.Template.Config.Items["font-family"];
        fontComboBox.Enabled = templateItem.Editable;
        toolTip.SetToolTip(fontComboBox, templateItem.Editable ? String.Empty: editableTip);
        // Detached so that selecting the stored font does not run
        // fontComboBox_SelectedIndexChanged and save the profile again.
        this.fontComboBox.SelectedIndexChanged -= this.fontComboBox_SelectedIndexChanged;
        foreach (WebFont webFont in fontComboBox.Items)
        {
          // Fonts are matched by Value rather than by reference, because the stored WebFont is not
          // the same object as the combo's items.
          if (webFont.Value == UserProfileColl.Current.Info.ResumeData.CurrentTemplateData.WebFont.Value)
          {
            fontComboBox.SelectedItem = webFont;
            colorPreview.Font = new Font(((WebFont)fontComboBox.SelectedItem).Font.Name, colorPreview.Font.Size, colorPreview.Font.Style);
            break;
          }
        }
        this.fontComboBox.SelectedIndexChanged += this.fontComboBox_SelectedIndexChanged;
        
        templateItem = (TemplateConfig.Item) m_htmlGenerator.Template.Config.Items["font-size"];
        sizeComboBox.Enabled = templateItem.Editable;
        toolTip.SetToolTip(sizeComboBox, templateItem.Editable ? String.Empty: editableTip);
        this.sizeComboBox.SelectedIndexChanged -= this.sizeComboBox_SelectedIndexChanged;
        this.sizeComboBox.SelectedItem = UserProfileColl.Current.Info.ResumeData.CurrentTemplateData.WebFontSize;
        // The combo's items are unboxed as byte, so they must be stored as byte values.
        colorPreview.SetFontSize((byte)(sizeComboBox.SelectedItem));
        this.sizeComboBox.SelectedIndexChanged += this.sizeComboBox_SelectedIndexChanged;
        
        templateItem = (TemplateConfig.Item) m_htmlGenerator.Template.Config.Items["bg-color1"];
        titleBackroundButton.ToolTipMessage = templateItem.Editable ? String.Empty : editableTip;
        titleBackroundButton.Enabled = templateItem.Editable;
        titleBackgroundLabel.BackColor = 
          UserProfileColl.Current.Info.ResumeData.CurrentTemplateData.TitleBackgroundColor;
        colorPreview.TitleBackgroundColor = 
          UserProfileColl.Current.Info.ResumeData.CurrentTemplateData.TitleBackgroundColor;

        templateItem = (TemplateConfig.Item) m_htmlGenerator.Template.Config.Items["bg-color2"];
        videoBackroundButton.ToolTipMessage = templateItem.Editable ? String.Empty : editableTip;
        videoBackroundButton.Enabled = templateItem.Editable;
        videoBackgroundLabel.BackColor = 
          UserProfileColl.Current.Info.ResumeData.CurrentTemplateData.VideoBackgroundColor;
        colorPreview.VideoBackgroundColor = 
          UserProfileColl.Current.Info.ResumeData.CurrentTemplateData.VideoBackgroundColor;

        templateItem = (TemplateConfig.Item) m_htmlGenerator.Template.Config.Items["font-color"];
        videoForegroundButton.ToolTipMessage = templateItem.Editable ? String.Empty : editableTip;
        videoForegroundButton.Enabled = templateItem.Editable;
        videoForegroundLabel.BackColor =
          UserProfileColl.Current.Info.ResumeData.CurrentTemplateData.VideoForegroundColor;
        colorPreview.VideoForegroundColor =
          UserProfileColl.Current.Info.ResumeData.CurrentTemplateData.VideoForegroundColor;

        // Reflects the profile's secure-access flag; setting Checked runs
        // securedCheckBox_CheckedChanged, which attaches or detaches the password handlers.
        securedCheckBox.Checked = UserProfileColl.Current.Info.FTPData.SecureAccess;
      }
    }

    
    /// <summary>
    /// On click on titleBackroundButton.
    /// </summary>
    private void titleBackroundButton_Click(object sender, EventArgs e)
    {
      // Without settings for the current template there is nothing to colour, so the dialog is not
      // shown.
      if (UserProfileColl.Current.Info.ResumeData.CurrentTemplateData == null)
        return;
      //------------------------------------------------------------------------------------
      colorDialog.Color = colorPreview.TitleBackgroundColor;
      //------------------------------------------------------------------------------------
      if (colorDialog.ShowDialog(this) == DialogResult.OK) 
      { 
        // Preview, swatch label and profile are updated together so they stay in step; Cancel
        // leaves all three unchanged.
        colorPreview.TitleBackgroundColor = colorDialog.Color;
        titleBackgroundLabel.BackColor = colorDialog.Color;
        //-------------------------------------------------------------
        if (UserProfileColl.Current != null)
        {
          UserProfileColl.Current.Info.ResumeData.CurrentTemplateData.TitleBackgroundColor = colorDialog.Color;
          UserProfileColl.Current.Save();
        }
      }
    }

    /// <summary>
    /// On click on videoBackroundButton.
    /// </summary>
    private void videoBackroundButton_Click(object sender, EventArgs e)
    {
      if (UserProfileColl.Current.Info.ResumeData.CurrentTemplateData == null)
        return;
      //-------------------------------------------------------------------------------------
      colorDialog.Color = colorPreview.VideoBackgroundColor;
      //-------------------------------------------------------------------------------------
      if (colorDialog.ShowDialog(this) == DialogResult.OK) 
      {
        colorPreview.VideoBackgroundColor = colorDialog.Color;
        videoBackgroundLabel.BackColor = colorDialog.Color;
        //---------------------------------------------------------------
        if (UserProfileColl.Current != null)
        {
          UserProfileColl.Current.Info.ResumeData.CurrentTemplateData.VideoBackgroundColor = colorDialog.Color;
          UserProfileColl.Current.Save();
        }
      }
    }

    /// <summary>
    /// On click on videoForegroundButton.
    /// </summary>
    private void videoForegroundButton_Click(object sender, EventArgs e)
    {
      if (UserProfileColl.Current.Info.ResumeData.CurrentTemplateData == null)
        return;
      //-------------------------------------------------------------------------------------------
      colorDialog.Color = colorPreview.VideoForegroundColor;
      //-------------------------------------------------------------------------------------------
      if (colorDialog.ShowDialog(this) == DialogResult.OK) 
      {
        colorPreview.VideoForegroundColor = colorDialog.Color;
        videoForegroundLabel.BackColor = colorDialog.Color;
        //---------------------------------------------------------------
        if (UserProfileColl.Current != null)
        {
          UserProfileColl.Current.Info.ResumeData.CurrentTemplateData.VideoForegroundColor = colorDialog.Color;
          UserProfileColl.Current.Save();
        }
      }
    }


    /// <summary>
    /// On selected picture of pictureSelector change.
    /// </summary>
    private void pictureSelector_SelectedPictureChanged(object sender, PictureSelector.SelectedPictureChangedEventArgs e)
    {
      // The trailing more-templates picture cannot become the current template.
      if (!e.SelectedPicture.Selectable)
        return;
      //----------------------------------------------------------
      setSelectedTemplate(e.SelectedPicture, (int)e.SelectedPicture.Tag);
    }


    /// <summary>
    /// Loads the generator for templateNumber, fills the language list, ensures settings exist,
    /// restores the stored language and refreshes the controls; the number is narrowed to byte for
    /// the generator and SelectedTemplate.
    /// </summary>
    private void setSelectedTemplate(Picture picture, int templateNumber)
    {
      if (UserProfileColl.Current != null)
      {
        ResumeData resumeData = UserProfileColl.Current.Info.ResumeData;
        try
        {
          // Assigned first so that the language handler triggered below applies the resource to
          // this generator.
          m_htmlGenerator = HTMLGenerator.GetInstance((byte) templateNumber);
          //---------------------------------------------------------------------------
          Hashtable resources = m_htmlGenerator.Template.Config.Resources;
          // Items are cleared and refilled from the template's resources, so the list always
          // matches the selected template.
          templateLanguageComboBox.Items.Clear();
          foreach (TemplateConfig.Resource r in resources.Values)
            templateLanguageComboBox.Items.Add(r);
          
          resumeData.SelectedTemplate = (byte) templateNumber;
          
          // When CurrentTemplateData is null, default settings from GetDefaultTemplateSettings are
          // stored under this number before ResourceName is read below.
          if (resumeData.CurrentTemplateData == null)
            resumeData.TemplateDataColl.Add((byte) templateNumber, Template.GetDefaultTemplateSettings(m_htmlGenerator.Template, templateNumber));
          
          foreach (TemplateConfig.Resource r in resources.Values)
          {
            // Setting SelectedItem raises templateLanguageComboBox_SelectedIndexChanged, which
            // applies the resource to m_htmlGenerator and saves.
            if (r.Name == resumeData.CurrentTemplateData.ResourceName)
              templateLanguageComboBox.SelectedItem = r;
          }
        
          //------------------------------------------------------------

          UserProfileColl.Current.Save();

          // Refresh
          //---------------------------------------------
          displayResumeData();

          // Keeps the chosen picture visible after the refresh.
          pictureSelector.ScrollControlIntoView(pictureSelector.SelectedPicture);

        }
        catch (Exception ex)
        {
          // On failure the picture is deselected and SelectedTemplate reset to 0 and saved, so the
          // profile does not point at a template that could not be loaded.
          picture.IsSelected = false;
          resumeData.SelectedTemplate = 0;
          UserProfileColl.Current.Save();
          //-------------------------------------
          ErrorMessages.Show_UnusualException(ex);
              XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
        }
      }
    }


    /// <summary>
    /// On resume template language change.
    /// </summary>
    private void templateLanguageComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Runs both on user choice and when setSelectedTemplate restores the stored language.
      try
      {

        // Nothing happens before a template is loaded or while the list is empty after Clear.
        if (m_htmlGenerator != null && templateLanguageComboBox.SelectedItem != null)
        {
          TemplateConfig.Resource resource = (TemplateConfig.Resource) templateLanguageComboBox.SelectedItem;
          m_htmlGenerator.Template.CurrentLangResource = resource;
          UserProfileColl.Current.Info.ResumeData.CurrentTemplateData.ResourceName = resource.Name;
          UserProfileColl.Current.Save();
        }

      }
      catch (MissingResourceItemException)
      {
        // A missing resource item is passed on to the caller instead of being shown as an unusual
        // error.
        throw;
      }
      catch (Exception ex)
      {
        ErrorMessages.Show_UnusualException(ex);
        XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
      }
    }


    /// <summary>
    /// On link onlineTemplatesLinkLabel clicked.
    /// </summary>
    private void onlineTemplatesLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      OnlineServiceProvider.CallOnlineService("templatedownload");      
    }


    /// <summary>
    /// On mouse down on a Picture control.
    /// </summary>
    private void previewPicture_MouseDown(object sender, MouseEventArgs e)
    {
      // Only right clicks open the context menu; the point is relative to the clicked picture.
      if (pictureSelector.PictureCollection.Count < 1)
        return;

      // The more-templates picture has no MouseDown handler, so the menu appears only on template
      // pictures.
      if (e.Button == MouseButtons.Right)
      {
        // Delete is enabled only with more than one picture; the count includes the more-templates
        // picture, so one template plus that picture gives 2 and Delete is enabled.
        Point p = new Point(e.X, e.Y);
        Picture pic = (Picture) sender;
        //--------------------------------------------
        deleteMenuItem.Enabled = pictureSelector.PictureCollection.Count > 1;
        //--------------------------------------------
        templateContextMenu.Show(pic, p);
      }
    }


    /// <summary>
    /// Replaces the picture's stored settings with the template's defaults and reselects it.
    /// </summary>
    private void resetMenuItem_Click(object sender, EventArgs e)
    {
      // The resource text is split on '|' into two parts passed to the question box.
      string[] message = LanguageResources.GetString("Templates.06").Split(new char[]{'|'});

      if (ErrorMessages.Show_MsgBoxQuestion(message[0],message[1]) != DialogResult.Yes)
        return;
      //------------------------------------------------------------------------
      Picture pic = (Picture)((MenuItem) sender).GetContextMenu().SourceControl;
      TemplateDataColl templateDataColl = UserProfileColl.Current.Info.ResumeData.TemplateDataColl; 
      try
      {
        // The generator is fetched before the settings are removed, so if it fails the old
        // settings remain.
        HTMLGenerator resetGenerator = HTMLGenerator.GetInstance((byte)(int)pic.Tag);
        templateDataColl.Remove((int)pic.Tag);
        // Add Template settings with default values     
        templateDataColl.Add((int)pic.Tag, Template.GetDefaultTemplateSettings(resetGenerator.Template, (int)pic.Tag));
        // Reselecting reloads the generator, the language list and the controls from the new
        // defaults.
        setSelectedTemplate(pic, (int)pic.Tag);
      }
      catch (Exception ex)
      {
        // Mirrors the failure path of setSelectedTemplate.
        pic.IsSelected = false;
        UserProfileColl.Current.Info.ResumeData.SelectedTemplate = 0;
        UserProfileColl.Current.Save();
        //-------------------------------------
        ErrorMessages.Show_UnusualException(ex);
        XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
      }
      //----------------------------------
      UserProfileColl.Current.Save();
    }

    
    /// <summary>
    /// Removes the template's settings, deletes its zip file and removes its picture, after a
    /// confirmation.
    /// </summary>
    private void deleteMenuItem_Click(object sender, EventArgs e)
    {
      string[] message = LanguageResources.GetString("Templates.07").Split(new char[]{'|'});

      if (ErrorMessages.Show_MsgBoxQuestion(message[0],message[1]) != DialogResult.Yes)
        return;
      //---------------------------------------------------------------------------------
      Picture pic = (Picture)((MenuItem) sender).GetContextMenu().SourceControl;
      // The picture's Tag holds the template number set in DisplayPersonalData.
      int templateNumber = ((int)pic.Tag);
      //--Remove from resume data-----------------------------------
      UserProfileColl.Current.Info.ResumeData.TemplateDataColl.Remove(templateNumber);
      // Selection becomes 0, so GenerateResume shows its hint until another template is chosen.
      UserProfileColl.Current.Info.ResumeData.SelectedTemplate = 0;
      //--Remove from HDD-------------------------------------------
      using (FileAccessDialog fd = new FileAccessDialog())
      {
        // The file path uses the same template{n}.zip pattern the pictures were loaded from.
        fd.SourcePath = UserProfileColl.ProfilesPath + String.Format("template{0}.zip", templateNumber);
        fd.OverwriteDestFile = true;
        fd.ForceOverwrite = true;
        fd.Perform(FileAccessDialog.FileAction.Delete, Form.ActiveForm); 
      }
      // Only this picture leaves the selector; the list is not rebuilt.
      pictureSelector.PictureCollection.Remove(pic);
      //------------------------------------------------------------
      UserProfileColl.Current.Save();

    }


    /// <summary>
    /// On selected item of fontComboBox changed.
    /// </summary>
    private void fontComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Font changes need settings of the current template to store into.
      if (UserProfileColl.Current.Info.ResumeData.CurrentTemplateData == null)
        return;
      //--------------------------------------------------------------------------------
      WebFont webFont = (WebFont) fontComboBox.SelectedItem;
      // The preview keeps its size and style and only changes the font name.
      colorPreview.Font = new Font(webFont.Font.Name, colorPreview.Font.Size, colorPreview.Font.Style);
      // A null sender makes the size handler reapply the size to the new font without saving it.
      sizeComboBox_SelectedIndexChanged(null, EventArgs.Empty);

      //--------------------------------------------------------------------------------
      if (UserProfileColl.Current != null)
      {
        UserProfileColl.Current.Info.ResumeData.CurrentTemplateData.WebFont = webFont;
        UserProfileColl.Current.Save();
      }
    }

    /// <summary>
    /// On selected item of sizeComboBox changed.
    /// </summary>
    private void sizeComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Called directly with a null sender from the font handler and by the combo with itself as
      // sender.
      if (UserProfileColl.Current.Info.ResumeData.CurrentTemplateData == null)
        return;
      //--------------------------------------------------------------------------------
      colorPreview.SetFontSize((byte)(sizeComboBox.SelectedItem));
      //--------------------------------------------------------------------------------
      if (sender != null && UserProfileColl.Current != null)
      {
        // Only a real combo change stores and saves the size.
        UserProfileColl.Current.Info.ResumeData.CurrentTemplateData.WebFontSize = (byte)(sizeComboBox.SelectedItem);
        UserProfileColl.Current.Save();
      }
    }
    

    /// <summary>
    /// Generates the resume.
    /// </summary>
    /// <returns>Returns false, if resume not available. Else true.</returns>
    public bool GenerateResume(bool online, bool passwordProtected)
    {
      // 0 means no template is selected; the user is shown a hint and nothing is generated.
      if (UserProfileColl.Current.Info.ResumeData.SelectedTemplate == 0)
      {
        string[] message = LanguageResources.GetStringArray("Templates.03");
        ErrorMessages.Show_MsgBoxInfoHint(message[0],message[1]);
        return false;
      }
      // With no picture selected the list is rebuilt, which also selects a template.
      if (pictureSelector.SelectedPicture == null)
        DisplayPersonalData();

      // The generator is the one loaded by the last template selection.
      m_htmlGenerator.DemoMode = MainForm.DemoMode;
      m_htmlGenerator.GenerateResume();

      // Secure access is set only for online output; the preview passes false for both flags.
      if (online)
        m_htmlGenerator.EnableSecureAccess(passwordProtected);

      return true;
    }


    /// <summary>
    /// Keeps the password box, its handlers and the stored password in step with the check box.
    /// </summary>
    private void securedCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      // The flag is written only when it differs, so restoring it from displayResumeData does not
      // change it.
      if (UserProfileColl.Current != null 
        && UserProfileColl.Current.Info.FTPData.SecureAccess != this.securedCheckBox.Checked)
      {
        UserProfileColl.Current.Info.FTPData.SecureAccess = this.securedCheckBox.Checked;
        passwordTextBox.Enabled = this.securedCheckBox.Checked;
      }
  
      // Removing a handler that is not attached does nothing, so unchecking is harmless when
      // protection was already off.
      if (!this.securedCheckBox.Checked)
      {
        passwordTextBox.KeyPress -= new KeyPressEventHandler(passwordTextBox_KeyPress);
        passwordTextBox.Validating -= new CancelEventHandler(passwordTextBox_Validating);
        passwordTextBox.Validated -= new EventHandler(passwordTextBox_Validated);
        passwordTextBox.Text = String.Empty;
        // Turning protection off also clears the stored password.
        UserProfileColl.Current.Info.FTPData.SecureAccessPassword = String.Empty;
        passwordTextBox.Enabled = false;
      }
      else
      {
        // Handlers are attached only while protection is on, so validation never blocks focus when
        // it is off.
        passwordTextBox.KeyPress += new KeyPressEventHandler(passwordTextBox_KeyPress);
        passwordTextBox.Validating += new CancelEventHandler(passwordTextBox_Validating);
        passwordTextBox.Validated += new EventHandler(passwordTextBox_Validated);
        //-------------------------------------------------------------------------------
        passwordTextBox.Text = UserProfileColl.Current.Info.FTPData.SecureAccessPassword;
        passwordTextBox.Enabled = true;
        passwordTextBox.Focus();
      }

      UserProfileColl.Current.Save();
    }

    
    /// <summary>
    /// On key press on passwordTextBox.
    /// </summary>
    private void passwordTextBox_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Rechecks the whole text before the new key, then checks the key itself, and errorProvider
      // shows the result of the last check.
      string input = passwordTextBox.Text.Trim();

      // Enter moves focus to the preview button, which triggers Validating and Validated.
      if (e.KeyChar == '\r')
      {
        this.previewButton.Select();
        return;
      }
      // Spaces are refused here even though passwordRegex allows them.
      if (e.KeyChar == ' ')
      {
        e.Handled = true;
        return;
      }

      if (e.KeyChar == (char)Keys.Back)
        if (passwordTextBox.Text.Length > 0)
          input = input.Substring(1, passwordTextBox.Text.Length-1);

      if (passwordTextBox.Text.Length == 0)
        input = input.Substring(0, passwordTextBox.Text.Length);
      //-----------------------------------------------------------
      bool chkOutput = true;

      // Checking stops at the first invalid character, leaving its error shown.
      foreach(char c in input)
      {
        if (!this.validatePasswordChar(c))
        {
          chkOutput = false;
          break;
        }
      }

      if (chkOutput)
        validatePasswordChar(e.KeyChar);
    }

    /// <summary>
    /// Returns true for backspace or an allowed character, clearing the error; otherwise sets the
    /// Classifiy.02 error and returns false.
    /// </summary>
    private bool validatePasswordChar(char key)
    {
      if (key == (char)Keys.Back)
        return true;
      
      // A character fails if it is one of the excluded umlauts or does not match the regex, which
      // allows word characters, space and Ctrl+X, Ctrl+C and Ctrl+V.
      if (umlautExcludes.Contains(key) || !this.passwordRegex.Match((key).ToString()).Success)
        errorProvider.SetError(passwordTextBox, LanguageResources.GetString("Classifiy.02"));
      else
      {
        errorProvider.SetError(passwordTextBox, String.Empty);
        return true;
      }
     
      return false;
    }

    /// <summary>
    /// On validating passwordTextBox.
    /// </summary>
    private void passwordTextBox_Validating(object sender, CancelEventArgs e)
    {
      // A left click on a check box in passwordGroupBox skips validation, so clicking it is not
      // blocked by a cancelled Validating.
      if (passwordGroupBox.GetChildAtPoint(
        passwordGroupBox.PointToClient(MousePosition)) is NorveBexCheckBox)
        if (MouseButtons == MouseButtons.Left)
          return;

      // When protected, 1 or 2 characters cancel with the Templates.05 error, e.g. "ab" keeps
      // focus in the box; an empty box turns protection off instead; otherwise each character is
      // checked.
      if (securedCheckBox.Checked && passwordTextBox.Text.Length < 3) 
      {
        if (passwordTextBox.Text.Length > 0)
        {
          errorProvider.SetError(passwordTextBox, LanguageResources.GetString("Templates.05"));
          e.Cancel = true;
          
          if (passwordTextBox.Text.Length == 0)
            securedCheckBox.Checked = false;
        }
        else
        {
          // Unchecking runs securedCheckBox_CheckedChanged, which clears and disables the box.
          securedCheckBox.Checked = false;
          errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
          return;
        }
      }
      else
      {
        // Also runs when protection is off, e.g. when called from previewButton_Click.
        foreach(char c in passwordTextBox.Text)
          if (!this.validatePasswordChar(c))
          {
            e.Cancel = true;
            break;
          }            
      }
    }

    /// <summary>
    /// On passwordTextBox validated.
    /// </summary>
    private void passwordTextBox_Validated(object sender, EventArgs e)
    {
      // Stores the password only after Validating did not cancel, and saves the profile.
      if (UserProfileColl.Current != null)
      {
        UserProfileColl.Current.Info.FTPData.SecureAccessPassword = passwordTextBox.Text;
        UserProfileColl.Current.Save();
      }
    }
    
    /// <summary>
    /// On click on previewButton.
    /// </summary>
    private void previewButton_Click(object sender, EventArgs e)
    {
      try
      {
        // The Validating logic is run by hand so that a too-short or invalid password stops the
        // preview.
        if (securedCheckBox.Checked)
        {
          CancelEventArgs eValidating = new CancelEventArgs();
          passwordTextBox_Validating(null, eValidating);
          if (eValidating.Cancel)
          {
            passwordTextBox.Focus();
            return;
          }
        }
      
        // Preview output is generated offline without secure access, then index.html under the
        // profile's ResumePath is shown in the single preview form.
        if (GenerateResume(false, false))
        {
          TemplatePreviewForm.GetInstance.TemplatePath = UserProfileColl.Current.ResumePath + "index.html";
          TemplatePreviewForm.GetInstance.Show();
        }
      
      }
      catch(IOException ex)
      {
        // File errors show their message with the product name; all other errors are reported and
        // logged.
        ErrorMessages.Show_MsgBoxStopHint(ex.Message, Application.ProductName);
      }
      catch(Exception ex)
      {
        ErrorMessages.Show_UnusualException(ex);
        XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
      }
    }


    /// <summary>
    /// Close the preview window
    /// </summary>
    public static void ClosePreviewWindow()
    {
      // Static so it can be called without a control; DoEvents processes the messages raised by
      // closing before the caller goes on.
      if (TemplatePreviewForm.GetInstance != null)
      {
        TemplatePreviewForm.GetInstance.Close();
        Application.DoEvents();
      }
    }

  }
}
