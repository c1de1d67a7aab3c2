/*
 * Bundles beam settings (target, wavenumber, power, polarization, offset and blocking flags, and a
 * list of actuators to exclude) into one object that can be copied and compared. Copy is the
 * shared path for the copy constructor and Clone.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AnalysisStudio.NanoIR
{
    public class BeamSteeringControl : ICloneable, IEquatable<BeamSteeringControl>
    {
        public BeamTarget Target { get; set; }

        public double Wavenumber { get; set; }

        public double Power { get; set; }

        public double Polarization { get; set; }

        public bool UseSoftOffsets { get; set; }

        public bool BlockBeam { get; set; }

        public IEnumerable<Actuators.IActuator> Exclude { get; set; }

        /// <summary>
        /// Wavenumber and Power are not assigned here, so a new instance starts with both at 0.0.
        /// </summary>
        public BeamSteeringControl()
        {
            Target = BeamTarget.Tip;
            Polarization = 0.0;
            UseSoftOffsets = true;
            BlockBeam = false;
            Exclude = null;
        }

        public BeamSteeringControl(BeamSteeringControl obj)
        {
            Copy(obj);
        }

        public void Copy(BeamSteeringControl obj)
        {
            Target = obj.Target;
            Wavenumber = obj.Wavenumber;
            Power = obj.Power;
            Polarization = obj.Polarization;
            UseSoftOffsets = obj.UseSoftOffsets;
            BlockBeam = obj.BlockBeam;
            // The exclusion list is copied into a new list, so later changes to the source's list
            // do not reach this copy, though the actuator objects themselves are shared.
            Exclude = obj.Exclude == null ? null : obj.Exclude.ToList();
        }

        public object Clone()
        {
            return new BeamSteeringControl(this);
        }

        public bool Equals(BeamSteeringControl obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Exclude is not compared, so two controls that differ only in their exclusion lists
            // are equal. Double.Equals treats NaN as equal to NaN, unlike the == operator.
            return Target.Equals(obj.Target) && Wavenumber.Equals(obj.Wavenumber) &&
                   Power.Equals(obj.Power) && Polarization.Equals(obj.Polarization) &&
                   UseSoftOffsets.Equals(obj.UseSoftOffsets) && BlockBeam.Equals(obj.BlockBeam);
        }
    }
}
