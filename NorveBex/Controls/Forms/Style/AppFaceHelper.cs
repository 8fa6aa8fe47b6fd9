/*
 * Walks a control's child tree depth-first and, for each GroupBox, TabPage, ComboBox, LinkLabel or
 * StatusBar it finds, passes that control's window handle to AppFaceNET.SkinWindowSet with a skin
 * type chosen by the kind of control.
 */
using System.Windows.Forms;
using Microsoft.Win32;
namespace NorveBex.Controls.Forms.Style
{
	public class AppFaceHelper
	{
        public static void SkinControls(Control control)
		{
            // Only the children are handled, so the control passed in is never skinned itself.
            foreach( Control c in control.Controls)
			{
				string softStr = "Software";
				string Wow6432NodeStr = "Wow6432Node";
				RegistryKey folderKey = Registry.LocalMachine.OpenSubKey(softStr,false).OpenSubKey(Wow6432NodeStr,false);

                // 选择性皮肤万能底膜.
                if (c is GroupBox)
                {
					AppFaceNET.SkinWindowSet(c.Handle,AppFaceNET.SkinType.万能底膜);
                }
                else if(c is TabPage)
                {
					AppFaceNET.SkinWindowSet(c.Handle,AppFaceNET.SkinType.普通按钮);
                }
                // 下拉框.
                else if(c is ComboBox)
                {
					AppFaceNET.SkinWindowSet(c.Handle,AppFaceNET.SkinType.普通按钮);
                }
                // 超链接.
                else if(c is LinkLabel)
                {
					AppFaceNET.SkinWindowSet(c.Handle,AppFaceNET.SkinType.超链接);
                }
                // 状态条.
                else
                    if(c is StatusBar)
                {
					AppFaceNET.SkinWindowSet(c.Handle,AppFaceNET.SkinType.状态条);
                }

                // Recursion runs for every child that has children, whether or not it matched a
                // type above, so a ComboBox inside a plain Panel is still reached.
                if (c.Controls.Count > 0)
                {
                    SkinControls(c);
                }
			}
		}
	}
}
