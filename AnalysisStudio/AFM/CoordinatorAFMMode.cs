/*
 * Works out which AFM scanning modes each acquisition mode allows, from the hardware abilities
 * reported by the real-time manager, and corrects a requested mode that isn't allowed. The
 * constructor builds the lookup once, covering every acquisition-mode enum value. GetValidAFMModes
 * and ValidateMode only read it, so the capabilities seen at construction apply for the life of
 * the object. The static sets are fixed mode groupings that this class does not use itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AnalysisStudio.AFM
{
    public class CoordinatorAFMMode
    {
        /// <summary>
        /// Maps each acquisition mode to its allowed AFM modes. Every acquisition mode without its
        /// own case shares the same normalModes list instance.
        /// </summary>
        private Dictionary<DirectorOfRealtimeManagement.AcqMode, IEnumerable<AFMMode>> m_validLookup;

        public CoordinatorAFMMode(ManagerRealTimeAFM mrtAFM)
        {
            Init(mrtAFM);
        }

        private void Init(ManagerRealTimeAFM mrtAFM)
        {
            bool hotswap = mrtAFM.IsHotSwapEnabled;
            m_validLookup = new Dictionary<DirectorOfRealtimeManagement.AcqMode, IEnumerable<AFMMode>>();

            // Contact is the base entry for the normal, nano-IR and broadband lists. The SNOM list
            // starts empty and may stay empty.
            List<AFMMode> normalModes = new List<AFMMode>() { AFMMode.Contact };
            List<AFMMode> sampleokModes = new List<AFMMode>() { AFMMode.Contact };
            List<AFMMode> tapIRModes = new List<AFMMode>() { AFMMode.Contact };
            List<AFMMode> snomModes = new List<AFMMode>();

            if(mrtAFM.HasTappingAbility)
            {
                normalModes.Add(AFMMode.Tapping);
            }
            if(mrtAFM.HasForceModAbility)
            {
                normalModes.Add(AFMMode.ForceMod);
            }
            if(mrtAFM.HasLCRAbility)
            {
                normalModes.Add(AFMMode.LCR);
            }
            if(mrtAFM.HasAuxAbility)
            {
                normalModes.Add(AFMMode.AuxMod);
            }
            if(mrtAFM.HasConductiveAbility)
            {
                normalModes.Add(AFMMode.CAFM);
            }
            if(mrtAFM.HasTapAFMIRAbility)
            {
                sampleokModes.Add(AFMMode.TapAFMIR);
            }
            if (mrtAFM.HasSurfaceSensitivityAFMIRAbility)
            {
                sampleokModes.Add(AFMMode.SurfaceSenseAFMIR);
            }

            // With hot-swap, nano-IR also allows every normal mode. Distinct drops the second
            // Contact, so Contact, TapAFMIR plus Contact, Tapping gives Contact, TapAFMIR,
            // Tapping.
            if (hotswap)
            {
                sampleokModes.AddRange(normalModes);
                sampleokModes = sampleokModes.Distinct().ToList();
            }

            if (mrtAFM.HasTappingAbility)
            {
                snomModes.Add(AFMMode.Tapping);
            }

            if (mrtAFM.HasTappingAbility)
            {
                tapIRModes.Add(AFMMode.Tapping);
            }
            if (mrtAFM.HasTapAFMIRAbility)
            {
                tapIRModes.Add(AFMMode.TapAFMIR);
            }

            // Each defined acquisition-mode value gets an entry here, so a value outside the enum
            // is the only key that can be missing later.
            foreach (DirectorOfRealtimeManagement.AcqMode acqMode in Enum.GetValues(typeof(DirectorOfRealtimeManagement.AcqMode)))
            {
                if (acqMode == DirectorOfRealtimeManagement.AcqMode.NanoIR)
                {
                    m_validLookup.Add(acqMode, sampleokModes);
                }
                else if (acqMode == DirectorOfRealtimeManagement.AcqMode.SNOM)
                {
                    m_validLookup.Add(acqMode, snomModes);
                }
                else if(acqMode == DirectorOfRealtimeManagement.AcqMode.BroadbandFTIR)
                {
                    m_validLookup.Add(acqMode, tapIRModes);
                }
                else
                {
                    m_validLookup.Add(acqMode, normalModes);
                }
            }
        }

        /// <summary>
        /// The indexer throws KeyNotFoundException for a value that is not a defined acquisition
        /// mode. The returned sequence is the stored list itself.
        /// </summary>
        public IEnumerable<AFMMode> GetValidAFMModes(DirectorOfRealtimeManagement.AcqMode acqMode)
        {
            return m_validLookup[acqMode];
        }

        /// <summary>
        /// An unsupported mode falls back to the first mode in the acquisition mode's list, which
        /// is usually Contact. If the list is empty, as SNOM is without tapping ability,
        /// DefaultIfEmpty supplies Contact. For example, Tapping requested in SNOM on hardware
        /// without tapping returns Contact. A warning dialog is shown only when the mode was
        /// changed.
        /// </summary>
        public AFMMode ValidateMode(DirectorOfRealtimeManagement.AcqMode acqMode, AFMMode afmMode)
        {
            AFMMode mode = afmMode;
            string warning = null;
            if (!m_validLookup[acqMode].Contains(afmMode))
            {
                mode = m_validLookup[acqMode].DefaultIfEmpty(AFMMode.Contact).First();
                warning = String.Format("{0} mode is not supported in {1}, reverting to {2}",
                    AFMModeList.Get(afmMode).UserName, acqMode, mode);
            }

            if(warning != null)
            {
                Program.ShowWarningMessage(warning, "Invalid AFM Mode");
            }

            return mode;
        }

        public static IEnumerable<AFMMode> HotSwapExemptModes { get; private set; } = new AFMMode[]
        {
            AFMMode.Contact,
            AFMMode.TapAFMIR,
            AFMMode.SurfaceSenseAFMIR
        };

        public static IEnumerable<AFMMode> CantileverTunableModes { get; private set; } = new AFMMode[]
         {
             AFMMode.Tapping,
             AFMMode.TapAFMIR,
             AFMMode.LCR,
             AFMMode.ForceMod,
             AFMMode.SurfaceSenseAFMIR,
             AFMMode.AuxMod
         };

        public static IEnumerable<AFMMode> DualFrequencyModes { get; private set; } = new AFMMode[]
        {
            AFMMode.TapAFMIR,
            AFMMode.SurfaceSenseAFMIR
        };
    }
}
