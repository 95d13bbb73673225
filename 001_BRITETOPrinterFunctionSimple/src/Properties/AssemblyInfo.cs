using System.Reflection;

[assembly: AssemblyTitle("Printer Utility")]
[assembly: AssemblyProduct("Printer Utility")]
[assembly: AssemblyCopyright("Copyright © BRITETO")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
