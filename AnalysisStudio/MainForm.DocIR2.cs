namespace AnalysisStudio
{
    public partial class MainForm
    {
        // DocIR2 and DocHyperspectral3 hold WPF documents that Mono can't load: tell them by name, so that the menus
        // that merely ask about the active document work there too.
        internal static bool IsWpfDoc(object doc, string typeName)
        {
            // Null gives false, and only the exact full type name matches, not a subclass.
            return doc != null && doc.GetType().FullName == typeName;
        }
    }
}
