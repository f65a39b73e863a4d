// Stand-in for the main program that the updater updates: it carries only a file version,
// which the updater shows as the current version.
using System.Reflection;

[assembly: AssemblyFileVersion("3.0.1.0")]

static class MainApp
{
    static void Main()
    {
    }
}
