/*
 * Declares what the main window offers to other code: the settings it holds, the video, render,
 * template and upload tab controls, the source, codec, property-page and refresh menu items, and
 * methods that handle tab pages, the update and activation dialogs and the debug window.
 */
using System.Windows.Forms;

using NorveBex.Controls.TabUserControls;
using NorveBex.Core;
using NorveBex.Data;
using NorveBex.Data.UserData;

namespace NorveBex.Controls.Forms
{
    public interface IMainForm
    {
        /// <summary>
        /// Returns the concrete MainForm, so a caller holding only this interface can still reach
        /// members not declared here.
        /// </summary>
        MainForm GetInstance { get;}
        /// <summary>
        /// Setter only: callers can replace the status bar text but cannot read it back.
        /// </summary>
        string StatusBarText { set; }

        UserProfile UserData
        { get; set; }

        bool DetectDriveSpace
        { get; set; }

        ToolTip toolTip
        { get; set; }

        WorkingDirectories DriveSpace_WorkingDirectories
        { get; set; }

        VideoControl VideoControl
        { get; }

        RenderControl RenderControl
        { get; }

        TemplateControl TemplateControl
        { get; }

        UploadControl UploadControl
        { get; }

        // Menu
        MenuItem MenuVideoQuelle
        { get; }

        MenuItem MenuAudioQuelle
        { get;}

        MenuItem MenuVideoCodec
        { get; }

        MenuItem MenuAudioCodec
        { get; }

        MenuItem MenuPropertyPages
        { get; }

        MenuItem MenuRefreshDevices
        { get; }

        // TopMost
        bool TopMost { set;}

        // Layout
        bool LayoutCalled
        { get;}

        TabControl MainTabControl { get;}

        bool DisplayUpdateMessage(UpdateAnswer updateAnswer);
        DialogResult ShowActivationForm();
        void RaiseTabControlSelectedIndexChangedEvent();
        void ActivateTabPages(bool Activation);
        void RefreshDebugWindow();
        void DeOrActivateTabPages(bool DeOrActivate, Control ActiveTabPage);
        bool IsSelectedTab(Control tabPage);
    }
}
