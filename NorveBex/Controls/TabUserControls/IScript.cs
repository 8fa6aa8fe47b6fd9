/*
 * Declares lock, reset and activation of a tab control's app part panel, plus deleting an app part
 * and asking about an upload hint.
 */
using System.Resources;
using System.Windows.Forms;

using NorveBex.Data.UserData;

namespace NorveBex.Controls.TabUserControls
{
    public interface IScript
    {
        void LockAppPartPanel();
        void ResetAppPartPanel();
        void ActivateAppPartPanel(bool Activation);
        bool Delete(string AppPart, bool deleteVidesoOnly);
        DialogResult CheckForUploadHint(string currentApp);
    }
}
