using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    sealed class ModuleInitializerAttribute : Attribute { }
}

namespace NorveBex.Tests
{
    static class TestHome
    {
        [DllImport("__Internal")]
        static extern int mono_runtime_set_main_args(int argc, string[] argv);

        // Each test run gets its own %APPDATA% (Mono: $XDG_CONFIG_HOME), so profiles, logs and the
        // tools under rw\ of one run never meet another's. The program finds NorveBex.exe.config beside its
        // start file (Application.StartupPath, the first command-line word): here NorveBex.exe beside the tests.
        [ModuleInitializer]
        internal static void Init()
        {
            string home = Path.Combine(Path.GetTempPath(), "norvebex-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            // a Windows host has a desktop, where the program's file dialogs start: the run's own, so that no picture
            // the user keeps on the desktop has Mono's file dialog make thumbnails (whose thread deadlocks with Open)
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Path.Combine(home, "Desktop"));
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            mono_runtime_set_main_args(1, new[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NorveBex.exe") });
        }
    }
}
