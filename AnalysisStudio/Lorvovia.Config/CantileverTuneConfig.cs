using AnalysisStudio;
using AnalysisStudio.AFM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Lorvovia.Data;
using System.Xml;

namespace Lorvovia.Config
{
    /// <summary> Information used to configure the initial frequency sweep settings.
    /// </summary>
    public class CantileverSweep : ICloneable, IEquatable<CantileverSweep>
    {
        /// <summary> The range, [Hz], of the frequency sweep.
        /// </summary>
        [XmlElement("Range")]
        public double Range { get; set; } = 20e3;

        /// <summary> The number of points sampled for the sweep.
        /// </summary>
        [XmlElement("NumberOfPoints")]
        public int NumberOfPoints { get; set; } = 500;

        /// <summary> The time, [s], the sweep should take to complete.
        /// </summary>
        [XmlElement("Duration_s")]
        public double Duration_s { get; set; } = 2;

        /// <summary> Tests if the settings are valid (i.e. positive number of points/duration.
        /// </summary>
        /// <exception cref="Exception">Thrown if the settings are invalid.</exception>
        public virtual void Validate()
        {
            // Collects every failure before throwing, so the caller sees all problems at once.
            var exceptions = new List<Exception>();

            // Only negative values are rejected; zero points or a zero duration pass.
            if (NumberOfPoints < 0)
            {
                exceptions.Add(new Exception("The number of sweep points must be positive"));
            }
            if (Duration_s < 0)
            {
                exceptions.Add(new Exception("The sweep duration must be positive"));
            }

            // One failure becomes the inner exception, two or more go into an AggregateException,
            // and none returns normally.
            if (exceptions.Count == 1)
            {
                throw new Exception("Sweep settings are invalid", exceptions[0]);
            }
            else if (exceptions.Count > 1)
            {
                throw new AggregateException("Sweep settings are invalid", exceptions);
            }
        }

        /// <summary> Creates a sweep parameters object based off the settings.
        /// </summary>
        /// <param name="center">The center of the sweep range, must be clamped within limits.</param>
        /// <param name="limitMin">The sweep start should not be less than this value.</param>
        /// <param name="limitMax">The sweep end should not be less than this value.</param>
        /// <param name="sweepChannel">The channel to sweep.</param>
        /// <param name="acqChannels">The channels to acquire.</param>
        /// <returns></returns>
        public virtual AnalysisStudio.Sweep.SweepParameters ConvertToSweepParameters(double center, double limitMin, double limitMax, ChannelDefinition sweepChannel, List<DataChannel> acqChannels)
        {
            // Max is applied before Min, so if limitMin exceeds limitMax both ends become
            // limitMax. For example, with a centre of 40e3, a Range of 20e3 and limits of 0 to
            // 100e3, the sweep runs from 30e3 to 50e3. With a centre of 5e3, Start is clamped to 0
            // and End is 15e3, so the sweep is narrower than Range.
            var sweepParams = new AnalysisStudio.Sweep.SweepParameters()
            {
                Start = Math.Min(Math.Max(center - Range * 0.5, limitMin), limitMax),
                End = Math.Min(Math.Max(center + Range * 0.5, limitMin), limitMax),
                Duration = TimeSpan.FromSeconds(Duration_s),
                Resolution = NumberOfPoints,
                SweepChannel = sweepChannel,
                AcqChannels = acqChannels
            }; 
            return sweepParams;
        }

        /// <summary> Clones the sweep settings.
        /// </summary>
        /// <returns>A cloned object of this class.</returns>
        public virtual object Clone()
        {
            // Subclasses must override this so their type and extra fields survive. Callers cast
            // the result with as, which gives null for any other type.
            return new CantileverSweep()
            {
                Range = Range,
                NumberOfPoints = NumberOfPoints,
                Duration_s = Duration_s
            };
        }

        /// <summary> Tests if the settings are the same as another sweep config.
        /// </summary>
        /// <param name="other">The other config to test against.</param>
        /// <returns>True if the settings are the same, false otherwise.</returns>
        public virtual bool Equals(CantileverSweep other)
        {
            // Doubles are compared exactly, so values that differ only by rounding count as
            // different.
            return other != null
                && Range == other.Range 
                && NumberOfPoints == other.NumberOfPoints 
                && Duration_s == other.Duration_s;
        }
    }

    /// <summary> Information used to configure the initial frequency bias sweep settings.
    /// </summary>
    public class CantileverSweepBias : CantileverSweep, IEquatable<CantileverSweepBias>
    {
        /// <summary> The offset, [Hz], applied to the center of the sweep.
        /// </summary>
        [XmlElement("Bias")]
        public double Bias { get; set; } = 0;

