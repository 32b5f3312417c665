using System.Reflection;

// The suite carries the shared product version (the window title shows it).
[assembly: AssemblyTitle("MideZa Management Suite")]
[assembly: AssemblyProduct("MideZa Management Suite")]
[assembly: AssemblyVersion(Login.Libraries.Versioning.StaticVersion.version)]
