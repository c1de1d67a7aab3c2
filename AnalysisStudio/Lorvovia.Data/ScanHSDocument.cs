/*
 * Six line directions with implicit values zero through five.
 */
namespace Lorvovia.Data
{
    public enum ScanLineDir
    {
        PrimaryTrace,
        PrimaryRetrace,
        InterleaveTrace,
        InterleaveRetrace,
        DifferenceTrace,
        DifferenceRetrace
    };
}