        /// <summary> The percent the frequency should be offset from the peak. Used if doing auto tune frequency sweep fine.
        /// </summary>
        [XmlElement("PeakOffset_Percent")]
        public double PeakOffset_Percent { get; set; } = 0;

        /// <inheritdoc/>
        public override AnalysisStudio.Sweep.SweepParameters ConvertToSweepParameters(double center, double limitMin, double limitMax, ChannelDefinition sweepChannel, List<DataChannel> acqChannels)
        {
            // Bias shifts the centre before clamping. With a Bias of -1500 and a centre of 40e3,
            // the sweep is centred on 38.5e3.
            return base.ConvertToSweepParameters(center + Bias, limitMin, limitMax, sweepChannel, acqChannels); ;
        }

        /// <inheritdoc/>
        public override object Clone()
        {
            return new CantileverSweepBias()
            {
                Range = Range,
                NumberOfPoints = NumberOfPoints,
                Duration_s = Duration_s,
                Bias = this.Bias,
                PeakOffset_Percent = this.PeakOffset_Percent
            };
        }

        /// <inheritdoc/>
        public bool Equals(CantileverSweepBias other)
        {
            // This overload runs only when both sides are typed as CantileverSweepBias. Through a
            // CantileverSweep reference the base overload runs instead, and Bias and
            // PeakOffset_Percent are not compared.
            return other != null && base.Equals(other) && Bias == other.Bias && PeakOffset_Percent == other.PeakOffset_Percent;
        }
    }
    /// <summary> Configuration used to setup the cantilever tune frequency/strength
    /// </summary>
    public class CantileverTuneFrequencySettings : ICloneable, IEquatable<CantileverTuneFrequencySettings>
    {
        /// <summary> Default constructor.
        /// </summary>
        public CantileverTuneFrequencySettings()
        {
            // Each sweep gets its own instance, so two settings objects built here do not share
            // sweeps.
            Sweep = new CantileverSweep()
            {
                Range = 20e3,
                Duration_s = 2,
                NumberOfPoints = 500
            };
            AutoTuneFrequencyCoarse = new CantileverSweep()
            {
                Range = 300e3,
                Duration_s = 0.2,
                NumberOfPoints = 1024
            };
            // With a centre of 40e3, this fine sweep spans 36e3 to 41e3 before clamping.
            AutoTuneFrequencyFine = new CantileverSweepBias()
            {
                Bias = -1500,
                Range = 5e3,
                Duration_s = 0.5,
                NumberOfPoints = 1024
            };
            AutoTuneStrengthCoarse = new CantileverSweep()
            {
                Range = 2e2,
                Duration_s = 0.2,
                NumberOfPoints = 512
            };
            AutoTuneStrengthFine = new CantileverSweep()
            {
                Range = 20,
                Duration_s = 0.5,
                NumberOfPoints = 100
            };
        }

        /// <summary> The frequency to apply during cantilever tune.
        /// </summary>
        [XmlElement("Frequency_Hz")]
        public double Frequency_Hz { get; set; } = 40e3;

        /// <summary> The strength [%] to apply duing the cantilever tune.
        /// </summary>
        [XmlElement("Stength_Percent")]
        public double Strength_Percent { get; set; } = 50;

        /// <summary> If true, this mode will apply an auto tune during a cantilever tune.
        /// </summary>
        [XmlElement("DoAutoTune")]
        public bool DoAutoTune { get; set; } = true;

        /// <summary> Frequency sweep parameters.
        /// </summary>
        [XmlElement("Sweep")]
        public CantileverSweep Sweep { get; set; }

        /// <summary> Frequency sweep settings used when initially locating the peak.
        /// </summary>
        [XmlElement("AutoTuneFrequencyCoarse")]
        public CantileverSweep AutoTuneFrequencyCoarse { get; set; }

        /// <summary> Frequency sweep settings used after the peak has been located.
        /// </summary>
        [XmlElement("AutoTuneFrequencyFine")]
        public CantileverSweepBias AutoTuneFrequencyFine { get; set; }

        /// <summary> Strength sweep settings used when initially locating the peak.
        /// </summary>
        [XmlElement("AutoTuneStrengthCoarse")]
        public CantileverSweep AutoTuneStrengthCoarse { get; set; }

        /// <summary> Strength sweep settings used after the peak has been located.
        /// </summary>
        [XmlElement("AutoTuneStrengthFine")]
        public CantileverSweep AutoTuneStrengthFine { get; set; }

