using System.Diagnostics;
using System.Reflection;

namespace VersionInfo
{
    /// <summary>
    /// The version of the running program, as its About box shows it.
    /// </summary>
    public class VersionApp
    {
        public string GetFileVersion()
        {
            // Falls back to the executing assembly when there is no entry assembly.
            Assembly app = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            string version = FileVersionInfo.GetVersionInfo(app.Location).FileVersion;
            // If there is no file version resource, the assembly version is used instead.
            return "Version " + (version ?? app.GetName().Version.ToString());
        }
    }
}
