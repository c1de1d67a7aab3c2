// Stands in for the two enums of the Digital Surf Mountains API that TSurfObjectInfos names (the API is not
// here). They keep the structure's int-sized fields; nothing in the project names a value of them.
namespace API.Mountains.Version1
{
    /// <summary>
    /// No members, yet any int value casts to it and keeps its value.
    /// </summary>
    public enum DSSTUDIABLE
    {
    }

    public enum TUNIT
    {
    }
}
