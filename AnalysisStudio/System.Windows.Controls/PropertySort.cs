/*
 * Property grid sort modes, with NoSort as the zero default.
 */
namespace System.Windows.Controls
{
    public enum PropertySort
    {
        NoSort,
        Alphabetical,
        Categorized,
        CategorizedAlphabetical
    }
}
