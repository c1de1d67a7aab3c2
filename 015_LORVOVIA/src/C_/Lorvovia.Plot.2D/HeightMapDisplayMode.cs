namespace Lorvovia.Plot2D
{
    public enum HeightMapDisplayMode { ALLDATATYPES, SINGLEDATATYPE};
}
