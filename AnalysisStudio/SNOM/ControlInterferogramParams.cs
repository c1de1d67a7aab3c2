/*
 * A WinForms user control that collects the parameters of an interferogram sweep: start, end,
 * sweep rate, data rate and distance sync. Each value lives in its own DataTextBox, and the
 * control exposes it three ways: as a DataValue, as a double and as text. Init seeds the value
 * ranges from an actuator, and the Mode setter shows either the data-rate row or the distance-sync
 * row. Save and Load copy the five texts to and from an InterferogramStageSettings object, and the
 * five update events pass straight through to the boxes.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using AnalysisStudio.Actuators;
using Lorvovia.Metric;
using static Lorvovia.Config.ConfigFileSNOM;

namespace AnalysisStudio.SNOM
{
    public partial class ControlInterferogramParams : UserControl
    {
        /// <summary>
        /// Only two distinct values exist: the last four members are aliases that share the values
        /// of DataRate and DistanceSync.
        /// </summary>
        public enum ParameterMode
        {
            DataRate,
            DistanceSync,
            /// <summary>
            /// Because these aliases share values, Mode == TemporalVelocity is true exactly when
            /// Mode == DataRate, and a switch cannot list both.
            /// </summary>
            TemporalVelocity = DataRate,
            SpatialVelocity = DistanceSync,
            AutoCalculateSweepData = DataRate,
            AutoCalculateSweepRate = DistanceSync,
        }

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel m_tableLayoutPanel;
        private DataTextBox m_tbDistanceSync;
        private Label m_lblDistanceSync;
        private Label m_lblStart;
        private DataTextBox m_tbDataRate;
        private DataTextBox m_tbSweepRate;
        private DataTextBox m_tbEnd;
        private DataTextBox m_tbStart;
        private Label m_lblEnd;
        private Label m_lblRate;
        private Label m_lblDataRate;

        /// <summary>
        /// This starts as DistanceSync so that the constructor's assignment of DataRate differs
        /// from it. That passes the setter's change check and applies row visibility at
        /// construction; starting with DataRate would leave both rows at their designer visibility.
        /// </summary>
        private ParameterMode m_mode = ParameterMode.DistanceSync;

        public ControlInterferogramParams()
        {
            InitializeComponent();

            // The designer controls must already exist, because the Mode setter touches the
            // labels, boxes and layout panel.
            Mode = ParameterMode.DataRate;
        }


        public DataValue Start
        {
            get
            {
                // The getter returns the result of Clone on the box's DataValue rather than the
                // object the box holds.
                return m_tbStart.DataValue.Clone();
            }
        }

        public double StartValue
        {
            get
            {
                return (m_tbStart.Value);
            }
            set
            {
                m_tbStart.Value = value;
            }
        }

        public string StartText
        {
            get
            {
                return m_tbStart.Text;
            }
            set
            {
                m_tbStart.Text = value;
            }
        }

        public DataValue End
        {
            get
            {
                return m_tbEnd.DataValue.Clone();
            }
        }

        public double EndValue
        {
            get
            {
                return (m_tbEnd.Value);
            }
            set
            {
                m_tbEnd.Value = value;
            }
        }

        public string EndText
        {
            get
            {
                return m_tbEnd.Text;
            }
            set
            {
                m_tbEnd.Text = value;
            }
        }

        public DataValue SweepRate
        {
            get
            {
                return m_tbSweepRate.DataValue.Clone();
            }
        }

        public double SweepRateValue
        {
            get
            {
                return (m_tbSweepRate.Value);
            }
            set
            {
                m_tbSweepRate.Value = value;
            }
        }

        public string SweepRateText
        {
            get
            {
                return m_tbSweepRate.Text;
            }
            set
            {
                m_tbSweepRate.Text = value;
            }
        }

        public DataValue DataRate
        {
            get
            {
                return m_tbDataRate.DataValue.Clone();
            }
        }

        public double DataRateValue
        {
            get
            {
                return (m_tbDataRate.Value);
            }
            set
            {
                m_tbDataRate.Value = value;
            }
        }

        public string DataRateText
        {
            get
            {
                return m_tbDataRate.Text;
            }
            set
            {
                m_tbDataRate.Text = value;
            }
        }

        public DataValue DistanceSync
        {
            get
            {
                return m_tbDistanceSync.DataValue.Clone();
            }
        }

        public double DistanceSyncValue
        {
            get
            {
                return (m_tbDistanceSync.Value);
            }
            set
            {
                m_tbDistanceSync.Value = value;
            }
        }

        public string DistanceSyncText
        {
            get
            {
                return m_tbDistanceSync.Text;
            }
            set
            {
                m_tbDistanceSync.Text = value;
            }
        }

        public ParameterMode Mode
        {
            get
            {
                return (m_mode);
            }
            set
            {
                // Assigning the current mode, or any alias of it, returns early and leaves
                // visibility as it is.
                if (m_mode != value)
                {
                    m_mode = value;

                    List<Control> dataRateControls = new List<Control>()
                    {
                        (Control)m_lblDataRate,
                        (Control)m_tbDataRate
                    };

                    List<Control> distanceSyncControls = new List<Control>()
                    {
                        (Control)m_lblDistanceSync,
                        (Control)m_tbDistanceSync
                    };

                    // Only the data-rate and distance-sync rows are toggled, and exactly one of
                    // them is visible for either enum value. For example, setting SpatialVelocity
                    // (equal to DistanceSync) hides the data-rate label and box and shows the
                    // distance-sync pair.
                    bool dataRateVis = (m_mode == ParameterMode.DataRate);
                    bool distanceSyncVis = (m_mode == ParameterMode.DistanceSync);

                    // Suspending layout around the four Visible changes lets the panel lay itself
                    // out once, on ResumeLayout, instead of once per control.
                    m_tableLayoutPanel.SuspendLayout();

                    dataRateControls.ForEach((x) => { x.Visible = dataRateVis; });
                    distanceSyncControls.ForEach((x) => { x.Visible = distanceSyncVis; });

                    m_tableLayoutPanel.ResumeLayout();
                }
            }
        }

        public void Init(IActuator iact)
        {
            // A null actuator changes nothing. The data-rate box is never seeded here, so its
            // range must come from a direct call to InitDataRate.
            if (iact != null)
            {
                // Start and End are both seeded from a clone of RangeMin, so the two boxes share
                // the actuator's units and its min-to-max bounds.
                InitStart(
                    iact.RangeMin.Clone(),
                    iact.RangeMin.Value,
                    iact.RangeMax.Value,
                    null
                );

                InitEnd(
                    iact.RangeMin.Clone(),
                    iact.RangeMin.Value,
                    iact.RangeMax.Value,
                    null
                );

                // An actuator that is neither type leaves the sweep-rate box with whatever range
                // it had before.
                if (iact is IContinuousVelocity)
                {
                    IContinuousVelocity civ = (IContinuousVelocity)iact;

                    InitSweepRate(
                        civ.VelocityMin.Clone(),
                        civ.VelocityMin.Value,
                        civ.VelocityMax.Value,
                        null
                    );
                }
                else if (iact is IR6455AnalogOutput)
                {
                    IR6455AnalogOutput r6455 = (IR6455AnalogOutput)iact;

                    // Both limits are converted with the actuator's own ToUnits and then scaled by
                    // its prefix factor, so they are in the same scale as the RangeMin value
                    // passed below.
                    double min = r6455.ToUnits(0.001) *
                        DataUnit.GetPrefixScale(r6455.UnitPrefix);

                    double max = r6455.ToUnits(10000) *
                        DataUnit.GetPrefixScale(r6455.UnitPrefix);

                    // The sweep rate here takes a milli-time denominator, so its value reads as
                    // actuator units per millisecond instead of the velocity units used in the
                    // branch above.
                    DataUnit denomUnit = new DataUnit(
                        Metric.Time,
                        Prefix.milli
                    );

                    InitSweepRate(
                        iact.RangeMin.Clone(),
                        min,
                        max,
                        denomUnit
                    );
                }

                // The distance-sync range runs from 0 to twice RangeMax. For example, with a
                // RangeMax value of 100 the box accepts 0 through 200.
                if (iact is IDistanceSync)
                {
                    InitDistanceSync(
                        iact.RangeMin.Clone(),
                        0,
                        iact.RangeMax.Value * 2.0,
                        null
                    );
                }
            }
        }

        public void InitStart(DataValue dataValue, double rangeMin,
            double rangeMax, DataUnit denomUnits)
        {
            InitDataTextBox(m_tbStart, dataValue, rangeMin, rangeMax, denomUnits);
        }

        public void InitEnd(DataValue dataValue, double rangeMin,
            double rangeMax, DataUnit denomUnits)
        {
            InitDataTextBox(m_tbEnd, dataValue, rangeMin, rangeMax, denomUnits);
        }

        public void InitSweepRate(DataValue dataValue, double rangeMin,
            double rangeMax, DataUnit denomUnits)
        {
            InitDataTextBox(m_tbSweepRate, dataValue, rangeMin, rangeMax, denomUnits);
        }

        public void InitDataRate(DataValue dataValue, double rangeMin,
            double rangeMax, DataUnit denomUnits)
        {
            InitDataTextBox(m_tbDataRate, dataValue, rangeMin, rangeMax, denomUnits);
        }

        public void InitDistanceSync(DataValue dataValue, double rangeMin,
            double rangeMax, DataUnit denomUnits)
        {
            InitDataTextBox(m_tbDistanceSync, dataValue, rangeMin, rangeMax, denomUnits);
        }

        private void InitDataTextBox(DataTextBox dtb, DataValue dataValue,
            double rangeMin, double rangeMax, DataUnit denomUnits)
        {
            if (dtb != null)
            {
                // PrefixRange is cleared before the new value is assigned.
                dtb.PrefixRange = null;

                dtb.DataValue = dataValue;

                // The range is set on the box's DataValue after the assignment, so it applies to
                // whatever object the box now holds.
                dtb.DataValue.RangeMin = rangeMin;
                dtb.DataValue.RangeMax = rangeMax;

                // A null denominator leaves the DenomUnits of the assigned DataValue unchanged;
                // only the analog-output path in Init passes one.
                if (denomUnits != null)
                {
                    dtb.DataValue.DenomUnits = denomUnits;
                }

                // UpdateValue is called only after the value, the range and the optional
                // denominator are all in place.
                dtb.UpdateValue();
            }
        }

        /// <summary>
        /// These events store no handlers in this control; adding or removing a handler goes
        /// straight to the matching box's ValueUpdated.
        /// </summary>
        public event ValueUpdatedHandler StartValueUpdated
        {
            add { m_tbStart.ValueUpdated += value; }
            remove { m_tbStart.ValueUpdated -= value; }
        }

        public event ValueUpdatedHandler EndValueUpdated
        {
            add { m_tbEnd.ValueUpdated += value; }
            remove { m_tbEnd.ValueUpdated -= value; }
        }

        public event ValueUpdatedHandler SweepRateUpdated
        {
            add { m_tbSweepRate.ValueUpdated += value; }
            remove { m_tbSweepRate.ValueUpdated -= value; }
        }

        public event ValueUpdatedHandler DataRateUpdated
        {
            add { m_tbDataRate.ValueUpdated += value; }
            remove { m_tbDataRate.ValueUpdated -= value; }
        }

        public event ValueUpdatedHandler DistanceSyncUpdated
        {
            add { m_tbDistanceSync.ValueUpdated += value; }
            remove { m_tbDistanceSync.ValueUpdated -= value; }
        }

        /// <summary>
        /// Null, empty or whitespace-only text yields defaultText. For example, a stored sweep end
        /// of "  " keeps the box's current text.
        /// </summary>
        private string ValidateTBText(string text, string defaultText)
        {
            if (!string.IsNullOrWhiteSpace(text))
            {
                return text;
            }

            return defaultText;
        }

        public void SaveInterferogramStageSettings(InterferogramStageSettings iss)
        {
            if (iss != null)
            {
                // All five texts are written whatever the mode, so a hidden row's value is saved
                // as well. Distance sync is stored under PosSyncStepSize.
                iss.SweepStart = this.StartText;
                iss.SweepEnd = this.EndText;
                iss.SweepRate = this.SweepRateText;
                iss.DataRate = this.DataRateText;
                iss.PosSyncStepSize = this.DistanceSyncText;
            }
        }

        public void LoadInterferogramStageSettings(InterferogramStageSettings iss)
        {
            if (iss != null)
            {
                // Each field falls back to the box's current text, so a blank or missing setting
                // leaves that box as it is instead of clearing it. A null settings object loads
                // nothing.
                this.StartText = ValidateTBText(
                    iss.SweepStart, this.StartText);

                this.EndText = ValidateTBText(
                    iss.SweepEnd, this.EndText);

                this.SweepRateText = ValidateTBText(
                    iss.SweepRate, this.SweepRateText);

                this.DataRateText = ValidateTBText(
                    iss.DataRate, this.DataRateText);

                this.DistanceSyncText = ValidateTBText(
                    iss.PosSyncStepSize, this.DistanceSyncText);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer component container is disposed only on an explicit dispose, not during
            // finalization; base.Dispose then handles the child controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
