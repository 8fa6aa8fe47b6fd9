/*
 * Wraps the native appface.dll skinning library behind static methods on a single shared instance.
 * InitAppFaceNET must run first: it stores the window type and licence key that every later
 * SkinStart call reads from that instance. The load methods pass a skin file, memory block or
 * resource to SkinStart. The per-window and global setters all go through SkinWindowSetEx, each
 * packing its arguments into that function's integer slots. Each native return value of 1 becomes
 * true. Disposing the instance calls SkinRemove and lets InitAppFaceNET create a fresh instance.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Permissions;

using Microsoft.Win32;

namespace NorveBex.Controls.Forms.Style
{
    public sealed class AppFaceNET : IDisposable
    {
        /// <summary>
        /// Set by Dispose(bool) whether or not SkinRemove ran, so repeat calls do nothing and
        /// InstanceExists reports false afterwards.
        /// </summary>
        private bool					disposed = false;
        /// <summary>
        /// Lock object held while the shared instance is assigned in InitAppFaceNET.
        /// </summary>
        private static object			syncRoot = new Object();
        /// <summary>
        /// The one shared instance; every static member except InitAppFaceNET, RemoveCurrentSkin,
        /// the SkinWindowSet family and IsVSNet2005 dereferences it, so calling them before
        /// InitAppFaceNET throws NullReferenceException.
        /// </summary>
        private static volatile			AppFaceNET appFaceNET;
        private WindowType				windowType;
        /// <summary>
        /// Sent as the CheckSum argument on every SkinStart call made by the load methods.
        /// </summary>
        private readonly string			licence_key;

        /// <summary>
        /// Values are cast to byte before reaching the native calls; all fit, the largest being
        /// 236. The non-Latin members are aliases that share the value of the member they name.
        /// </summary>
        public enum SkinType : byte 
        {
            NOSKIN			= 0,
            AUTOFILTER		= 1,
            PAUSESKIN		= 2,
            REDOSKIN		= 3,
            REMOVESKIN		= 4,
            NOSKINEX		= 5,
            UNKNOWN			= 6,
            SCROLLWIN		= 10,
            SCROLLWINBORDER	= 11,
            FRAMEWIN		= 101,
            FRAMEDIALOG		= 102,
            INSIDEDIALOG	= 103,
            MDICLIENT		= 104,
            SCROLLPANEL		= 105,
            COMBOBOX		= 201,
            DATETIME		= 202,
            HEADER			= 203,
            GROUPBOX		= 204,
            IMAGEBUTTON		= 205,
            MENU			= 206,
            PROGRESS		= 207,
            PUSHBUTTON		= 208,
            SCROLLBAR		= 209,
            SLIDER			= 210,
            SPIN			= 211,
            SPILTER			= 212,
            STATUSBAR		= 213,
            TAB				= 214,
            TEXT			= 215,
            TOOLBAR			= 216,
            TOOLBAREX		= 217,
            PANEL			= 218,
            PANELEX			= 219,
            PANELELIXIR		= 220,
            HYPERLINK		= 221,
            BUTTON_VB6		= 222,
            SHAPEWIN		= 223,
            CHECKBUTTON		= 224,
            RADIOBUTTON		= 225,
            万能底膜		= PANEL,
            普通按钮		= PUSHBUTTON,
            超链接		= HYPERLINK,
            状态条		= STATUSBAR,
            LOGIN			= 230,
            MainToolBox		= 231,
            ResumeControl	= 232,
            Gris			= 233,
            Azul			= 234,
            Verde			= 235,
            ssms2005BlackGradient = 236
        };

        /// <summary>
        /// Each load source has two codes: the plain one is used when start_skinning is true, and
        /// the _ONLY one, three higher, is used when it is false.
        /// </summary>
        private enum URFType : byte 
        {
            GTP_LOAD_FILE			= 1, 
            GTP_LOAD_MEMORY			= 2, 
            GTP_LOAD_RESOURCE		= 3,
            GTP_LOAD_FILE_ONLY		= 4, 
            GTP_LOAD_MEMORY_ONLY	= 5, 
            GTP_LOAD_RESOURCE_ONLY	= 6
        };

        /// <summary>
        /// Cast to byte and passed as the resource-id argument by SetEffect.
        /// </summary>
        public enum FormEffect : byte
        {
            IN_SPIN					= 2, 
            IN_VORTEX				= 3, 
            IN_SCATTER				= 4, 
            IN_STAR					= 5, 
            IN_RAZZLE				= 6, 
            OUT_SPIN				= 52, 
            OUT_VORTEX				= 53, 
            OUT_SCATTER				= 54, 
            OUT_STAR				= 55, 
            OUT_RAZZLE				= 56
        }


        /// <summary>
        /// No CharSet is given, so the strings are marshaled with the default ANSI setting.
        /// </summary>
        [DllImport("appface.dll", CallingConvention = CallingConvention.StdCall)]
        [SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
        [CLSCompliant(false)]
        private static extern int SkinStart(
            String	SkinFile,
            int		nDefWinType,
            String	CheckSum, 	
            int		nType, 	
            int		hInstance, 	
            int		nLen
            );

        [DllImport("appface.dll", CallingConvention = CallingConvention.StdCall)]
        [SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
        [CLSCompliant(false)]
        private static extern int SkinStartW(
            String	SkinFile,
            int		nDefWinType,
            String	CheckSum, 	
            int		nType, 	
            int		hInstance, 	
            int		nLen
            );

        [DllImport("appface.dll", CallingConvention = CallingConvention.StdCall)]
        [SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
        [CLSCompliant(false)]
        private static extern int SkinWindowSet(
            IntPtr	hWnd, 	
            int		nSkintype 
            );

        [DllImport("appface.dll", CallingConvention = CallingConvention.StdCall)]
        [SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
        [CLSCompliant(false)]
        private static extern int SkinWindowSetEx(
            IntPtr	hWnd, 	
            int		nSkintype, 	
            int		nResourceId,			// GTP_LOAD_RESOURCE  -> Resource Skin Type(Skin Data Type) 
            int		nUrfLoadType,			// 1 : GTP_LOAD_FILE, 2: GTP_LOAD_MEMORY, 3: GTP_LOAD_RESOURCE
            String	SkinFile,
            int		hInstance,
            int		nLen
            );

        [DllImport("appface.dll", CallingConvention = CallingConvention.StdCall)]
        [SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
        [CLSCompliant(false)]
        private static extern int SkinWindowSetExW(
            IntPtr	hWnd, 	
            int		nSkintype, 	
            int		nResourceId,			// GTP_LOAD_RESOURCE  -> Resource Skin Type(Skin Data Type) 
            int		nUrfLoadType,			// 1 : GTP_LOAD_FILE, 2: GTP_LOAD_MEMORY, 3: GTP_LOAD_RESOURCE
            String	SkinFile,
            int		hInstance,
            int		nLen
            );

        [DllImport("appface.dll", CallingConvention = CallingConvention.StdCall)]
        [SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
        public static extern int SkinThread();

        [DllImport("appface.dll", CallingConvention = CallingConvention.StdCall)]
        [SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
        [CLSCompliant(false)]
        private static extern int SkinRemove(); 

        /// <summary>
        /// Command codes passed in the nSkintype slot of SkinWindowSetEx. They are cast to short
        /// and widen to int, since they exceed the byte range used by SkinType.
        /// </summary>
        private enum SkinTypeEx : short
        {
            SET_TRANSPARENT     = 601,
            SET_THEME_COLOR		= 602,
            SET_EFFECT			= 603,
            SET_REDRAW			= 604,
            SET_UNSKIN			= 660,
            SET_UNICODE_URF_FONT = 661
        }

        /// <summary>
        /// Several members alias one value: SDK and VC are 1, BCB and DELPHI are 3, and
        /// norveBexMainWindow equals NET (4).
        /// </summary>
        public enum WindowType : byte
        {
            AUTOFILTER	= 0,	
            SDK			= 1,
            VC			= 1,
            VB6			= 2,
            BCB			= 3,
            DELPHI		= 3,
            NET			= 4,
            norveBexMainWindow = NET,
        }

        public static void InitAppFaceNET(WindowType windowType, string licence_key)
        {
            RegistryKey localMachine	= Registry.LocalMachine;
            const string software		= "Software";
            const string wow6432node	= "Wow6432Node";

            RegistryKey sw			= localMachine.OpenSubKey(software, false);
            RegistryKey sw_wow6432	= sw.OpenSubKey(wow6432node, false);

            // A second call while an instance is alive keeps the first window type and key; the
            // new arguments are ignored.
            if (!InstanceExists)
            {
                lock (syncRoot)
                {
                    appFaceNET = new AppFaceNET(windowType, licence_key);
                }
            }
        }

        private static bool InstanceExists
        {
            get { return (appFaceNET != null && !appFaceNET.disposed); }
        }


        [CLSCompliant(false)]
        public static WindowType CurrentWindowType
        {
            // Reads and writes go straight to the shared instance, so a change affects the
            // nDefWinType of every later SkinStart call.
            get { return appFaceNET.windowType;  }
            set { appFaceNET.windowType = value; }
        }

        private AppFaceNET(WindowType windowType, string licence_key) 
        {
            this.windowType		= windowType;
            this.licence_key	= licence_key;
        }


        /// <summary>
        /// Finalizer path: it routes through the public Dispose, which also suppresses further
        /// finalization.
        /// </summary>
        ~AppFaceNET() 
        {
            Dispose();
        }


        public void Dispose() 
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void Dispose(bool disposing) 
        {
            // Guarded so SkinRemove is issued at most once per instance.
            if (!disposed)
            {
                if (disposing)
                {
                    SkinRemove();
                }
            }
            disposed = true;
        }

        /// <summary>
        /// Load Skin File from file on disk.
        /// </summary>
        /// <param name="skin_file_path">
        /// Path to .urf file to load.
        /// </param>
        /// <param name="start_skinning">
        /// Value indicating if skinning should be started after the file is loaded.
        /// </param>
        /// <returns>
        /// Returns 'true' if the skin file was loadded with success.
        /// </returns>
        public static bool LoadSkinFromFile(string skin_file_path, bool start_skinning) 
        {
            // Throws FileNotFoundException before any native call when the path does not exist.
            checkSkinFile(skin_file_path);
            URFType urf_type	= start_skinning ? URFType.GTP_LOAD_FILE : URFType.GTP_LOAD_FILE_ONLY;

            // Window type and URF code are narrowed to byte. For example, NET with start_skinning
            // false sends 4 and 4 (GTP_LOAD_FILE_ONLY). Handle and length are 0 for file loads.
            return (SkinStart(skin_file_path, (byte)appFaceNET.windowType, 
                              appFaceNET.licence_key, (byte)urf_type, 0, 0) == 1);
        }


        /// <summary>
        /// Load Skin File from a memory block/buffer.
        /// </summary>
        /// <param name="memory_block_adress">
        /// A managed memory pointers to a block/buffer loaded from a .urf file.
        /// </param>
        /// <param name="memory_block_size">
        /// The size of the memory block/buffer.
        /// </param>
        /// <param name="start_skinning">
        /// Value indicating if skinning should be started after the file is loaded.
        /// </param>
        /// <returns>
        /// Returns 'true' if the skin file was loadded with success.
        /// </returns>
        public static bool LoadSkinFormMemory(string memory_block_adress, int memory_block_size, bool start_skinning) 
        {
            // Only a positive size is accepted; zero or a negative value throws before SkinStart
            // is reached.
            if (memory_block_size <= 0)
            {
                throw new ArgumentException("Memory block size, must be greather than zero!", "memory_block_size");
            }

            // The address string takes the SkinFile slot, and the load code is 2 or 5 depending on
            // start_skinning.
            URFType urf_type	= start_skinning ? URFType.GTP_LOAD_MEMORY : URFType.GTP_LOAD_MEMORY_ONLY;

            return (SkinStart(memory_block_adress, (byte)appFaceNET.windowType, 
                appFaceNET.licence_key, (byte)urf_type, 0, 0) == 1);
        }


        /// <summary>
        /// Load Skin File from resource.
        /// </summary>
        /// <param name="resource_name">
        /// The resource name, myResource.emb
        /// </param>
        /// <param name="hInstance">
        /// The assemblies handle (NOT the executables HInstance)
        /// </param>
        /// <param name="resource_type">
        /// The resource type
        /// </param>
        /// <param name="start_skinning">
        /// Value indicating if skinning should be started after the file is loaded.
        /// </param>
        /// <returns>
        /// Returns 'true' if the skin file was loadded with success.
        /// </returns>
        public static bool LoadSkinFormResource(string resource_name, int hInstance, int resource_type, bool start_skinning) 
        {
            // Rejects zero and negative handles; the handle and resource_type then fill the
            // hInstance and nLen slots of SkinStart.
            if (hInstance <= 0)
            {
                throw new ArgumentException("The HINSTANCE from where the resource is from, must be greather than zero!", "hInstance");
            }

            URFType urf_type	= start_skinning ? URFType.GTP_LOAD_RESOURCE : URFType.GTP_LOAD_RESOURCE_ONLY;

            return (SkinStart(resource_name, (byte)appFaceNET.windowType, 
                appFaceNET.licence_key, (byte)urf_type, hInstance, resource_type) == 1);
        }


        /// <summary>
        /// Overload of the private extern; the enum is narrowed to byte, so PUSHBUTTON sends 208.
        /// </summary>
        public static bool SkinWindowSet(IntPtr handle, SkinType skinType)
        {
            return (SkinWindowSet(handle, (byte) skinType) == 1);
        }


        public static bool LoadStandardSkinResource(IntPtr handle) 
        {
            // Without a path, null is marshaled for SkinFile. Overloads taking a path first check
            // that the file exists.
            return (SkinWindowSetEx(handle, 1 /* RESOURCE */, 1, (int)URFType.GTP_LOAD_FILE, 
                null, 0, 0) == 1);
        }

        public static bool LoadStandardSkinResource(IntPtr handle, string skin_file_path) 
        {
            checkSkinFile(skin_file_path);
            return (SkinWindowSetEx(handle, 1 /* RESOURCE */, 1, (int)URFType.GTP_LOAD_FILE, 
                skin_file_path, 0, 0) == 1);
        }

        /// <summary>
        /// Same call as above, with the skin type moved into the resource-id slot.
        /// </summary>
        public static bool LoadStandardSkinResource(IntPtr handle, SkinType skinType) 
        {
            return (SkinWindowSetEx(handle, 1 /* RESOURCE */, (byte)skinType, 
                (int)URFType.GTP_LOAD_FILE, null, 0, 0) == 1);
        }

        public static bool LoadStandardSkinResource(IntPtr handle, SkinType skinType, 
            string skin_file_path) 
        {
            checkSkinFile(skin_file_path);
            return (SkinWindowSetEx(handle, 1 /* RESOURCE */, (byte)skinType, 
                (int)URFType.GTP_LOAD_FILE, skin_file_path, 0, 0) == 1);
        }

        /// <summary>
        /// Unlike LoadStandardSkinResource, the caller's skin type fills the nSkintype slot and
        /// resource_id is passed through unchanged.
        /// </summary>
        public static bool LoadCustomSkinResource(IntPtr handle, SkinType skinType, 
            int resource_id) 
        {
            return (SkinWindowSetEx(handle, (byte)skinType, resource_id, 
                (int)URFType.GTP_LOAD_FILE, null, 0, 0) == 1);
        }

        public static bool LoadCustomSkinResource(IntPtr handle, SkinType skinType, 
            int resource_id, string skin_file_path) 
        {
            checkSkinFile(skin_file_path);
            return (SkinWindowSetEx(handle, (byte)skinType, resource_id, 
                (int)URFType.GTP_LOAD_FILE, skin_file_path, 0, 0) == 1);
        }

        public static bool SetTransparency(IntPtr handle, int value) 
        {
            // The transparency value travels in the resource-id slot, with load type 0.
            return (SkinWindowSetEx(handle, (short)SkinTypeEx.SET_TRANSPARENT, value, 0, 
                null, 0, 0) == 1);
        }

        public static bool SetThemeColor(Color color, int transparency) 
        {
            // IntPtr.Zero targets no particular window. Color.Empty is sent as -1. Any other color
            // goes as its 32-bit ARGB, so Color.Red sends -65536. The transparency rides in the
            // load-type slot.
            return (SkinWindowSetEx(IntPtr.Zero, 
                (short)SkinTypeEx.SET_THEME_COLOR, 
                (color != Color.Empty) ? color.ToArgb() : -1, transparency, null, 0, 0) == 1);
        }

        public static bool SetEffect(IntPtr form_handle, FormEffect formEffect) 
        {
            // The effect code is sent in the resource-id slot: OUT_SPIN becomes 52.
            return (SkinWindowSetEx(form_handle, (short)SkinTypeEx.SET_EFFECT, 
                (byte)formEffect, 0, null, 0, 0) == 1);
        }

        public static bool RedrawAllWindows() 
        {
            return (SkinWindowSetEx(IntPtr.Zero, (short)SkinTypeEx.SET_REDRAW, 
                0, 0, null, 0, 0) == 1);
        }

        public static bool SkinControlType(SkinType skinType, bool enable) 
        {
            // The enable flag becomes 1 or 0 in the resource-id slot, and the control type goes in
            // the load-type slot.
            return (SkinWindowSetEx(IntPtr.Zero, (short)SkinTypeEx.SET_UNSKIN, 
                (enable) ? 1 : 0, (byte)skinType, null, 0, 0) == 1);
        }

        public static bool SetUnicodeFont(bool enable) 
        {
            return (SkinWindowSetEx(IntPtr.Zero, (short)SkinTypeEx.SET_UNICODE_URF_FONT, 
                (enable) ? 1 : 0, 0, null, 0, 0) == 1);
        }

        /// <summary>
        /// The native result is discarded, so the caller gets no indication of success.
        /// </summary>
        public static void RemoveCurrentSkin() 
        {
            SkinStart("", 0, "", 0, 0, 0);
        }

        public static void TerminateAppFace() 
        {
            // After this call InstanceExists is false, so InitAppFaceNET can create a new
            // instance.
            appFaceNET.Dispose();
        }

        private static void checkSkinFile(string skin_file) 
        {
            if (!File.Exists(skin_file)) 
            {
                throw new FileNotFoundException("Skin file does not exist!");
            }
        }

        public static bool IsVSNet2005() 
        {
            // There is no direct way to detect this, so the framework version 
            // is tested to guess if it is visual studio.

            string ver_tmp = System.Runtime.InteropServices.RuntimeEnvironment.GetSystemVersion();

            // GetSystemVersion returns a string such as "v1.1.4322", so character 1 is the major
            // version. "1" gives false, while "v2.0.50727" gives true.
            return (!ver_tmp.Substring(1, 1).Equals("1"));
        }
    }
}
