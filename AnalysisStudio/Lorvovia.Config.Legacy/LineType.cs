/*
 * Two distinct enums with identical members; converting between them needs an explicit cast.
 */
namespace Lorvovia.Config.Legacy
{
    public enum LineType
    {
        LINE,
        DOT,
        DASH
    }
}

namespace Lorvovia.Data
{
    public enum LineType
    {
        LINE,
        DOT,
        DASH
    }
}
