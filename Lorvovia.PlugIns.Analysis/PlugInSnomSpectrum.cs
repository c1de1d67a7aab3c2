/*
 * Computes the magnitude and phase spectrum of an interferogram sampled along a spatial axis, and
 * runs an interactive dialog for tuning that computation. Parameters live both in private fields
 * and in a ControlSnomSpectrum panel. The panel raises UpdateParameters, and
 * ParamControl_UpdateParameters copies changed values into the fields and reruns Do. Do picks the
 * sample and optional reference inputs and calls SnomSpectrumAmplitudeAndPhase, which runs the
 * CalculateSnomSpectrum pipeline for each input and packs raw, reference and normalized outputs
 * plus the sample's intermediate arrays. Each finished calculation raises
 * NotifyCalculationComplete, which redraws through RefreshPlots in whichever domain the form's
 * buttons last selected; ShowDialog runs InitPlugin once before any of this.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using NationalInstruments.Analysis.SpectralMeasurements;
using NationalInstruments;
using Lorvovia.PlugIns;
using Lorvovia.Metric;

namespace Lorvovia.PlugIns.Analysis
{
    #region Actual Plugin
    /// <summary>
    /// Holds the spectrum parameters (mirrored into its parameter panel), the per-plot visibility
    /// and colour maps, and the intermediate signals from the last calculation.
    /// </summary>
    public class PlugInSnomSpectrum : PlugInModify1D
    {
        #region Constructor
        /// <summary>
        /// The panel must exist before the wavenumber properties are set, because their setters
        /// write through to it; this pushes the default band of 500 to 3000 into the panel as well.
        /// </summary>
        public PlugInSnomSpectrum()
        {
            m_paramControl = new ControlSnomSpectrum(this);
            WavenumberStart = 500;
            WavenumberEnd = 3000;
        }
        #endregion

        #region Inheritable Members
        public override string Name
        {
            get
            {
                return "SNOM Spectrum";
            }
        }

        public override string Description
        {
            get
            {
                return "Calculate Spectrum of IR s-SNOM interferogram";
            }
        }

        public override Lorvovia.PlugIns.Version Version
        {
            get
            {
                Version retVal;
                retVal.major = 1;
                retVal.minor = 0;
                retVal.build = 0;

                return retVal;
            }
        }

        public override bool Overwrite
        {
            get
            {
                return m_overwrite;
            }
            set
            {
                m_overwrite = value;
            }
        }
        
        /// <summary>
        /// Undo is not supported: CanUndo and CanRedo report false and Undo does nothing.
        /// </summary>
        public override bool CanUndo
        {
            get
            {
                return false;
            }
        }

        public override bool CanRedo
        {
            get
            {
                return false;
            }
        }

        public override void Undo()
        { }

        /// <summary>
        /// No embedded view is offered; the user interface is reached only through ShowDialog, and
        /// Show below does nothing.
        /// </summary>
        public override PlugInControl View
        {
            get
            {
                return null;
            }
        }
        #endregion

        #region Public Members
        /// <summary>
        /// Each parameter property keeps its field and the matching panel value in step, so code
        /// that assigns a property (the constructor, the end clamp in Do) also updates what the
        /// panel shows. ParamControl_UpdateParameters goes the other way and writes the fields
        /// directly, so nothing is pushed back into the panel.
        /// </summary>
        public double WavenumberStart
        {
            get
            {
                return m_wavenumberStart;
            }
            set
            {
                m_wavenumberStart = value;
                m_paramControl.WavenumberStart = value;
            }
        }
        public double WavenumberEnd
        {
            get
            {
                return m_wavenumberEnd;
            }
            set
            {
                m_wavenumberEnd = value;
                m_paramControl.WavenumberEnd = value;
            }
        }
        /// <summary>
        /// Number of leading samples CalculateSnomSpectrum discards first. InitPlugin caps the
        /// panel at the shortest input length minus 2, which keeps at least two samples for the x
        /// step.
        /// </summary>
        public int DropFirstSamplesNum
        {
            get
            {
                return m_dropFirstSamplesNum;
            }
            set
            {
                m_dropFirstSamplesNum = value;
                m_paramControl.DropFirstSamplesNum = value;
            }
        }
        /// <summary>
        /// Exponent offset for CalculatePaddedSignalLength: 1 pads to the next power of two, each
        /// further step doubles that length, and 0 or less leaves the signal unpadded.
        /// </summary>
        public int ZeroPaddingRatio
        {
            get 
            { 
                return m_zeroPaddingRatio;
            } 
            set 
            { 
                m_zeroPaddingRatio = value;
                m_paramControl.ZeroPaddingRatio = value;
            } 
        }
        public ApodizationFunctionType ApodizationFunction
        {
            get 
            {
                return m_apodizationFunction;
            } 
            set 
            { 
                m_apodizationFunction = value;
                m_paramControl.ApodizationFunction = value;
            } 
        }
        /// <summary>
        /// Index where the Custom circular shift places the interferogram maximum in the
        /// zero-padded array before the FFT. Only the sample uses it; the reference is always
        /// shifted to put its maximum at index 0.
        /// </summary>
        public int CenterBurstLocationInSamples
        {
            get
            {
                return m_centerBurstLocationInSamples;
            }
            set
            {
                m_centerBurstLocationInSamples = value;
                m_paramControl.CenterBurstLocationInSamples = value;
            }
        }
        /// <summary>
        /// The panel holds whole degrees, so the value passes through Math.Round: 12.6 shows as 13
        /// while the field keeps 12.6, and 12.5 rounds to even, giving 12.
        /// </summary>
        public double PhaseOffsetInDeg
        {
            get
            {
                return m_phaseOffsetInDeg;
            }
            set
            {
                m_phaseOffsetInDeg = value;
                m_paramControl.PhaseOffsetValueInDeg = (int)Math.Round(value);
            }
        }
        /// <summary>
        /// One-based position in Input of the interferogram to transform; 0 stands for the
        /// placeholder entry and makes Do produce an empty Output.
        /// </summary>
        public int SampleSignalId
        {
            get
            {
                return m_sampleSignalId;
            }
            set
            {
                m_sampleSignalId = value;
                m_paramControl.SampleSignalId = value;
            }
        }
        /// <summary>
        /// One-based position in Input of the reference interferogram, or 0 for none; a nonzero
        /// value adds the reference and normalized output pairs.
        /// </summary>
        public int RefSignalId
        {
            get
            {
                return m_refSignalId;
            }
            set
            {
                m_refSignalId = value;
                m_paramControl.RefSignalId = value;
            }
        }

        /// <summary>
        /// Intermediate signals of the last calculation, ordered by IntermediatePlotTypeSpace
        /// values followed by IntermediatePlotTypeFrequency values; Do replaces it through the out
        /// argument of SnomSpectrumAmplitudeAndPhase.
        /// </summary>
        public PlugInDataCollection IntermediateData
        {
            get
            {
                return m_intermediateData;
            }
            set
            {
                m_intermediateData = value;
            }
        }
        
        /// <summary>
        /// Opaque objects attached as Reference to the matching magnitude and phase output series;
        /// this class only passes them along.
        /// </summary>
        public object RawSampleMagnitudeReference { get; set; }
        public object RawSamplePhaseReference { get; set; }
        public object RawReferenceMagnitudeReference { get; set; }
        public object RawReferencePhaseReference { get; set; }
        public object RelativeMagnitudeReference { get; set; }
        public object RelativePhaseReference { get; set; }
        /// <summary>
        /// Values double as indexes into IntermediateData: CalculateSnomSpectrum stores the stage
        /// arrays in this order, so stage n sits at index n. Count marks where the frequency-domain
        /// intermediates begin.
        /// </summary>
        public enum IntermediatePlotTypeSpace
        {
            FirstSamplesSkipped,
            BiasRemoved,
            Centered,
            ScaledApodizationFunction,
            ApodizedCentered,
            Apodized,
            ZeroPadded,
            CircShifted,
            Count
        }
        /// <summary>
        /// Starts at IntermediatePlotTypeSpace.Count so each value equals its index in
        /// IntermediateData; UpdateFrequencyDomainSignalsVisibility relies on this when it casts an
        /// index straight to this enum.
        /// </summary>
        public enum IntermediatePlotTypeFrequency
        {
            OriginalPhase = IntermediatePlotTypeSpace.Count,
            UnwrappedPhase,
            CenteredPhase
        }
        #endregion

        #region Private Members
        private enum Domain
        {
            Space,
            Frequency
        }
        /// <summary>
        /// Order matches how SnomSpectrumAmplitudeAndPhase appends outputs (raw pair, reference
        /// pair, normalized pair), so an Output index cast to this enum names its plot.
        /// </summary>
        private enum OutputPlotType
        {
            RawMagnitude,
            RawPhase,
            RefMagnitude,
            RefPhase,
            NormMagnitude,
            NormPhase
        }
        /// <summary>
        /// Rebuilds the preview for the current domain. The area of interest is read before
        /// anything is reloaded so the user's zoom can be put back at the end.
        /// </summary>
        private void RefreshPlots()
        {
            RectangleF zoomOverlay = m_plugInForm.Preview.GetAOI(0);

            if (m_currentDomain == Domain.Frequency)
            {
                // Frequency view: the graph and input list are cleared so only the spectra and, if
                // enabled, the frequency-domain intermediates are drawn, and the axis inversion
                // option is shown.
                m_plugInForm.Preview.ClearGraph();

                m_plugInForm.LoadOutputPlots();
                m_plugInForm.Preview.ClearInputList();                

                m_paramControl.HideShowFreqAxisInversion(true);

                if (m_paramControl.DoShowIntermediateSignals)
                {
                    // Frequency intermediates are the tail of IntermediateData from index Count
                    // onward; with ten entries this takes indexes 8 and 9.
                    foreach (PlugInData1D signal in IntermediateData.GetRange((int)IntermediatePlotTypeSpace.Count, IntermediateData.Count - (int)IntermediatePlotTypeSpace.Count))
                    {
                        m_plugInForm.Preview.AddOutputPlot(signal);
                    }
                }
                m_plugInForm.Preview.XAxisInverted = m_doInvertFreqAxis;
            }
            else if (m_currentDomain == Domain.Space)
            {
                // Spatial view: the inputs plus, when enabled, the first Count intermediates,
                // which are the trimmed, centred, windowed, padded and shifted interferograms.
                m_plugInForm.LoadInputPlots();
                m_paramControl.HideShowFreqAxisInversion(false);
                if (m_paramControl.DoShowIntermediateSignals)
                {
                    foreach (PlugInData1D signal in IntermediateData.GetRange(0, (int)IntermediatePlotTypeSpace.Count))
                    {
                        m_plugInForm.Preview.AddInputPlot(signal);
                    }
                }

            }
            else
                throw new Exception(string.Format("Domain {0} not supported. Please add support for it!", m_currentDomain));

            // The zoom is restored only when the flag is still set and the graph allows
            // interaction; because of &=, a false flag stays false until
            // ParamControl_UpdateParameters sets it true again.
            m_doPreserveZoom &= !(m_plugInForm.Preview.GraphInteractionMode == NationalInstruments.UI.GraphDefaultInteractionMode.None);
            if (m_doPreserveZoom)
            {
                m_plugInForm.Preview.SetAOI(0, zoomOverlay);
            }
        }
        /// <summary>
        /// Handler for the form's preview button, renamed "Frequency Domain" in InitPlugin;
        /// changing domain changes the x axis, so the stored zoom is dropped.
        /// </summary>
        private void FrequencyDomainSelected(object sender, EventArgs e)
        {
            m_currentDomain = Domain.Frequency;
            m_doPreserveZoom = false;
            RefreshPlots();
        }
        /// <summary>
        /// Handler for the form's reset button, renamed "Spatial Domain"; the stored zoom is
        /// dropped for the same reason.
        /// </summary>
        private void SpaceDomainSelected(object sender, EventArgs e)
        {
            m_currentDomain = Domain.Space;
            m_doPreserveZoom = false;
            RefreshPlots();
        }
        /// <summary>
        /// Copies each preview input's checkbox state back into Input by matching index, then
        /// records each space-domain intermediate's IsVisible in the map that
        /// SnomSpectrumAmplitudeAndPhase reads, so a recalculation keeps the user's choices.
        /// </summary>
        private void UpdateSpaceDomainSignalsVisibility()
        {
            for (int inputData = 0; inputData < Input.Count; inputData++)
            {
                (Input[inputData] as PlugInData1D).IsVisible = (m_plugInForm.Preview.Input[inputData] as PlugInData1D).IsVisible;
            }
            for (int intermediateData = 0; intermediateData < (int)IntermediatePlotTypeSpace.Count; intermediateData++)
            {
                m_IntermediatePlotsVisible[(IntermediatePlotTypeSpace)intermediateData] = (IntermediateData[intermediateData] as PlugInData1D).IsVisible;
            }
        }
        /// <summary>
        /// Frequency-side counterpart: output visibility goes into m_OutputPlotsVisible, which
        /// MagPhaseToPluginDataCollection reads on the next run. The intermediate loop starts at
        /// Count because that is where frequency-domain entries begin.
        /// </summary>
        private void UpdateFrequencyDomainSignalsVisibility()
        {
            for (int outputData = 0; outputData < Output.Count; outputData++)
            {
                (Output[outputData] as PlugInData1D).IsVisible = (m_plugInForm.Preview.Output[outputData] as PlugInData1D).IsVisible;
            }
            // Casting the index to OutputPlotType assumes Output is in enum order, with two
            // entries when there is no reference and six when there is one.
            for (int outputData = 0; outputData < Output.Count; outputData++)
            {
                m_OutputPlotsVisible[(OutputPlotType)outputData] = (Output[outputData] as PlugInData1D).IsVisible;
            }
            for (int intermediateData = (int)IntermediatePlotTypeSpace.Count; intermediateData < IntermediateData.Count; intermediateData++)
            {
                m_IntermediatePlotsVisible[(IntermediatePlotTypeFrequency)intermediateData] = (IntermediateData[intermediateData] as PlugInData1D).IsVisible;
            }
        }

        /// <summary>
        /// Created by InitPlugin; null until then, which is why ShowDialog initializes first.
        /// </summary>
        private FormPlugInModify1D m_plugInForm;
        private ControlSnomSpectrum m_paramControl;
        private bool m_overwrite = false;

        #region Parameters
        /// <summary>
        /// Used on FFT bin phases, so every phase value produced here is in degrees.
        /// </summary>
        public const double Rad2Deg = 180 / Math.PI;
        private double m_wavenumberStart;
        private double m_wavenumberEnd;
        private int m_sampleSignalId;
        private int m_refSignalId;
        private int m_dropFirstSamplesNum;
        private int m_zeroPaddingRatio = 1;
        private ApodizationFunctionType m_apodizationFunction = ApodizationFunctionType.Hann;
        private int m_centerBurstLocationInSamples;
        private double m_phaseOffsetInDeg = 0;

        /// <summary>
        /// Set by InitPlugin so ShowDialog builds the form only on its first call.
        /// </summary>
        bool m_isInitialized = false;
        #endregion

        #region Output and Visibility
        /// <summary>
        /// Copied into each output series' XAxisInverted and into the preview in frequency view.
        /// </summary>
        private bool m_doInvertFreqAxis = true;
        /// <summary>
        /// Whether RefreshPlots restores the area of interest it read before reloading.
        /// </summary>
        bool m_doPreserveZoom = true;

        PlugInDataCollection m_intermediateData;
        
        /// <summary>
        /// Entries for the signal selectors: key 0 is a placeholder and keys 1 to N are input names
        /// in Input order, so a key minus one indexes Input.
        /// </summary>
        private Dictionary<int, String> m_sampleSignals = new Dictionary<int, string>();
        
        private Domain m_currentDomain = Domain.Frequency;

        /// <summary>
        /// Null until MakeOnlyRawOutputVisible or MakeOnlyNormalizedOutputVisible runs;
        /// MagPhaseToPluginDataCollection indexes it, so ShowDialog calls one of them before its
        /// first Do.
        /// </summary>
        private Dictionary<OutputPlotType, bool> m_OutputPlotsVisible;
        private Dictionary<OutputPlotType, string> m_OutputPlotsColor = new Dictionary<OutputPlotType, string>()
        {
            {OutputPlotType.RawMagnitude, "Salmon"},
            {OutputPlotType.RawPhase, "Light Blue"},
            {OutputPlotType.RefMagnitude, "Orchid"},
            {OutputPlotType.RefPhase, "Aquamarine"},
            {OutputPlotType.NormMagnitude, "Red"},
            {OutputPlotType.NormPhase, "Blue"}
        };

        /// <summary>
        /// Both intermediate enums share this map. Every entry starts hidden, and the two update
        /// handlers overwrite entries from the user's checkboxes; a key missing here would throw
        /// when intermediates are built.
        /// </summary>
        private Dictionary<Enum, bool> m_IntermediatePlotsVisible = new Dictionary<Enum, bool>()
        {
            {IntermediatePlotTypeSpace.Apodized, false},
            {IntermediatePlotTypeSpace.ApodizedCentered, false},
            {IntermediatePlotTypeSpace.BiasRemoved, false},
            {IntermediatePlotTypeSpace.Centered, false},
            {IntermediatePlotTypeSpace.ScaledApodizationFunction, false},
            {IntermediatePlotTypeSpace.CircShifted, false},
            {IntermediatePlotTypeSpace.FirstSamplesSkipped, false},
            {IntermediatePlotTypeSpace.ZeroPadded, false},
            {IntermediatePlotTypeFrequency.CenteredPhase, false},
            {IntermediatePlotTypeFrequency.OriginalPhase, false},
            {IntermediatePlotTypeFrequency.UnwrappedPhase, false}

        };
        /// <summary>
        /// Colour per intermediate key, looked up for each series SnomSpectrumAmplitudeAndPhase
        /// builds; a missing key throws KeyNotFoundException.
        /// </summary>
        private Dictionary<Enum, string> m_IntermediatePlotsColor = new Dictionary<Enum, string>()
        {
            {IntermediatePlotTypeSpace.ScaledApodizationFunction, "Aquamarine"},
            {IntermediatePlotTypeSpace.Apodized, "Crimson"},
            {IntermediatePlotTypeSpace.ApodizedCentered, "DarkMagenta"},
            {IntermediatePlotTypeSpace.BiasRemoved, "DodgerBlue"},
            {IntermediatePlotTypeSpace.Centered, "Firebrick"},
            {IntermediatePlotTypeSpace.CircShifted, "LightCoral"},
            {IntermediatePlotTypeSpace.FirstSamplesSkipped, "SteelBlue"},
            {IntermediatePlotTypeSpace.ZeroPadded, "DarkGreen"},
            {IntermediatePlotTypeFrequency.OriginalPhase, "Indigo"},
            {IntermediatePlotTypeFrequency.UnwrappedPhase, "SaddleBrown"},
            {IntermediatePlotTypeFrequency.CenteredPhase, "DarkSlateGray"},

        };
        #endregion

        #endregion

        #region Public Methods
        /// <summary>
        /// Initializes once, picks the visible output set, hooks the form and panel events,
        /// computes once and runs the form modally. On return every handler is unhooked so repeated
        /// calls do not stack subscriptions.
        /// </summary>
        public override DialogResult ShowDialog(IWin32Window owner)
        {
            if (!m_isInitialized)
                InitPlugin();

            // Without a reference only the raw pair exists, so it is made visible; otherwise the
            // normalized pair is shown.
            if (RefSignalId == 0)
                MakeOnlyRawOutputVisible();
            else
                MakeOnlyNormalizedOutputVisible();

            NotifyCalculationComplete += RefreshPlots;
            m_plugInForm.NotifyPreviewClick += new EventHandler<EventArgs>(FrequencyDomainSelected);
            m_plugInForm.NotifyResetClick += new EventHandler<EventArgs>(SpaceDomainSelected);
            m_plugInForm.Preview.NotifyInputItemChecked += UpdateSpaceDomainSignalsVisibility;
            m_plugInForm.Preview.NotifyOutputItemChecked += UpdateFrequencyDomainSignalsVisibility;
            // This first Do runs before UpdateParameters is hooked, so any panel update raised
            // while Do clamps WavenumberEnd reaches no handler.
            Do();
            m_paramControl.UpdateParameters += ParamControl_UpdateParameters;
            m_paramControl.UpdateIntermediateSignalsViewChanged += RefreshPlots;

            DialogResult retVal = m_plugInForm.ShowDialog(owner);

            // Removing a freshly built delegate works because delegates compare equal by target
            // and method.
            NotifyCalculationComplete -= RefreshPlots;
            m_plugInForm.NotifyPreviewClick -= new EventHandler<EventArgs>(FrequencyDomainSelected);
            m_plugInForm.NotifyResetClick -= new EventHandler<EventArgs>(SpaceDomainSelected);
            m_plugInForm.Preview.NotifyInputItemChecked -= UpdateSpaceDomainSignalsVisibility;
            m_plugInForm.Preview.NotifyOutputItemChecked -= UpdateFrequencyDomainSignalsVisibility;
            m_paramControl.UpdateParameters -= ParamControl_UpdateParameters;
            m_paramControl.UpdateIntermediateSignalsViewChanged -= RefreshPlots;

            return retVal;
        }

        public override void Show(IWin32Window owner)
        {
        }

        /// <summary>
        /// Compares each panel value with its field, copies those that differ and recomputes once
        /// at the end if anything changed.
        /// </summary>
        private void ParamControl_UpdateParameters(ControlParameters sender)
        {
            // Zoom is kept by default; changes that move the x range or swap the plotted signals
            // (band, sample, reference) clear it.
            m_doPreserveZoom = true;
            try
            {
                bool doCrunch = false;

                if (m_wavenumberStart != m_paramControl.WavenumberStart)
                {
                    m_wavenumberStart = (double)m_paramControl.WavenumberStart;
                    doCrunch = true;
                    m_doPreserveZoom = false;
                }

                if (m_wavenumberEnd != (double)m_paramControl.WavenumberEnd)
                {
                    m_wavenumberEnd = (double)m_paramControl.WavenumberEnd;
                    doCrunch = true;
                    m_doPreserveZoom = false;
                }

                // The & evaluates both sides; HasValue keeps a null selection, for which
                // GetValueOrDefault gives 0, from being taken as a change.
                if (m_sampleSignalId != m_paramControl.SampleSignalId.GetValueOrDefault() &
                    m_paramControl.SampleSignalId.HasValue)
                {
                    m_sampleSignalId = (int)m_paramControl.SampleSignalId;
                    // The reference list is rebuilt from the full signal list whenever the sample
                    // changes.
                    m_paramControl.PopulateReferenceSignals(m_sampleSignals);
                    doCrunch = true;
                    m_doPreserveZoom = false;
                }

                if (m_refSignalId != m_paramControl.RefSignalId.GetValueOrDefault() &
                    m_paramControl.RefSignalId.HasValue)
                {
                    // Visibility follows the reference transition: changing to 0 shows only the
                    // raw pair, changing from 0 to a signal shows only the normalized pair, and
                    // switching between two references keeps the current choice.
                    if (m_paramControl.RefSignalId.GetValueOrDefault() == 0)
                        MakeOnlyRawOutputVisible();
                    else
                        if (m_refSignalId == 0)
                            MakeOnlyNormalizedOutputVisible();

                    m_refSignalId = (int)m_paramControl.RefSignalId;
                    doCrunch = true;
                    m_doPreserveZoom = false;
                }

                if (m_apodizationFunction != m_paramControl.ApodizationFunction)
                {
                    m_apodizationFunction = m_paramControl.ApodizationFunction;
                    doCrunch = true;
                }

                if (m_zeroPaddingRatio != m_paramControl.ZeroPaddingRatio)
                {
                    m_zeroPaddingRatio = m_paramControl.ZeroPaddingRatio;
                    doCrunch = true;
                }

                if (m_dropFirstSamplesNum != m_paramControl.DropFirstSamplesNum)
                {
                    m_dropFirstSamplesNum = m_paramControl.DropFirstSamplesNum;
                    doCrunch = true;
                }

                // Negative panel positions count back from twice MaxCenterBurstLocationInSamples:
                // with a maximum of 512, -10 becomes 1014, while 0 and positive values pass
                // unchanged.
                int newCenterBurstLocationInSamples;
                if (m_paramControl.CenterBurstLocationInSamples < 0)
                    newCenterBurstLocationInSamples = m_paramControl.CenterBurstLocationInSamples +
                                                      m_paramControl.MaxCenterBurstLocationInSamples * 2;
                else
                    newCenterBurstLocationInSamples = m_paramControl.CenterBurstLocationInSamples;
                if (m_centerBurstLocationInSamples != newCenterBurstLocationInSamples)
                {
                    m_centerBurstLocationInSamples = newCenterBurstLocationInSamples;
                    doCrunch = true;
                }

                if (m_phaseOffsetInDeg != m_paramControl.PhaseOffsetValueInDeg)
                {
                    m_phaseOffsetInDeg = m_paramControl.PhaseOffsetValueInDeg;
                    doCrunch = true;
                }

                // MagPhaseToPluginDataCollection stamps the inversion on each output series, so a
                // change needs a recompute.
                if (m_doInvertFreqAxis != m_paramControl.DoInvertFreqAxis)
                {
                    m_doInvertFreqAxis = m_paramControl.DoInvertFreqAxis;
                    doCrunch = true;
                }

                if (doCrunch)
                {
                    Do();
                }
            }
            catch (Exception ex)
            {
                // Errors from Do are shown rather than rethrown, so the dialog stays open.
                string errTitle = "Error";
                try
                {
                    // Reading Name is guarded so a failure there still leaves a usable title.
                    errTitle = String.Format("{0} Error", Name);
                }
                catch
                {
                    errTitle = "General Error";
                }
                // Joins each nested message with blank lines. CalculateSnomSpectrum wraps every
                // stage, so a band that is too narrow shows "SNOM Spectrum calculation error, ",
                // then "Error calculating final spectral range,", then the detail.
                String strErr = ex.Message;
                while (ex.InnerException != null)
                {
                    strErr += "\n\n" + ex.InnerException.Message;
                    ex = ex.InnerException;
                }
                base.ShowErrorMessage(strErr, errTitle);

            }
        }

        /// <summary>
        /// Recomputes Output and IntermediateData for the current selection and parameters.
        /// </summary>
        public override void Do()
        {
            // With no input or no sample selected, Output is emptied and the method returns
            // without raising NotifyCalculationComplete.
            if (Input.Count == 0)
            {
                Output = new PlugInDataCollection();
                return;
            }

            if (m_sampleSignalId == 0)
            {
                Output = new PlugInDataCollection();
                return;
            }
                

            // Sample goes first because SnomSpectrumAmplitudeAndPhase treats index 0 as the sample
            // and index 1 as the reference; the ids are one-based, hence the minus one.
            PlugInDataCollection input = new PlugInDataCollection(2);
            input.Add(Input[m_sampleSignalId - 1]);
            if (m_refSignalId > 0)
            {
                input.Add(Input[m_refSignalId -1]);
            }
            double maxFreq;
            // The sample uses the Custom shift to CenterBurstLocationInSamples and the current
            // phase offset.
            Output = SnomSpectrumAmplitudeAndPhase(input, WavenumberStart, WavenumberEnd, DropFirstSamplesNum, ZeroPaddingRatio, ApodizationFunction, out maxFreq, 
                out m_intermediateData, CircularShiftType.Custom, CenterBurstLocationInSamples, PhaseOffsetInDeg);
            // The panel's end limit follows the computed maximum, and the end is clamped through
            // the property so the panel updates too. This run has already used the unclamped end;
            // the clamp takes effect on the next one.
            m_paramControl.SetEndFreqRangeMax(maxFreq);
            if (WavenumberEnd > maxFreq)
                WavenumberEnd = maxFreq;

            // Raised only after Output and IntermediateData are set; during ShowDialog it calls
            // RefreshPlots.
            if (NotifyCalculationComplete != null)
                NotifyCalculationComplete();
        }
        #endregion

        #region Public Static Members
        public delegate void EventNotifier();
        public event EventNotifier NotifyCalculationComplete;

        /// <summary>
        /// Validates that there are one or two inputs, transforms the sample and any reference, and
        /// appends output pairs in OutputPlotType order. Intermediate signals are built from the
        /// sample only and returned through intermediateData.
        /// </summary>
        public PlugInDataCollection SnomSpectrumAmplitudeAndPhase(PlugInDataCollection input,
                   double startFrequencyRequestedInCMI, double endFrequencyRequestedInCMI,
                   int dropFirstSamplesNum, int zeroPaddingRatio, ApodizationFunctionType apodizationFunction,
                   out double maxFreqInCMI, out PlugInDataCollection intermediateData,
                   CircularShiftType circularShiftType, int circularShiftMaxDest = 0, double phaseOffsetInDeg = 0)
        {
            if (input.Count == 0)
            {
                throw new ArgumentException("SNOM Spectrum calculation missing input data");
            }
            if (input.Count > 2)
            {
                throw new ArgumentException("SNOM Spectrum cannot handle more than 2 input signals");
            }

            #region Sample Calculations
            // X values are converted with DataValue.Convert between the micro prefix and the
            // signal's own X prefix; everything after this treats them as micrometres. At least
            // two values are needed because the step is taken from the first two.
            var sampleData = input[0] as PlugInData1D;
            var sampleDataXInUM = sampleData.XData;
            for (int i = 0; i < sampleDataXInUM.Length; i++)
                sampleDataXInUM[i] = Lorvovia.Metric.DataValue.Convert(sampleDataXInUM[i],
                    Lorvovia.Metric.Prefix.ID_MICRO,
                    sampleData.XUnits.Prefix);

            // A quarter of the sampling rate in cm⁻¹, since 1/µm times 1e4 gives cm⁻¹. With 0.5 µm
            // spacing: 2 per µm, 20000 cm⁻¹, divided by 4 gives 5000.
            maxFreqInCMI = 1 / (sampleDataXInUM[1] - sampleDataXInUM[0]) * 1E4 / 4;

            var sampleDataY = sampleData.Data;

            var retVal = new PlugInDataCollection();
            intermediateData = new PlugInDataCollection();
            OrderedDictionary intermediateSignalsSampleData;
            double startWavenumberActualSample;
            double invFreqStepInCMISample;
            var sampleSpectrum = CalculateSnomSpectrum(sampleDataXInUM, sampleDataY,
                startFrequencyRequestedInCMI, endFrequencyRequestedInCMI,
                dropFirstSamplesNum, zeroPaddingRatio, apodizationFunction,
                out invFreqStepInCMISample, out intermediateSignalsSampleData, out startWavenumberActualSample,
                circularShiftType, circularShiftMaxDest, phaseOffsetInDeg);

            // The raw pair lands at Output indexes 0 and 1.
            MagPhaseToPluginDataCollection(sampleSpectrum, ref retVal, sampleData.Name, sampleData.GroupLabel, startWavenumberActualSample,
                invFreqStepInCMISample, OutputPlotType.RawMagnitude, OutputPlotType.RawPhase, "", RawSampleMagnitudeReference,
                RawSamplePhaseReference, sampleData.Reference);
            #endregion

            #region Reference Calculations
            if (input.Count > 1)
            {
                var referenceData = input[1] as PlugInData1D;
                var referenceDataXInUM = referenceData.XData;
                for (int i = 0; i < referenceDataXInUM.Length; i++)
                    referenceDataXInUM[i] = Lorvovia.Metric.DataValue.Convert(referenceDataXInUM[i],
                        Lorvovia.Metric.Prefix.ID_MICRO,
                        referenceData.XUnits.Prefix);
                
                // The grids must match in length and agree point by point within a thousandth of
                // the smaller first step; at 0.5 µm spacing the tolerance is 0.0005 µm.
                if (referenceDataXInUM.Length != sampleDataXInUM.Length)
                    throw new ArgumentException("SNOM Spectrum input signals must have the same X data Length");
                double maxDiff = 0;
                for (int i = 0; i < sampleDataXInUM.Length; i++)
                    maxDiff = Math.Max(maxDiff, Math.Abs(sampleDataXInUM[i]-referenceDataXInUM[i]));

                if(maxDiff > Math.Min(sampleDataXInUM[1] - sampleDataXInUM[0], referenceDataXInUM[1]- referenceDataXInUM[0]) / 1000)
                    throw new ArgumentException("SNOM Spectrum input signals must have the same X data");

                var referenceDataY = referenceData.Data;
                double startWavenumberActualRef;
                double invFreqStepInCMIRef;
                OrderedDictionary intermediateSignalsRefData;

                // Computed on the sample grid, already checked equal, with its maximum shifted to
                // index 0 and no phase offset.
                var referenceSpectrum = CalculateSnomSpectrum(
                                          sampleDataXInUM, referenceDataY,
                                          startFrequencyRequestedInCMI, endFrequencyRequestedInCMI,
                                          dropFirstSamplesNum, zeroPaddingRatio, apodizationFunction,
                                          out invFreqStepInCMIRef, out intermediateSignalsRefData,
                                          out startWavenumberActualRef, CircularShiftType.Custom, 0, 0
                                          );

      
                // Same grid, same trim and same padding give the same step and start as the
                // sample, so the sample's values label the reference axis; this pair lands at
                // indexes 2 and 3.
                MagPhaseToPluginDataCollection(referenceSpectrum, ref retVal, referenceData.Name, referenceData.GroupLabel, startWavenumberActualSample,
                    invFreqStepInCMISample, OutputPlotType.RefMagnitude, OutputPlotType.RefPhase, "", RawReferenceMagnitudeReference,
                    RawReferencePhaseReference, referenceData.Reference);
                #endregion

                #region Relationship Calculations
                // Works on copies so the sample spectrum arrays stay unchanged. Both spectra have
                // the same length because they share the grid and parameters. Magnitudes are
                // divided and phases, in degrees, subtracted; a zero reference magnitude yields
                // Infinity or NaN rather than an exception.
                var relativeSpectrum = new List<double[]>();
                relativeSpectrum.Add(new double[sampleSpectrum[0].Count()]);
                relativeSpectrum.Add(new double[sampleSpectrum[0].Count()]);
      
                sampleSpectrum[0].CopyTo(relativeSpectrum[0], 0);
                sampleSpectrum[1].CopyTo(relativeSpectrum[1], 0);

                for (int i = 0; i < relativeSpectrum[0].Length; i++)
                {
                    relativeSpectrum[0][i] /= referenceSpectrum[0][i];
                    relativeSpectrum[1][i] -= referenceSpectrum[1][i];
                }

                // A shared group label is kept as is; differing labels become "sample /
                // reference".
                var signalGroupLabel = sampleData.GroupLabel == referenceData.GroupLabel ? sampleData.GroupLabel : 
                    (String.Format("{0} / {1}",sampleData.GroupLabel, referenceData.GroupLabel));
                // The normalized pair lands at indexes 4 and 5, with " (Normalized)" added to the
                // type labels.
                MagPhaseToPluginDataCollection(relativeSpectrum, ref retVal, 
                    String.Format("{0} / {1}", sampleData.Name, referenceData.Name),
                    signalGroupLabel, startWavenumberActualSample,
                    invFreqStepInCMISample, OutputPlotType.NormMagnitude, OutputPlotType.NormPhase,
                    " (Normalized)", RelativeMagnitudeReference, RelativePhaseReference);
                #endregion
            }
            #region IntermediateDataCollectionCalculations

            // retVal[1] is the raw phase series, which supplies the frequency-axis metadata for
            // the frequency-domain intermediates.
            int plugInDataNum = 0;
            var sampleDataCollection = retVal[1] as PlugInData1D;
            // OrderedDictionary keeps insertion order, so plugInDataNum equals the enum value of
            // each key.
            foreach (DictionaryEntry Result in intermediateSignalsSampleData)
            {
                var t_Key = Result.Key.ToString();
                var t_Array = Result.Value as double[];

                var t_ArrayToAdd = new PlugInData1D(t_Array.Length);
                t_ArrayToAdd.Data = t_Array;
                t_ArrayToAdd.Name = t_Key;
                t_ArrayToAdd.GroupLabel = sampleData.GroupLabel;
                t_ArrayToAdd.Color = m_IntermediatePlotsColor[Result.Key as Enum];
                t_ArrayToAdd.DoOverrideColor = false;

                // The first Count entries are spatial and copy the sample's x metadata. Their
                // lengths can differ from the input: Centered is longer and ZeroPadded has the
                // padded length.
                if (plugInDataNum < (int)IntermediatePlotTypeSpace.Count)
                {
                    t_ArrayToAdd.DataTypeLabel = sampleData.DataTypeLabel;
                    t_ArrayToAdd.Resolution = sampleData.Resolution;
                    t_ArrayToAdd.Start = sampleData.Start;
                    t_ArrayToAdd.XLabel = sampleData.XLabel;
                    t_ArrayToAdd.XUnits = sampleData.XUnits;
                    t_ArrayToAdd.YUnits = sampleData.YUnits;
                    t_ArrayToAdd.SrcReference = null;
                    t_ArrayToAdd.IsVisible = m_IntermediatePlotsVisible[Result.Key as Enum];


                }
                else
                {
                    // The entry at index Count, OriginalPhase, gets its own label; later ones take
                    // the raw phase label. Both phase arrays have the cropped spectrum length, so
                    // they share the raw phase's start and step.
                    if (plugInDataNum == (int)IntermediatePlotTypeSpace.Count)
                        t_ArrayToAdd.DataTypeLabel = "Intermediate Phase";
                    else
                        t_ArrayToAdd.DataTypeLabel = sampleDataCollection.DataTypeLabel;
                    t_ArrayToAdd.Resolution = sampleDataCollection.Resolution;
                    t_ArrayToAdd.Start = sampleDataCollection.Start;
                    t_ArrayToAdd.XLabel = sampleDataCollection.XLabel;
                    t_ArrayToAdd.XUnits = sampleDataCollection.XUnits;
                    t_ArrayToAdd.YUnits = sampleDataCollection.YUnits;
                    t_ArrayToAdd.SrcReference = null;
                    t_ArrayToAdd.XAxisInverted = sampleDataCollection.XAxisInverted;
                    t_ArrayToAdd.IsVisible = m_IntermediatePlotsVisible[Result.Key as Enum];
                }


                intermediateData.Add(t_ArrayToAdd);

                plugInDataNum++;
            }
            #endregion
            return retVal;
        }


        /// <summary>
        /// Turns one interferogram into magnitude and phase over the requested wavenumber band,
        /// returned in that order, with both arrays cropped to the band. It also reports the bins
        /// per cm⁻¹ and the actual start wavenumber, and records each stage's array in
        /// intermediateSignals. Each stage rethrows failures with its own message, and the outer
        /// catch wraps them once more.
        /// </summary>
        public static List<double[]> CalculateSnomSpectrum(double[] inputDataXInUM, double[] inputDataY, 
               double startFrequencyRequestedInCMI, double endFrequencyRequestedInCMI,
               int dropSamplesNum, int zeroPaddingRatio, ApodizationFunctionType apodizationFunction,
               out double invFreqStepInCM, out OrderedDictionary intermediateSignals,
               out double startWavenumberActual, CircularShiftType circularShiftType = CircularShiftType.Custom, int circularShiftMaxDest = 0, double phaseOffsetInDeg = 0)
        {
            try
            {
                if ((inputDataXInUM == null) || (inputDataY == null) || (inputDataY.Length == 0))
                    throw new ArgumentException("Missing input data");
                int newDataLength = inputDataY.Length;
                if (inputDataXInUM.Length != newDataLength)
                    throw new ArgumentException("X and Y signals are not equal in length");

                intermediateSignals = new OrderedDictionary();
                #region DropSamplesFromBeginning
                double[] dataXInUMTrimmed;
                double[] dataYTrimmed;

                try
                {
                    // A negative count drops nothing; a count at or above the length leaves an
                    // empty array, which makes Average throw in the next stage.
                    dataXInUMTrimmed = inputDataXInUM.Skip(dropSamplesNum).ToArray();
                    dataYTrimmed = inputDataY.Skip(dropSamplesNum).ToArray();
                    newDataLength = dataYTrimmed.Length;
                    intermediateSignals[IntermediatePlotTypeSpace.FirstSamplesSkipped] = dataYTrimmed;
                }
                catch (Exception e)
                {
                    throw new Exception(string.Format("Error dropping first {0} samples", dropSamplesNum), e);
                }
                #endregion

                #region CenterSignalByRemovingMean
                double[] meanSubtracted;
                try
                {
                    // Removing the mean takes out the constant offset, which would otherwise sit
                    // in bin 0.
                    var mean = dataYTrimmed.Average();
                    meanSubtracted = dataYTrimmed
                        .Select(y => (y - mean)).ToArray();
                }
                catch (Exception e)
                {
                    throw new Exception("Error subtracting mean value", e);
                }
                intermediateSignals[IntermediatePlotTypeSpace.BiasRemoved] = meanSubtracted;
                #endregion

                #region PadData
                double[] centeredData;
                int moveLeftTOCenter;
                int length;

                try
                {
                    // Pads so the first maximum lands at the centre: with 10 samples and the peak
                    // at 3, the shift is 4 and the length 14, so the data goes to 4..13 and the
                    // peak to 7. With the peak at 7 the shift is -4; the data stays at 0..9 with
                    // zeros at 10..13, and the peak is again at 7.
                    int max_PosInData = Array.IndexOf(meanSubtracted, meanSubtracted.Max());
                    moveLeftTOCenter = newDataLength - 2 * max_PosInData;
                    length = newDataLength + Math.Abs(moveLeftTOCenter);

                    centeredData = new double[length];

                    if (moveLeftTOCenter >= 0)
                    {
                        meanSubtracted.CopyTo(centeredData, moveLeftTOCenter);
                    }
                    else
                    {
                        meanSubtracted.CopyTo(centeredData, 0);
                    }
                    intermediateSignals[IntermediatePlotTypeSpace.Centered] = centeredData;
                }
                catch (Exception e)
                {
                    throw new Exception("Error Centering Signal for Apodization", e);
                }

                #endregion

                #region WindowData
                double[] data;

                try
                {
                    // The window spans the padded length, so it is symmetric about the peak. The
                    // copy scaled by the data maximum is stored for display only.
                    double[] windowFunction = GenerateApodizationFunction(apodizationFunction, length);
                    double maxDataVal = centeredData.Max();
                    intermediateSignals[IntermediatePlotTypeSpace.ScaledApodizationFunction] = windowFunction
                        .Select(d => d * maxDataVal).ToArray();

                    var apodizedCentered = new double[length];
                    for (int i = 0; i < length; i++)
                    {
                        apodizedCentered[i] = windowFunction[i] * centeredData[i];

                    }
                    intermediateSignals[IntermediatePlotTypeSpace.ApodizedCentered] = apodizedCentered;
                    // Cuts back to the original sample count by dropping the left padding or the
                    // trailing zeros, which returns the peak to its original index.
                    if (moveLeftTOCenter >= 0)
                    {
                        data = apodizedCentered
                            .Skip(moveLeftTOCenter)
                            .ToArray();
                    }
                    else
                    {
                        data = apodizedCentered
                            .Take(newDataLength)
                            .ToArray();
                    }
                    
                    intermediateSignals[IntermediatePlotTypeSpace.Apodized] = data;
                }
                catch (Exception e)
                {
                    throw new Exception("Error calculating window function, ", e);
                }

                #endregion

                #region PreFourierPadding
                double[] zeroPaddedSpatialDomain;

                try
                {
                    // With ratio 1, 600 samples pad to 1024 and ratio 2 gives 2048; a ratio of 0
                    // or less keeps the trimmed length, so the copy below fits exactly.
                    if (zeroPaddingRatio > 0)
                        newDataLength = CalculatePaddedSignalLength(newDataLength,
                            zeroPaddingRatio);

                    zeroPaddedSpatialDomain = new double[newDataLength];
                    data.CopyTo(zeroPaddedSpatialDomain, 0);
                    intermediateSignals[IntermediatePlotTypeSpace.ZeroPadded] = zeroPaddedSpatialDomain;
                }
                catch (Exception e)
                {
                    throw new Exception("Error padding signal with zeros, ", e);
                }
                #endregion

                #region ApplyCircularShiftToZeroPaddedWindowedData
                double[] zeroPaddedShiftedSpatialDomain;
                try
                {
                    zeroPaddedShiftedSpatialDomain = CircularShift(zeroPaddedSpatialDomain, circularShiftType, circularShiftMaxDest);
                    intermediateSignals[IntermediatePlotTypeSpace.CircShifted] = zeroPaddedShiftedSpatialDomain;
                }
                catch (Exception e)
                {
                    throw new Exception("Error applying circular shift, ", e);
                }
                #endregion

                #region FFTAndTakeFirstHalf
                ComplexDouble[] complexSPectrumTotal;
                try
                {
                    // Only the first half of the bins is kept, since for real input the upper half
                    // mirrors the lower.
                    complexSPectrumTotal = PlugInFFT.FFT(zeroPaddedShiftedSpatialDomain, false, false, false).Take(newDataLength / 2).ToArray();
                }
                catch (Exception e)
                {
                    throw new Exception("Error calculating FFT, ", e);
                }
                #endregion

                #region CalculateFinalSpectralRange
                try
                {
                    // Bins per cm⁻¹, so bin k lies at k divided by this value. With 1024 points at
                    // 0.5 µm spacing it is 0.1024, about 9.77 cm⁻¹ per bin.
                    invFreqStepInCM = 2 * newDataLength * (dataXInUMTrimmed[1] - dataXInUMTrimmed[0]) * 1e-4;
                }
                catch (Exception e)
                {
                    throw new Exception("Error calculating wavenumber resolution,", e);
                }

                ComplexDouble[] complexSPectrum;
                try
                {
                    // With 0.1024 bins per cm⁻¹, 500 to 3000 gives begin 51 and end 308, so 258
                    // bins starting at about 498.05 cm⁻¹. An end beyond the last bin is cut off by
                    // Take; a begin beyond it leaves the result empty.
                    int begin = (int)Math.Floor(startFrequencyRequestedInCMI * invFreqStepInCM);
                    int end = (int)Math.Ceiling(endFrequencyRequestedInCMI * invFreqStepInCM);
                    complexSPectrum = complexSPectrumTotal
                        .Take(end + 1)
                        .Skip(begin)
                        .ToArray();
                    startWavenumberActual = begin / invFreqStepInCM;
                    newDataLength = complexSPectrum.Length;
                    // Fewer than two bins cannot form an axis, so this is rejected.
                    if (newDataLength < 2)
                        throw new Exception(string.Format("Current Start/End Frequency ({0}-{1} wavenumbers) and Signal Length ({2} samples) create empty result", startFrequencyRequestedInCMI, endFrequencyRequestedInCMI, newDataLength));

                }
                catch (Exception e)
                {
                    throw new Exception("Error calculating final spectral range,", e);
                }
                #endregion

                // Phase of each bin in degrees.
                var phaseInRad = complexSPectrum.Select(c => c.Phase * Rad2Deg).ToArray();
                // Stored negated, the same sign as the final centred phase.
                intermediateSignals[IntermediatePlotTypeFrequency.OriginalPhase] = phaseInRad.Select(p => -p).ToArray();
                var unwrappedPhase = new double[newDataLength];
                phaseInRad.CopyTo(unwrappedPhase, 0);
                #region Unwrap
                try
                {

                    // Steps of 180 degrees or more are folded by 360 until the sign of the step
                    // flips. For example, 170 followed by -175 gives a step of -345, so 360 is
                    // added to make 185; the new step of +15 flips sign, which ends the loop.
                    for (int i = 1; i < newDataLength; i++)
                    {
                        var delta = unwrappedPhase[i] - unwrappedPhase[i - 1];
                        while (Math.Abs(delta) >= 180)
                        {
                            unwrappedPhase[i] -= Math.Sign(delta) * 360;
                            if (Math.Sign(delta) != Math.Sign(unwrappedPhase[i] - unwrappedPhase[i - 1]))
                                break;
                            delta = unwrappedPhase[i] - unwrappedPhase[i - 1];
                        }
                    }
                }
                catch (Exception e)
                {
                    throw new Exception("Error unwrapping phase,", e);
                }
                #endregion

                intermediateSignals[IntermediatePlotTypeFrequency.UnwrappedPhase] = unwrappedPhase.Select(p => -p).ToArray();

                #region CenterPhase
                try
                {
                    // Result is the mean minus each value plus the offset, which negates the
                    // mean-removed phase; with a mean of 40, a value of 55 and an offset of 10
                    // this gives -5.
                    var mean = unwrappedPhase.Average();
                    unwrappedPhase = unwrappedPhase
                        .Select(y => (mean - y) + phaseOffsetInDeg).ToArray();
                }
                catch (Exception e)
                {
                    throw new Exception("Error centering phase,", e);
                }
                #endregion

                #region Magnitude
                double[] magnitude;
                try
                {
                    magnitude = complexSPectrum.Select(c => c.Magnitude).ToArray();
                }
                catch (Exception e)
                {
                    throw new Exception("Error calculating magnitude,", e);
                }
                #endregion

                return new List<double[]>() { magnitude, unwrappedPhase };
            }
            catch (Exception e)
            {
                throw new Exception("SNOM Spectrum calculation error, ", e);
            }
        }

        /// <summary>
        /// Builds a window of the given length: all ones for None, otherwise sampled from the
        /// matching calculator at indexes 0 to length minus 1. Any other type throws.
        /// </summary>
        public static double[] GenerateApodizationFunction(ApodizationFunctionType apodizationFunction, int windowLength)
        {
            double[] windowFunction = new double[windowLength];

            if (apodizationFunction == ApodizationFunctionType.None)
            {
                for (int i = 0; i < windowLength; i++)
                    windowFunction[i] = 1;
            }
            else
                if (apodizationFunction == ApodizationFunctionType.Hann)
                {
                    HannCalculator hannCalculator = new HannCalculator(windowLength);
                    for (int i = 0; i < windowLength; i++)
                        windowFunction[i] = hannCalculator.at(i);
                }
                else
                    if (apodizationFunction == ApodizationFunctionType.HappGenzel)
                    {
                        HappGanzelCalculator hannCalculator = new HappGanzelCalculator(windowLength);
                        for (int i = 0; i < windowLength; i++)
                            windowFunction[i] = hannCalculator.at(i);
                    }
                    else
                        if (apodizationFunction == ApodizationFunctionType.BlackmanHarris)
                        {
                            BlackmanHarrisCalculator bhCalculator = new BlackmanHarrisCalculator(windowLength);
                            for (int i = 0; i < windowLength; i++)
                                windowFunction[i] = bhCalculator.at(i);
                        }
                        else
                            throw new Exception(String.Format("Apodization function {0} not implemented", apodizationFunction.ToString()));
            return windowFunction;
        }

        /// <summary>
        /// Rotates the array so its first maximum moves to a chosen index: Zero copies unchanged,
        /// WlpToZero moves it to 0, WlpToCenter to half the length and Custom to
        /// circularShiftMaxDest. Each case uses two or three Array.Copy calls, and failures such as
        /// an empty array or an index out of range are rewrapped.
        /// </summary>
        public static double[] CircularShift(double[] inputData, CircularShiftType circularShiftType, int circularShiftMaxDest = 0)
        {
            int signalLength = inputData.Length;
            double[] retVal = new double[signalLength];

            try
            {
                int maxInSourcePos = Array.IndexOf(inputData, inputData.Max());
                if (circularShiftType == CircularShiftType.Zero)
                {
                    inputData.CopyTo(retVal, 0);
                }
                else if (circularShiftType == CircularShiftType.WlpToZero)
                {
                    Array.Copy(inputData, maxInSourcePos, retVal, 0, signalLength - maxInSourcePos);
                    Array.Copy(inputData, 0, retVal, signalLength - maxInSourcePos, maxInSourcePos);
                }
                else if (circularShiftType == CircularShiftType.WlpToCenter)
                {
                    if (maxInSourcePos < signalLength / 2)
                    {
                        // With length 8 and the maximum at 2, inputs 0..3 go to 2..5, 6..7 go to
                        // 0..1 and 4..5 go to 6..7, which puts the maximum at index 4.
                        Array.Copy(inputData, 0, retVal, signalLength / 2 - maxInSourcePos, signalLength / 2);
                        Array.Copy(inputData, signalLength / 2 + maxInSourcePos, retVal, 0, signalLength / 2 - maxInSourcePos);
                        Array.Copy(inputData, signalLength / 2, retVal, signalLength - maxInSourcePos, maxInSourcePos);
                    }
                    else if(maxInSourcePos > signalLength / 2)
                    { 
                        Array.Copy(inputData, maxInSourcePos, retVal, signalLength / 2, signalLength - maxInSourcePos);
                        Array.Copy(inputData, 0, retVal, signalLength/2 + (signalLength - maxInSourcePos), signalLength - (signalLength / 2 + (signalLength - maxInSourcePos)));
                        Array.Copy(inputData, signalLength - (signalLength / 2 + (signalLength - maxInSourcePos)), retVal, 0, signalLength / 2); 
                    }
                    else
                        Array.Copy(inputData, retVal, signalLength);

                }
                else if (circularShiftType == CircularShiftType.Custom)
                {
                    int maxInTargetPos = circularShiftMaxDest;
                    if (maxInSourcePos < maxInTargetPos)
                    {
                        // With length 8, the maximum at 2 and target 5: inputs 2..4 go to 5..7,
                        // 0..1 go to 3..4 and 5..7 go to 0..2, a right rotation by 3.
                        Array.Copy(inputData, maxInSourcePos, retVal, maxInTargetPos, signalLength - maxInTargetPos);
                        Array.Copy(inputData, 0, retVal, maxInTargetPos - maxInSourcePos, maxInSourcePos);
                        Array.Copy(inputData, maxInSourcePos + signalLength - maxInTargetPos, retVal, 0, maxInTargetPos - maxInSourcePos);
                    }
                    else if(maxInSourcePos > maxInTargetPos)
                    {
                        // With length 8, the maximum at 5 and target 2: inputs 5..7 go to 2..4,
                        // 0..2 go to 5..7 and 3..4 go to 0..1, a left rotation by 3.
                        Array.Copy(inputData, maxInSourcePos, retVal, maxInTargetPos, signalLength - maxInSourcePos);
                        Array.Copy(inputData, 0, retVal, maxInTargetPos + signalLength - maxInSourcePos, maxInSourcePos - maxInTargetPos);
                        Array.Copy(inputData, maxInSourcePos - maxInTargetPos, retVal, 0, maxInTargetPos);
                    }
                    else
                    {
                        inputData.CopyTo(retVal, 0);
                    }
                }
                else
                    throw new Exception(String.Format("Circular shift {0} not implemented", circularShiftType.ToString()));
                return retVal;
            }
            catch (Exception e)
            {
                throw new Exception("Error applying circular shift", e);
            }
        }

        /// <summary>
        /// Computes two to the power ceil(log2 length) plus ratio minus 1: 600 with ratio 1 gives
        /// 1024, 512 with ratio 1 stays 512, and ratio 2 doubles either.
        /// </summary>
        public static int CalculatePaddedSignalLength(int signalLength, int zeroPaddingRatio)
        {
            return (int)Math.Pow(2, Math.Ceiling(Math.Log10(signalLength) / Math.Log10(2)) + zeroPaddingRatio - 1);
        }

        public class HannCalculator
        {
            public HannCalculator(int windowLength)
            {
                m_windowLength = windowLength;
            }

            public double at(double x)
            {
                // Zero at both ends and 1 in the middle; for a length of 5 it gives 0, 0.5, 1,
                // 0.5, 0.
                return 0.5 * (1 - Math.Cos(2 * Math.PI * (x) / (m_windowLength - 1)));
            }
            private int m_windowLength;
        }
        public class HappGanzelCalculator
        {
            public HappGanzelCalculator(int windowLength)
            {
                m_windowLength = windowLength;
            }

            public double at(double x)
            {
                // Peaks at 1 where x equals the length halved with integer division (index 2 for a
                // length of 5) and falls to 0.08 at x = 0.
                return 0.54 + 0.46 * (Math.Cos(2 * Math.PI * (x - m_windowLength / 2) / m_windowLength));
            }
            private int m_windowLength;
        }
        public class BlackmanHarrisCalculator
        {
            public BlackmanHarrisCalculator(int windowLength)
            {
                m_windowLength = windowLength;
            }

            public double at(double x)
            {
                // Four-term cosine sum: about 0.00006 at x = 0 and 1.0 at x equal to half the
                // length.
                return a0 - a1 * Math.Cos(2 * Math.PI * x / m_windowLength) +
                a2 * Math.Cos(4 * Math.PI * x / m_windowLength) - a3 * Math.Cos(6 * Math.PI * x / m_windowLength);
            }
            private int m_windowLength;
            static double a0 = 0.35875;
            static double a1 = 0.48829;
            static double a2 = 0.14128;
            static double a3 = 0.01168;

        }


        #endregion

        /// <summary>
        /// Builds the form, fills the signal selectors and syncs the fields with the panel; it must
        /// run before Do or RefreshPlots use the form.
        /// </summary>
        public void InitPlugin()
        {
            #region FormPopulation
            m_plugInForm = new FormPlugInModify1D(this, m_paramControl);
            m_plugInForm.Preview.Input = Input;
            m_plugInForm.RenamePreviewButton("Frequency Domain");
            m_plugInForm.RenameResetButton("Spatial Domain");
            m_plugInForm.Preview.RenameInputSignalsTitle("Spatial Domain Signals");
            m_plugInForm.Preview.RenameOutputSignalsTitle("Frequency Domain Signals");
            #endregion

            #region InitPlugInData
            m_sampleSignals[0] = "Select a signal";
            for (int i = 0; i < Input.Count; i++)
            {
                m_sampleSignals[i + 1] = Input[i].Name;  
            }

            m_paramControl.SetSampleSignals(m_sampleSignals);
            // Selects the first input if any exists, through the property so the panel shows it.
            SampleSignalId = Input.Count > 0 ? 1 : 0;
            // Copies the panel defaults into the fields so the first Do uses what the panel shows.
            AlignControlValuesRepresentation();
            m_paramControl.UpdateCenterBurstLocationSliderEdgeValues();


            m_paramControl.PopulateReferenceSignals(m_sampleSignals);
            // Caps dropped samples at the shortest input length minus 2, keeping two samples for
            // the x step; with no inputs the cap works out to int.MaxValue minus 2.
            int minLength = int.MaxValue;
            foreach (PlugInData data in Input)
            {
                minLength = Math.Min((data as PlugInData1D).Length, minLength);
            }
            m_paramControl.SetMaxDropPointsNum(minLength - 2);

            m_plugInForm.Preview.RemoveOutputColorCombobox();

            m_isInitialized = true;
            #endregion
        }
        /// <summary>
        /// Wraps one magnitude and phase pair as two series on a cm⁻¹ axis and appends them,
        /// magnitude first, so callers control the Output order.
        /// </summary>
        private void MagPhaseToPluginDataCollection(List<double[]> sampleSpectrum, ref PlugInDataCollection output,
            string signalName, string signalGroupLabel,
            double startWavenumberActualInWn, double invFreqStepInCMI,
            OutputPlotType magnitudeType, OutputPlotType phaseType, string dataTypeLabelPostfix = "",
            object magnitudeReference = null, object phaseReference = null, object srcReference = null)
        {
            #region OutputParsing
            var spectrumMag = new PlugInData1D(sampleSpectrum[0].Length);
            // The magnitude array is assigned as is, while the phase array goes through ToArray.
            spectrumMag.Data = sampleSpectrum[0];
            spectrumMag.Name = signalName;
            spectrumMag.GroupLabel = signalGroupLabel;
            spectrumMag.DataType = "Magnitude";
            spectrumMag.DataTypeLabel = String.Format("SNOM Magnitude"+ dataTypeLabelPostfix);
            spectrumMag.Color = m_OutputPlotsColor[magnitudeType];
            spectrumMag.Reference = magnitudeReference;
            spectrumMag.IsVisible = m_OutputPlotsVisible[magnitudeType];

            var spectrumPhase = new PlugInData1D(sampleSpectrum[0].Length);
            spectrumPhase.Data = sampleSpectrum[1].ToArray();
            spectrumPhase.Name = signalName;
            spectrumPhase.GroupLabel = signalGroupLabel;
            spectrumPhase.DataType = "Phase";
            spectrumPhase.DataTypeLabel = String.Format("SNOM Phase"+ dataTypeLabelPostfix);
            spectrumPhase.Color = m_OutputPlotsColor[phaseType];
            spectrumPhase.Reference = phaseReference;
            spectrumPhase.IsVisible = m_OutputPlotsVisible[phaseType];

            var plugInDataArrays = new List<PlugInData1D>();
            plugInDataArrays.Add(spectrumMag);
            plugInDataArrays.Add(spectrumPhase);
            foreach (var plugInDataArray in plugInDataArrays)
            {
                // Both series share the start and step passed in, and the current inversion
                // setting from the panel.
                plugInDataArray.Resolution = invFreqStepInCMI;
                plugInDataArray.Start = startWavenumberActualInWn;
                plugInDataArray.XLabel = String.Format("{0}{1}", DataUnit.GetPrefixString(Lorvovia.Metric.Prefix.ID_CENTI),
                    DataUnit.GetMetricString(Lorvovia.Metric.Metric.ID_WAVENUMBER));
                plugInDataArray.XUnits = new DataUnit(Lorvovia.Metric.Metric.ID_WAVENUMBER);
                plugInDataArray.XAxisInverted = m_paramControl.DoInvertFreqAxis;

                plugInDataArray.SrcReference = srcReference;
                plugInDataArray.YUnits = new DataUnit(Lorvovia.Metric.Metric.ID_UNKNOWN);
                plugInDataArray.DoOverrideColor = false;

                output.Add(plugInDataArray);
            }
            #endregion
        }

        #region Private Members
        /// <summary>
        /// Replaces the output visibility map; it takes effect when MagPhaseToPluginDataCollection
        /// next builds outputs.
        /// </summary>
        public void MakeOnlyRawOutputVisible()
        {
            m_OutputPlotsVisible = new Dictionary<OutputPlotType, bool>()
                                   {
                                        {OutputPlotType.RawMagnitude, true},
                                        {OutputPlotType.RawPhase, true},
                                        {OutputPlotType.RefMagnitude, false},
                                        {OutputPlotType.RefPhase, false},
                                        {OutputPlotType.NormMagnitude, false},
                                        {OutputPlotType.NormPhase, false}
                                   };
        }

        public void MakeOnlyNormalizedOutputVisible()
        {
             m_OutputPlotsVisible = new Dictionary<OutputPlotType, bool>()
                                    {
                                        {OutputPlotType.RawMagnitude, false},
                                        {OutputPlotType.RawPhase, false},
                                        {OutputPlotType.RefMagnitude, false},
                                        {OutputPlotType.RefPhase, false},
                                        {OutputPlotType.NormMagnitude, true},
                                        {OutputPlotType.NormPhase, true}
                                    };
        }
        /// <summary>
        /// Writes the fields directly, bypassing the properties, so nothing is pushed back into the
        /// panel; the phase offset field takes the panel's whole-degree value.
        /// </summary>
        private void AlignControlValuesRepresentation()
        {
            m_apodizationFunction = m_paramControl.ApodizationFunction;
            m_centerBurstLocationInSamples = m_paramControl.CenterBurstLocationInSamples;
            m_doInvertFreqAxis = m_paramControl.DoInvertFreqAxis;
            m_dropFirstSamplesNum = m_paramControl.DropFirstSamplesNum;
            m_phaseOffsetInDeg = m_paramControl.PhaseOffsetValueInDeg;
            m_zeroPaddingRatio = m_paramControl.ZeroPaddingRatio;
        }
        #endregion
    }
    #endregion
}
