using Lorvovia.Metric;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace Lorvovia.PlugIns.Analysis
{
    public partial class ControlSnomSpectrum : ControlParameters
    {
        private PlugInSnomSpectrum m_Plugin = null;

        #region Custom Methods

        public event UpdateVisibilityHandler UpdateIntermediateSignalsViewChanged;

        public void FireIntermediateSignalsViewChanged()
        {
            if (UpdateIntermediateSignalsViewChanged != null)
            {
                UpdateIntermediateSignalsViewChanged();
            }
        }

        public ControlSnomSpectrum(PlugInSnomSpectrum Plugin)
        {
            this.InitializeComponent();
            m_Plugin = Plugin;
            m_cbZeroPadding.SelectedIndex = 2;
            m_cbApodizationFunction.DataSource = Enum.GetValues(typeof(ApodizationFunctionType));
            ApodizationFunction = ApodizationFunctionType.Hann;
        }

        private void ControlAdd_Load(object sender, EventArgs e)
        {
            this.Focus();
        }

        private void UpdateEndFreqRangeMinAndValue(double value)
        {
            SetEndFreqRangeMin(value);
            if (WavenumberEnd < value)
            {
                WavenumberEnd = value;
            }
        }

        #endregion Custom Methods

        #region Custom Properties

        public double WavenumberStart
        {
            get
            {
                return m_tbWavenumberStart.ValueCenti;
            }
            set
            {
                m_tbWavenumberStart.ValueCenti = value;
                UpdateEndFreqRangeMinAndValue(value);
            }
        }

        private void UpdateStartFreqRangeMaxAndValue(double value)
        {
            SetStartFreqRangeMax(value);
            if (WavenumberStart > value)
            {
                WavenumberStart = value;
            }
        }

        public double WavenumberEnd
        {
            get
            {
                return m_tbWavenumberEnd.ValueCenti;
            }
            set
            {
                m_tbWavenumberEnd.ValueCenti = value;
                UpdateStartFreqRangeMaxAndValue(value);
            }
        }

        public int DropFirstSamplesNum
        {
            get
            {
                return (int)m_nDropPointsNum.Value;
            }
            set
            {
                m_nDropPointsNum.Value = (int)value;
            }
        }


        public ApodizationFunctionType ApodizationFunction
        {
            get
            {
                Enum.TryParse(m_cbApodizationFunction.SelectedValue.ToString(), out ApodizationFunctionType val);
                return val;
            }
            set
            {
                m_cbApodizationFunction.SelectedItem = value;
            }
        }

        public int ZeroPaddingRatio
        {
            get
            {
                return m_cbZeroPadding.SelectedIndex;
            }
            set
            {
                m_cbZeroPadding.SelectedIndex = value;
            }
        }

        public int CenterBurstLocationInSamples
        {
            get
            {
                return m_scrollCenterBurstLocationInSamples.Value;
            }
            set
            {
                m_scrollCenterBurstLocationInSamples.Value = value;
            }
        }

        public int PhaseOffsetValueInDeg
        {
            get
            {
                return m_scrollPhaseOffsetInDeg.Value;
            }
            set
            {
                m_scrollPhaseOffsetInDeg.Value = value;
            }
        }

        public int MaxCenterBurstLocationInSamples
        {
            get
            {
                return m_scrollCenterBurstLocationInSamples.Maximum - (m_scrollCenterBurstLocationInSamples.LargeChange - 1);
            }
            set
            {
                m_scrollCenterBurstLocationInSamples.Maximum = value + (m_scrollCenterBurstLocationInSamples.LargeChange - 1);
            }
        }

        public int MinCircShiftValue
        {
            get
            {
                return m_scrollCenterBurstLocationInSamples.Minimum;
            }
            set
            {
                m_scrollCenterBurstLocationInSamples.Minimum = value;
            }
        }

        public int? SampleSignalId
        {
            get
            {
                if (m_cbSampleSignal.DataSource == null)
                {
                    return null;
                }
                KeyValuePair<int, string> item = (KeyValuePair<int, string>)m_cbSampleSignal.SelectedItem;
                return item.Key;
            }
            set
            {
                if (m_cbSampleSignal.DataSource != null && value != null)
                {
                    m_cbSampleSignal.SelectedValue = value;
                }
            }
        }

        public int? RefSignalId
        {
            get
            {
                if (m_cbRefSignal.DataSource == null)
                {
                    return null;
                }
                KeyValuePair<int, string> item = (KeyValuePair<int, string>)m_cbRefSignal.SelectedItem;
                return item.Key;
            }
            set
            {
                if (m_cbRefSignal.DataSource != null && value != null)
                {
                    m_cbRefSignal.SelectedValue = value;
                }
            }
        }

        public bool DoShowIntermediateSignals
        {
            get
            {
                return m_cbDoShowIntermediateSignals.Checked;
            }
            set
            {
                m_cbDoShowIntermediateSignals.Checked = value;
            }
        }

        public bool DoInvertFreqAxis
        {
            get
            {
                return m_cbDoInvertFreqAxis.Checked;
            }
            set
            {
                m_cbDoInvertFreqAxis.Checked = value;
            }
        }

        public void HideShowFreqAxisInversion(bool doShowControl)
        {
            m_cbDoInvertFreqAxis.Visible = doShowControl;
        }

        public void SetSampleSignals(Dictionary<int, string> sampleSignals)
        {
            m_cbSampleSignal.DataSource = new BindingSource(sampleSignals, null);
            m_cbSampleSignal.DisplayMember = "Value";
            m_cbSampleSignal.ValueMember = "Key";
        }

        private void SetReferenceSignals(Dictionary<int, string> refSignals)
        {
            m_cbRefSignal.DataSource = new BindingSource(refSignals, null);
            m_cbRefSignal.DisplayMember = "Value";
            m_cbRefSignal.ValueMember = "Key";
        }

        public void PopulateReferenceSignals(Dictionary<int, string> sampleSignals)
        {
            if (SampleSignalId == 0)
            {
                Dictionary<int, string> noRefDictionary = new Dictionary<int, string>();
                noRefDictionary[0] = "None";
                SetReferenceSignals(noRefDictionary);
                RefSignalId = 0;
                return;
            }

            int? lastRefSignalID = RefSignalId;
            if (lastRefSignalID == SampleSignalId)
            {
                lastRefSignalID = 0;
            }
            Dictionary<int, string> refDictionary = new Dictionary<int, string>(sampleSignals);
            refDictionary[0] = "None";
            if (SampleSignalId != 0)
            {
                refDictionary.Remove(SampleSignalId.Value);
            }
            SetReferenceSignals(refDictionary);
            RefSignalId = lastRefSignalID;
        }

        public void SetMaxDropPointsNum(int maxDropPointsNum)
        {
            m_nDropPointsNum.Maximum = maxDropPointsNum;
        }

        #endregion Custom Properties

        public void SetStartFreqRangeMin(double value)
        {
            m_tbWavenumberStart.RangeMin = DataValue.Convert(value, Prefix.centi, Prefix.micro);
        }

        public void SetStartFreqRangeMax(double value)
        {
            m_tbWavenumberStart.RangeMax = DataValue.Convert(value, Prefix.centi, Prefix.micro);
        }

        public void SetEndFreqRangeMin(double value)
        {
            m_tbWavenumberEnd.RangeMin = DataValue.Convert(value, Prefix.centi, Prefix.micro);
        }

        public void SetEndFreqRangeMax(double value)
        {
            m_tbWavenumberEnd.RangeMax = DataValue.Convert(value, Prefix.centi, Prefix.micro);
        }

        #region Event Handlers

        private void m_tbStartFreq_ValueUpdated()
        {
            UpdateEndFreqRangeMinAndValue(m_tbWavenumberStart.ValueCenti);
            FireUpdateParameters();
        }

        private void m_tbEndFreq_ValueUpdated()
        {
            UpdateStartFreqRangeMaxAndValue(m_tbWavenumberEnd.ValueCenti);
            FireUpdateParameters();
        }

        private void m_cbZeroPadding_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateCenterBurstLocationSliderEdgeValues();
            FireUpdateParameters();
        }

        private void m_cbSampleSignal_SelectedIndexChanged(object sender, EventArgs e)
        {
            FireUpdateParameters();
        }

        private void m_cbRefSignal_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_lblwarningRawOnly.Visible = m_cbRefSignal.SelectedIndex == 0;
            FireUpdateParameters();
        }

        private void m_cbApodizationFunction_SelectedIndexChanged(object sender, EventArgs e)
        {
            FireUpdateParameters();
        }

        private void m_tbDropPoints_ValueUpdated()
        {
            FireUpdateParameters();
        }

        private void m_nDropPointsNum_ValueChanged(object sender, EventArgs e)
        {
            FireUpdateParameters();
        }

        private void m_scrollCircShift_ValueChanged(object sender, EventArgs e)
        {
            FireUpdateParameters();
        }

        public void UpdateCenterBurstLocationSliderEdgeValues()
        {
            int sampleSignalIndex = m_cbSampleSignal.SelectedIndex;
            if (sampleSignalIndex > 0) // not using artificial signal
            {
                int signalLength = ((PlugInData1D)m_Plugin.Input[sampleSignalIndex - 1]).Length;
                int correctedLength = PlugInSnomSpectrum.CalculatePaddedSignalLength(signalLength, m_cbZeroPadding.SelectedIndex);
                MaxCenterBurstLocationInSamples = correctedLength / 2;
                MinCircShiftValue = -correctedLength / 2;
            }
        }


        #endregion Event Handlers

        #region Button Presses

        private void m_btnResetCircShift_Click(object sender, EventArgs e)
        {
            m_scrollCenterBurstLocationInSamples.Value = 0;
        }

        private void m_btnRPhaseOffset_Click(object sender, EventArgs e)
        {
            m_scrollPhaseOffsetInDeg.Value = 0;
        }

        #endregion Button Presses

        private void m_scrollPhaseOffset_ValueChanged(object sender, EventArgs e)
        {
            FireUpdateParameters();
        }

        private void m_cbDoShowIntermediateSignals_Click(object sender, EventArgs e)
        {
            FireIntermediateSignalsViewChanged();
        }

        private void m_cbDoInvertFreqAxis_Click(object sender, EventArgs e)
        {
            FireUpdateParameters();
        }
    }
}
