/*
 * Declares a fixed-layout status-list struct and a byte-backed modulation-type enum.
 */
namespace Sidekick_Control
{
    public unsafe struct DLS_SCI_INFO_SYSTEM_ERROR_LIST
    {
        /// <summary>
        /// Inline buffer of 20 entries; reading or writing it needs unsafe code.
        /// </summary>
        public fixed ushort status_list[20];
        public ushort num_items;
        public ushort index;
    }

    public enum VcmModulationType : byte
    {
        SIDEKICK_SDK_VCM_MOD_TYPE_CURRENT  = 1,
        SIDEKICK_SDK_VCM_MOD_TYPE_POSITION = 2,
    }
}
