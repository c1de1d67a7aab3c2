/*
 * Abstract bases that group modifying plug-ins by data dimension (2D, 3D, 1D). Each one only
 * chains to PlugInModify's constructor and adds nothing else.
 */
namespace Lorvovia.PlugIns
{
    // PlugInModify2D
    //
    public abstract class PlugInModify2D : PlugInModify
    {
        protected PlugInModify2D() : base()
        {
            ;
        }
    }

    // PlugInModify3D
    //
    public abstract class PlugInModify3D : PlugInModify
    {
        protected PlugInModify3D() : base()
        {
            ;
        }
    }

    // PlugInModify1D
    //
    public abstract class PlugInModify1D : PlugInModify
    {
        protected PlugInModify1D() : base()
        {
            ;
        }
    }
}
