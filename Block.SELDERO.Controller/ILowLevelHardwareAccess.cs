using System.Collections.Generic;
using System.ServiceModel;

namespace Block.SELDERO.Controller
{
    /// <summary>
    /// ACU registers are read and written as 16-bit values, CCU and DP registers as 32-bit values.
    /// </summary>
    internal interface ILowLevelHardwareAccess
    {
        // Read any ACU register.  Only useful for development applications.
        ushort ACUPeek(ACURegisterNameType registerName);
        /// <summary>
        /// The readCount overloads return arrays rather than a single value.
        /// </summary>
        ushort[] ACUPeek(ACURegisterNameType registerName, uint readCount);

        // Write any ACU register.  Only spport for development applications.
        void ACUPoke(ACURegisterNameType registerName, ushort value);

        // Read any CCU or DP register.  Only useful for development applications.
        uint CCUPeek(CCURegisterNameType registerName);
        uint[] CCUPeek(CCURegisterNameType registerName, uint readCount);

        // Write any CCU or DP register.  Only useful for development applications.
        void CCUPoke(CCURegisterNameType registerName, uint value);

        // for development only
        List<string> BackDoor(List<string> parameters);
    }
}
