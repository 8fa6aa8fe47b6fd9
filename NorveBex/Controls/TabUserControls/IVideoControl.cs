/*
 * Declares the video tab's media status, play counter switch, window handle and order value, and
 * the calls that update its menu, seek trackbar and DirectX use.
 */
using System;
using System.Drawing.Design;

using NorveBex.Capture;

namespace NorveBex.Controls.TabUserControls
{
    [System.CLSCompliant(false)]
    public interface IVideoControl
    {
        bool ActivatePlayCounter { set;}
        VideoControl.MediaStatus CurrentMediaStatus { get; set;}
        IntPtr Handle { get;}

        int OrderToPrepare { get; set;}

        void UpdateMenu();
        void LockVideoTab();
        void ShowAppPart(bool Activation);
        void SeekTrackBar_SetValue();
        void CloseDirectX(bool videoTabLeaved); 
    }
}