        /// <summary> Tests if the settings are valid.
        /// </summary>
        /// <exception cref="Exception">Thrown if the settings are invalid.</exception>
        public void Validate()
        {
            var exceptions = new List<Exception>();

            // Zero passes; only a negative frequency is rejected.
            if (Frequency_Hz < 0)
            {
                exceptions.Add(new Exception("The frequency must be positive"));
            }

            // A null sweep is skipped rather than reported.
            if (Sweep != null)
            {
                try
                {
                    // A failure is wrapped with a message naming the sweep, and the original is
                    // kept as the inner exception.
                    Sweep.Validate();
                }
                catch (Exception e)
                {
                    exceptions.Add(new Exception("Sweep parameters invalid", e));
                }
            }

            if (AutoTuneFrequencyCoarse != null)
            {
                try
                {
                    AutoTuneFrequencyCoarse.Validate();
                }
                catch (Exception e)
                {
                    exceptions.Add(new Exception("Coarse auto tune sweep parameters invalid", e));
                }
            }

            if (AutoTuneFrequencyFine != null)
            {
                try
                {
                    AutoTuneFrequencyFine.Validate();
                }
                catch (Exception e)
                {
                    exceptions.Add(new Exception("Fine auto tune sweep parameters invalid", e));
                }
            }

            // One failure becomes the inner exception, several go into an AggregateException, and
            // none returns normally.
            if (exceptions.Count == 1)
            {
                throw new Exception("Cantilever-Tune settings are invalid", exceptions[0]);
            }
            else if (exceptions.Count > 1)
            {
                throw new AggregateException("Cantilever-Tune settings are invalid", exceptions);
            }
        }

        /// <inheritdoc/>
        public virtual object Clone()
        {
            // All five sweeps must be non-null, since each one is copied through its own Clone.
            return new CantileverTuneFrequencySettings()
            {
                Frequency_Hz = Frequency_Hz,
                Strength_Percent = Strength_Percent,
                DoAutoTune = this.DoAutoTune,
                Sweep = Sweep.Clone() as CantileverSweep,
                AutoTuneFrequencyCoarse = AutoTuneFrequencyCoarse.Clone() as CantileverSweep,
                AutoTuneFrequencyFine = AutoTuneFrequencyFine.Clone() as CantileverSweepBias,
                AutoTuneStrengthCoarse = AutoTuneStrengthCoarse.Clone() as CantileverSweep,
                AutoTuneStrengthFine = AutoTuneStrengthFine.Clone() as CantileverSweep
            };
        }

        /// <inheritdoc/>
        public bool Equals(CantileverTuneFrequencySettings other)
        {
            // All five sweeps on this instance must be non-null. AutoTuneFrequencyFine has that
            // type on both sides, so the CantileverSweepBias overload runs and Bias is included.
            return other != null
                && Frequency_Hz == other.Frequency_Hz
                && Strength_Percent == other.Strength_Percent
                && DoAutoTune == other.DoAutoTune
                && Sweep.Equals(other.Sweep)
                && AutoTuneFrequencyCoarse.Equals(other.AutoTuneFrequencyCoarse)
                && AutoTuneFrequencyFine.Equals(other.AutoTuneFrequencyFine)
                && AutoTuneStrengthCoarse.Equals(other.AutoTuneStrengthCoarse)
                && AutoTuneStrengthFine.Equals(other.AutoTuneStrengthFine);
        }
    }

    /// <summary> A <see cref="CantileverTuneFrequencySettings"/> with additional data to control the local oscillator offset.
    /// </summary>
    public class CantileverTuneFrequencySettingsPhase : CantileverTuneFrequencySettings, IEquatable<CantileverTuneFrequencySettingsPhase>
    {
        /// <summary> The lockin lo phase offset to apply for the amplitude at resonance. 
        /// Measured in degrees.
        /// </summary>
        [XmlElement("PhaseOffset_Deg")]
        public double PhaseOffset_Deg { get; set; } = 0;

        /// <inheritdoc/>
        public override object Clone()
        {
            // This repeats the base copy rather than calling it, because the base Clone builds the
            // base type. A field added to the base class must be added here too.
            return new CantileverTuneFrequencySettingsPhase()
            {
                Frequency_Hz = Frequency_Hz,
                Strength_Percent = Strength_Percent,
                DoAutoTune = this.DoAutoTune,
                PhaseOffset_Deg = this.PhaseOffset_Deg,
                Sweep = Sweep.Clone() as CantileverSweep,
                AutoTuneFrequencyCoarse = AutoTuneFrequencyCoarse.Clone() as CantileverSweep,
                AutoTuneFrequencyFine = AutoTuneFrequencyFine.Clone() as CantileverSweepBias,
                AutoTuneStrengthCoarse = AutoTuneStrengthCoarse.Clone() as CantileverSweep,
                AutoTuneStrengthFine = AutoTuneStrengthFine.Clone() as CantileverSweep
            };
        }

