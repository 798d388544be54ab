using System.Reflection;

// The program's version, shown as Version and SubVersion on the status bar and in About.
[assembly: AssemblyVersion("1.0.0.0")]
