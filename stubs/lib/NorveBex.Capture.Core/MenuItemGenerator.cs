// Stand-in for the menu helper of the DirectX.Capture sample: fills the device menus ("(None)"
// first, then one item per device, the selected one checked) and the property page menu.
using System;
using System.Windows.Forms;

namespace NorveBex.Capture.Core
{
    public delegate void PropertyPageMenuItemCallBackEventHandler(PropertyPageMenuItemCallBackEventArgs e);

    public class PropertyPageMenuItemCallBackEventArgs : EventArgs
    {
        private PropertyPage m_propertyPage;
        internal bool Skip;
        internal string Name;

        internal PropertyPageMenuItemCallBackEventArgs(PropertyPage propertyPage)
        {
            m_propertyPage = propertyPage;
            Name = propertyPage.Name;
        }

        public PropertyPage PropertyPage { get { return m_propertyPage; } }

        public bool SkipPropertyPage { set { Skip = value; } }

        public string PropertyPageName { set { Name = value; } }
    }

    public class PropertyPageMenuItem : MenuItem
    {
        private PropertyPage m_propertyPage;

        internal PropertyPageMenuItem(string text, PropertyPage propertyPage, EventHandler click)
            : base(text, click)
        {
            m_propertyPage = propertyPage;
        }

        public PropertyPage PropertyPage { get { return m_propertyPage; } }
    }

    public static class MenuItemGenerator
    {
        public enum FilterType
        {
            VIDEO_INPUT,
            AUDIO_INPUT
        }

        public static event PropertyPageMenuItemCallBackEventHandler PropertyPageNameCallBack;

        public static void GenerateFilterTypeItems(FilterType type, NorveBex.Capture.IDXCapture capture, MenuItem parent, EventHandler click)
        {
            parent.MenuItems.Clear();

            Filter current = null;
            if (capture.DXcapture != null)
                current = (type == FilterType.VIDEO_INPUT) ? capture.DXcapture.VideoDevice : capture.DXcapture.AudioDevice;

            MenuItem none = new MenuItem("(None)", click);
            none.Checked = (current == null);
            parent.MenuItems.Add(none);

            if (capture.DXfilters == null)
                return;

            foreach (Filter device in (type == FilterType.VIDEO_INPUT) ? capture.DXfilters.VideoInputDevices : capture.DXfilters.AudioInputDevices)
            {
                MenuItem item = new MenuItem(device.Name, click);
                item.Checked = (current != null && current.MonikerString == device.MonikerString);
                parent.MenuItems.Add(item);
            }
        }

        public static void GeneratePropertyPageItems(NorveBex.Capture.IDXCapture capture, MenuItem parent, EventHandler click)
        {
            parent.MenuItems.Clear();

            if (capture.DXcapture == null)
                return;

            foreach (PropertyPage page in capture.DXcapture.PropertyPages)
            {
                PropertyPageMenuItemCallBackEventArgs e = new PropertyPageMenuItemCallBackEventArgs(page);
                if (PropertyPageNameCallBack != null)
                    PropertyPageNameCallBack(e);

                if (!e.Skip)
                    parent.MenuItems.Add(new PropertyPageMenuItem(e.Name, page, click));
            }
        }
    }
}
