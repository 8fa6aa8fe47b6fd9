using System.Reflection;

[assembly: AssemblyTitle("NorveBex")]
[assembly: AssemblyProduct("NorveBex®")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