        /// <inheritdoc/>
        public bool Equals(CantileverTuneFrequencySettingsPhase other)
        {
            // base.Equals compares the shared settings and sweeps, so only the phase offset is
            // checked here.
            return other != null && base.Equals(other) && PhaseOffset_Deg == other.PhaseOffset_Deg;
        }
    }

    /// <summary> Container class used to serialize cantilever tune frequency settings.
    /// </summary>
    public class CantileverTuneConfig : ICloneable
    {
        /// <summary>
        /// Difference is pinned to 0, which makes it the default value of the enum.
        /// </summary>
        public enum LaserPulseRateModeType { Difference = 0, Sum };

        /// <summary> The target amplitude the auto tune should reach, measured in volts.
        /// </summary>
        [XmlElement("AutoTuneTargetAmplitude_V")]
        public double AutoTuneTargetAmplitude_V { get; set; } = 9;

        /// <summary> Width of the window
        /// </summary>
        [XmlElement("WindowWidth")]
        public double WindowWidth { get; set; } = -1;

        /// <summary> Height of the window
        /// </summary>
        [XmlElement("WindowHeight")]
        public double WindowHeight { get; set; } = -1;

        /// <summary> Horizontal position wrt top-left of the current monitor set by the user
        /// </summary>
        [XmlElement("WindowPosLeft")]
        public double WindowPosLeft { get; set; } = -1;

        /// <summary> Vertical position wrt top-left of the current monitor set by the user
        /// </summary>
        [XmlElement("WindowPosTop")]
        public double WindowPosTop { get; set; } = -1;

        /// <summary> Determines if the deflection configuration settings should be updated to known good defaults when the cantilever tune is first started.
        /// </summary>
        [XmlElement("DoUseDeflectionInputDefaults")]
        public bool DoUseDeflectionInputDefaults { get; set; } = true;

        /// <summary> The difference/sum laser pulse rate select mode.
        /// </summary>
        [XmlElement("LaserPulseRateMode")]
        public LaserPulseRateModeType LaserPulseRateMode { get; set; } = LaserPulseRateModeType.Difference;

        /// <summary> The cantilever tune settings for the mechanical drive mode.
        /// </summary>
        [XmlElement("DriveModeSettings")]
        public CantileverTuneFrequencySettingsPhase DriveModeSettings { get; set; } = new CantileverTuneFrequencySettingsPhase();

        /// <summary> The frequency settings for the detection mode.
        /// </summary>
        [XmlElement("DetectionModeSettings")]
        public CantileverTuneFrequencySettings DetectionModeSettings { get; set; } = new CantileverTuneFrequencySettings();

        /// <summary> Default constructor.
        /// </summary>
        public CantileverTuneConfig()
        {
            DriveModeSettings = new CantileverTuneFrequencySettingsPhase();
        }

        /// <summary> Test if all settings are valid.
        /// </summary>
        /// <exception cref="Exception">Thrown if the settings are not valid.</exception>
        public void Validate()
        {
            var exceptions = new List<Exception>();

            // Null mode settings are skipped rather than reported.
            if (DriveModeSettings != null)
            {
                try
                {
                    // The original failure is kept as the inner exception under a message naming
                    // the mode.
                    DriveModeSettings.Validate();
                }
                catch (Exception e)
                {
                    exceptions.Add(new Exception("Drive mode frequency settings invalid", e));
                }
            }

            if (DetectionModeSettings != null)
            {
                try
                {
                    DetectionModeSettings.Validate();
                }
                catch (Exception e)
                {
                    exceptions.Add(new Exception("Detection mode frequency settings invalid", e));
                }
            }

            // One failure becomes the inner exception, several go into an AggregateException, and
            // none returns normally.
            if (exceptions.Count == 1)
            {
                throw new Exception("Cantilever tune settings are invalid", exceptions[0]);
            }
            else if (exceptions.Count > 1)
            {
                throw new AggregateException("Cantilever tune settings are invalid", exceptions);
            }
        }

        /// <inheritdoc/>
        public virtual object Clone()
        {
            // Both mode settings must be non-null, since each is copied through its own Clone.
            return new CantileverTuneConfig
            {
                AutoTuneTargetAmplitude_V = AutoTuneTargetAmplitude_V,
                DoUseDeflectionInputDefaults = DoUseDeflectionInputDefaults,
                LaserPulseRateMode = LaserPulseRateMode,
                DriveModeSettings = DriveModeSettings.Clone() as CantileverTuneFrequencySettingsPhase,
                DetectionModeSettings = DetectionModeSettings.Clone() as CantileverTuneFrequencySettings,
            };
        }
    }
}
