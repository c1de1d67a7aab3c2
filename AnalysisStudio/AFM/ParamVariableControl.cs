/*
 * Holds one stepped parameter of a sequence: a combo box picks the signal, two text boxes give the
 * start and end values, and an up-down control gives the step count. Any edit raises
 * VariableModified. Storage and the model constructor convert to and from
 * ParamVariablePersistenceObject. A run calls InitParameterValue to remember the current value,
 * SetParameterValue for each step, and ClearParameterValue to put the remembered value back.
 * Parameter maps the selected signal name onto the matching ManagerRealTimeAFM or controller
 * property. Start, End, ValueAt and ToString parse the text boxes with the invariant culture, so
 * non-numeric text makes them throw FormatException.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace AnalysisStudio.AFM
{
    // One row of the image-sequence tool: an AFM parameter (data signal) stepped from a start to an end value
    // over a number of images. The sequence sets the value of each step before its image and restores the
    // value the parameter had before the sequence when it is cleared.
    public class ParamVariableControl : UserControl
    {
        public delegate void VariableModifiedHandler(ParamVariableControl param);
        public event VariableModifiedHandler VariableModified;

        /// <summary>
        /// Parameter's switch matches these exact strings. Any name it does not match, "Setpoint"
        /// included, goes to the setpoint branch.
        /// </summary>
        private static readonly string[] Signals = { "Setpoint", "I Gain", "P Gain", "Drive Amplitude", "Drive Frequency", "Lift Height" };

        private readonly DirectorOfRealtimeManagement m_rtDirector;
        private readonly Label m_lblNum = new Label();
        private readonly ComboBox m_cbSignal = new ComboBox();
        private readonly TextBox m_tbStart = new TextBox();
        private readonly TextBox m_tbEnd = new TextBox();
        private readonly NumericUpDown m_nudSteps = new NumericUpDown();
        private NanoTA.ManagerCalibration m_calManager;
        /// <summary>
        /// NaN marks that no value has been saved; ClearParameterValue tests for it.
        /// </summary>
        private double m_savedValue = double.NaN;
        private int m_listNum;

        public ParamVariableControl(DirectorOfRealtimeManagement rtDirector)
        {
            m_rtDirector = rtDirector;
            m_lblNum.SetBounds(0, 4, 24, 20);
            m_cbSignal.SetBounds(24, 0, 110, 21);
            m_cbSignal.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cbSignal.Items.AddRange(Signals);
            m_cbSignal.SelectedIndex = 0;
            m_tbStart.SetBounds(138, 0, 60, 20);
            m_tbEnd.SetBounds(202, 0, 60, 20);
            m_nudSteps.SetBounds(266, 0, 50, 20);
            // The count ranges from 0 to 1000 steps; a count of 0 or 1 makes ValueAt return Start.
            m_nudSteps.Minimum = 0;
            m_nudSteps.Maximum = 1000;
            m_tbStart.Text = "0";
            m_tbEnd.Text = "0";
            m_nudSteps.Value = 1;
            Controls.AddRange(new Control[] { m_lblNum, m_cbSignal, m_tbStart, m_tbEnd, m_nudSteps });
            Size = new Size(320, 24);
            // The handlers are attached last, so setting the initial values above raises no
            // events. The loading constructor's later changes do raise them, but nothing can
            // subscribe before construction finishes.
            m_cbSignal.SelectedIndexChanged += (s, e) => OnModified();
            m_tbStart.TextChanged += (s, e) => OnModified();
            m_tbEnd.TextChanged += (s, e) => OnModified();
            m_nudSteps.ValueChanged += (s, e) => OnModified();
        }

        public ParamVariableControl(DirectorOfRealtimeManagement rtDirector, ParamVariablePersistenceObject model, int listNum)
            : this(rtDirector)
        {
            // A signal name not found in Signals falls back to index 0, which is Setpoint. Step
            // counts outside 0..1000 are clamped to what the up-down control accepts.
            int index = Array.IndexOf(Signals, model.dataSignal);
            m_cbSignal.SelectedIndex = index < 0 ? 0 : index;
            m_tbStart.Text = model.start.ToString(CultureInfo.InvariantCulture);
            m_tbEnd.Text = model.end.ToString(CultureInfo.InvariantCulture);
            m_nudSteps.Value = Math.Max(0, Math.Min(1000, model.steps));
            ListNum = listNum;
        }

        public int ListNum
        {
            get { return m_listNum; }
            set { m_listNum = value; m_lblNum.Text = value.ToString() + "."; }
        }

        public string DataSignal { get { return (string)m_cbSignal.SelectedItem; } }

        public double Start { get { return Parse(m_tbStart.Text); } }

        public double End { get { return Parse(m_tbEnd.Text); } }

        // Images this parameter takes: one per step.
        public int Count { get { return (int)m_nudSteps.Value; } }

        public ParamVariablePersistenceObject Storage
        {
            get
            {
                return new ParamVariablePersistenceObject
                {
                    dataSignal = DataSignal,
                    start = Start,
                    end = End,
                    steps = Count
                };
            }
        }

        /// <summary>
        /// Interpolates linearly, so step 0 gives Start and step Count-1 gives End. Example: Start
        /// 0, End 1, Count 5 and step 2 give 0 + 1*2/4 = 0.5. The product is a double, so there is
        /// no integer division.
        /// </summary>
        public double ValueAt(int step)
        {
            return Count < 2 ? Start : Start + (End - Start) * step / (Count - 1);
        }

        public void LoadCalManager(NanoTA.ManagerCalibration calManager) { m_calManager = calManager; }

        public void UnloadCalManager() { m_calManager = null; }

        public void InitParameterValue()
        {
            m_savedValue = Parameter;
        }

        public void SetParameterValue(int step)
        {
            // m_step is kept so that ToString can report the value of the last step set. Before
            // any call it is 0, which reports the start value.
            Parameter = ValueAt(step);
            m_step = step;
        }

        public void ClearParameterValue()
        {
            if (!double.IsNaN(m_savedValue))
                Parameter = m_savedValue;
            // Resetting to NaN makes a second clear do nothing instead of restoring the value
            // again.
            m_savedValue = double.NaN;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0} = {1:G4}", DataSignal, ValueAt(m_step));
        }

        private int m_step;

        private double Parameter
        {
            get
            {
                ManagerRealTimeAFM afm = m_rtDirector.AFM;
                switch (DataSignal)
                {
                    case "I Gain": return afm.IGain;
                    case "P Gain": return afm.PGain;
                    case "Drive Amplitude": return afm.Controller.DriveAmplitude;
                    case "Drive Frequency": return afm.Controller.DriveFrequency;
                    case "Lift Height": return afm.LiftHeight;
                    default: return afm.Setpoint;
                }
            }
            set
            {
                ManagerRealTimeAFM afm = m_rtDirector.AFM;
                switch (DataSignal)
                {
                    case "I Gain": afm.IGain = value; break;
                    case "P Gain": afm.PGain = value; break;
                    case "Drive Amplitude": afm.Controller.DriveAmplitude = value; break;
                    case "Drive Frequency": afm.Controller.DriveFrequency = value; break;
                    case "Lift Height": afm.LiftHeight = value; break;
                    // Only setpoint changes are followed by a notification.
                    default: afm.Setpoint = value; afm.FeedbackSetpointUpdatedNotify(); break;
                }
            }
        }

        private static double Parse(string text)
        {
            return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        private void OnModified()
        {
            if (VariableModified != null)
                VariableModified(this);
        }
    }
}
