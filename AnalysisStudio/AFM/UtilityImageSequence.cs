/*
 * Runs an automated series of AFM images. The user builds rows of ParamVariableControl in
 * m_layoutVariables; rows that share a DataSignal are grouped into ParameterManager objects, and
 * the sequence images every combination of the groups' values, one scanned frame per combination.
 * Acquire or Resume applies the first values and calls StartScan, which on a pool thread stops the
 * scan, applies the current values and restarts scanning. Each ScanFrameComplete event captures an
 * image, advances the odometer-style indices in m_paramIteration, and then either starts the next
 * scan or finishes; scan-stop, withdraw and cancel events halt the run and record the reason in
 * m_toolState. The configuration round-trips through ImageSequencePersistenceObject XML, kept in
 * the current user's registry between sessions and in .ais or .xml files on request.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.Threading;

namespace AnalysisStudio.AFM
{

    public class UtilityImageSequence : Form
    {
        #region Data members

        /// <summary>
        /// Source of the AFM, NanoIR and thermal calibration objects; it can be null, which is the
        /// constructor's default. IsEngaged, IsScanning and the wait and capture helpers test for
        /// null before use.
        /// </summary>
        private DirectorOfRealtimeManagement m_rtDirector;

        /// <summary>
        /// Snapshot of ParameterList taken by InitializeIterators at Start Acquire; the running
        /// sequence and Resume work from this list, not from the live controls.
        /// </summary>
        private List<ParameterManager> m_activeParameters = new List<ParameterManager>();
        /// <summary>
        /// One step index per entry of m_activeParameters, in the same order; entry 0 changes
        /// fastest, like the lowest digit of an odometer.
        /// </summary>
        private List<int> m_paramIteration = new List<int>();
        /// <summary>
        /// Starts true, so Resume stays disabled until a sequence has been initialised with at
        /// least one parameter group.
        /// </summary>
        bool m_bSequenceComplete = true;
        bool m_bSequenceRunning;
        /// <summary>
        /// Zero-based count of images finished so far; the status label shows this value plus one,
        /// capped at the total.
        /// </summary>
        int m_curImage = 0;
        /// <summary>
        /// Records why the tool is idle or running; only UpdateStatus reads it, to choose the
        /// status text.
        /// </summary>
        private ToolState m_toolState = ToolState.RESTING;

        #endregion
        #region Inner types

        /// <summary>
        /// XML-serializable form of the option checkboxes and every variable row; the Storage
        /// property builds it and applies it.
        /// </summary>
        public class ImageSequencePersistenceObject
        {
            public bool WithdrawWhenComplete;
            public bool UseForceReset;
            public bool CreateWaterfallImage;
            public List<ParamVariablePersistenceObject> Variables;

            //Serialize the data in this persistence object, into a formatted string
            public void XMLSerialize(TextWriter writer)
            {
                try
                {
                    // The serializer is built from the runtime type. Any exception is swallowed in
                    // the catch below, so WriteFile's caller receives no error from this step.
                    XmlSerializer xs = new XmlSerializer(GetType());
                    xs.Serialize(writer, this);
                }
                catch (Exception)
                {
                    return; //parse error
                }
            }
        }

        /// <summary>
        /// Groups variable rows that share one DataSignal and treats them as a single axis. Their
        /// values are laid end to end, so NumValues is the sum of the rows' Counts, and a flattened
        /// step index maps to one row plus an offset inside it.
        /// </summary>
        private class ParameterManager : List<ParamVariableControl>
        {
            #region Constructors

            public ParameterManager()
                : base()
            {
                /*Note: The only ending state allowed, would be having all iterators set to the last index. */
                this.CurStep = 0;
                this.DataSignal = String.Empty;
            }

            /// <summary>
            /// ParameterList uses this constructor for the first row of a new signal; Add copies
            /// that row's DataSignal into the group.
            /// </summary>
            public ParameterManager(ParamVariableControl item)
            {
                /*Note: The only ending state allowed, would be having all iterators set to the last index. */
                this.Add(item);
            }

            #endregion
            #region Properties

            /// <summary>
            /// Last flattened step applied by SetParameterValue; CurrentParam and ToString report
            /// the row that this step falls in.
            /// </summary>
            public int CurStep { get; private set; }
            /// <summary>
            /// Set by each Add to the added row's signal; ParameterList only adds rows whose signal
            /// matches the group's, so the value stays the same within a group.
            /// </summary>
            public string DataSignal { get; private set; }

            /// <summary>
            /// Example: rows with Counts 4 and 3 give 7 steps for this group.
            /// </summary>
            public int NumValues
            {
                get
                {
                    int num = 0;
                    foreach (ParamVariableControl param in this)
                    {
                        num += param.Count;
                    }
                    return num;
                }
            }

            /// <summary>
            /// Performs the same walk as SetParameterValue but applies nothing; returns null when
            /// CurStep is at or beyond NumValues.
            /// </summary>
            private ParamVariableControl CurrentParam
            {
                get
                {
                    int num = 0;
                    foreach (ParamVariableControl param in this)
                    {
                        if (this.CurStep - num < param.Count)
                        {
                            return param;
                        }
                        else
                        {
                            num += param.Count;
                        }
                    }

                    return null;
                }
            }

            #endregion
            #region Methods

            public void InitParameterValue()
            {
                foreach (ParamVariableControl param in this)
                    param.ValueAt(param.Count - 1); // reads the start and end values: a bad number is reported here, before the sequence runs
                // Step 0 always falls in the first row, so only this[0] receives its initial
                // value.
                if (this.Count > 0)
                    this[0].InitParameterValue();
            }

            /// <summary>
            /// Maps a flattened step to a row by subtracting each row's Count until the remainder
            /// fits. Example with Counts 4 and 3: step 5 skips row 0 (5 is not below 4, so num
            /// becomes 4) and sets row 1 to value index 1. A step of 7 or more matches no row and
            /// throws.
            /// </summary>
            public void SetParameterValue(int curStep)
            {
                this.CurStep = curStep;
                int num = 0;
                foreach (ParamVariableControl param in this)
                {
                    if (this.CurStep - num < param.Count)
                    {
                        param.SetParameterValue(this.CurStep - num);
                        return;
                    }
                    else
                    {
                        num += param.Count;
                    }
                }

                throw new Exception("Image Sequence Tool accounting error.");
            }

            /// <summary>
            /// Clears through the first row only, matching InitParameterValue.
            /// </summary>
            public void ClearParameterValue()
            {
                if (this.Count > 0)
                    this[0].ClearParameterValue();
            }

            /// <summary>
            /// Hides List.Add instead of overriding it, so DataSignal is updated only when Add is
            /// called through a ParameterManager reference.
            /// </summary>
            public new void Add(ParamVariableControl item)
            {
                base.Add(item);

                this.DataSignal = item.DataSignal;
            }

            /// <summary>
            /// Supplies the text for one status line while a sequence runs; returns "err" when
            /// CurStep lies outside every row.
            /// </summary>
            public override string ToString()
            {
                ParamVariableControl curParam = this.CurrentParam;
                if (curParam != null)
                {
                    return curParam.ToString();
                }
                return "err";
            }

            #endregion
        }

        #endregion

        /// <summary>
        /// rtDirector may be null. The waterfall option is hidden here, but its value is still
        /// saved and restored through Storage.
        /// </summary>
        public UtilityImageSequence(DirectorOfRealtimeManagement rtDirector = null)
        {
            m_rtDirector = rtDirector;
            InitializeComponent();

            m_chkCreateWaterfallImage.Visible = false;
        }

        #region State Update Routines

        /// <summary>
        /// True when the AFM probe is engaged or, failing that, when NanoIR reports IsMirage; this
        /// gates Start Acquire and Resume.
        /// </summary>
        private bool IsEngaged
        {
            get
            {
                return m_rtDirector != null && ((m_rtDirector.AFM != null && m_rtDirector.AFM.IsEngaged)
                    || (m_rtDirector.NanoIR != null && m_rtDirector.NanoIR.IsMirage));
            }
        }

        private bool IsScanning
        {
            get
            {
                return (m_rtDirector != null && m_rtDirector.AFM != null && m_rtDirector.AFM.IsScanning);
            }
        }

        private bool IsSequenceRunning
        {
            get
            {
                return m_bSequenceRunning;
            }
        }

        /// <summary>
        /// Product of each group's NumValues. Example: groups of 3 and 2 values give 6 images; with
        /// no groups the empty product is 1.
        /// </summary>
        private int ImagesToAcquire
        {
            get
            {
                int numImages = 1;
                foreach (ParameterManager param in this.ParameterList)
                {
                    numImages *= param.NumValues;
                }
                return numImages;
            }
        }

        private int CurrentImage
        {
            get
            {
                return m_curImage;
            }
        }

        /// <summary>
        /// Rebuilt from the controls on every read, so each call returns new ParameterManager
        /// objects. Rows with Count 0 are left out, and groups appear in the order in which their
        /// first row appears in the panel.
        /// </summary>
        private List<ParameterManager> ParameterList
        {
            get
            {
                List<ParameterManager> parameterList = new List<ParameterManager>();
                foreach (ParamVariableControl param in m_layoutVariables.Controls)
                {
                    if (param.Count > 0)
                    {
                        try
                        {
                            // When no group has this signal yet, Find returns null and the Add
                            // call throws; the catch then starts a new group with this row.
                            parameterList.Find(delegate(ParameterManager v)
                            { return v.DataSignal == param.DataSignal; }).Add(param);
                        }
                        catch { parameterList.Add(new ParameterManager(param)); }
                    }
                }
                return parameterList;
            }
        }

        /// <summary>
        /// The getter snapshots the checkboxes and each row's own Storage. The setter replaces
        /// every row with a new control built from the saved models.
        /// </summary>
        private ImageSequencePersistenceObject Storage
        {
            get
            {
                ImageSequencePersistenceObject Storage = new ImageSequencePersistenceObject();
                Storage.WithdrawWhenComplete = m_chkWithdrawOnCompletion.Checked;
                Storage.UseForceReset = m_chkUseForceReset.Checked;
                Storage.CreateWaterfallImage = m_chkCreateWaterfallImage.Checked;
                Storage.Variables = new List<ParamVariablePersistenceObject>();
                foreach (ParamVariableControl param in m_layoutVariables.Controls)
                {
                    Storage.Variables.Add(param.Storage);
                }
                return Storage;
            }

            set
            {
                m_chkWithdrawOnCompletion.Checked = value.WithdrawWhenComplete;
                m_chkUseForceReset.Checked = value.UseForceReset;
                m_chkCreateWaterfallImage.Checked = value.CreateWaterfallImage;
                // Detaches calibration managers from the old rows before those rows are removed
                // from the panel.
                UpdateChildrenCalManager(null);
                m_layoutVariables.Controls.Clear();
                foreach (ParamVariablePersistenceObject model in value.Variables)
                {
                    // Rows are numbered from 1 in load order; the third argument is the new row's
                    // position.
                    ParamVariableControl param = new ParamVariableControl(m_rtDirector, model, m_layoutVariables.Controls.Count + 1);
                    if (m_rtDirector != null)
                        param.LoadCalManager(m_rtDirector.ThermalCal);
                    // Any later edit to the row resets the sequence through
                    // Param_VariableModified.
                    param.VariableModified += Param_VariableModified;
                    m_layoutVariables.Controls.Add(param);
                }
            }
        }

        private void UpdateEnables()
        {
            // At least one variable row must remain, so Remove is disabled when only one row is
            // left.
            m_buttonDeleteItem.Enabled = m_layoutVariables.Controls.Count > 1;
            acquireToolStripButton.Enabled = this.IsEngaged && !this.IsSequenceRunning;
            abortToolStripButton.Enabled = this.IsSequenceRunning;
            // Resume requires a halted but unfinished run and an engaged probe.
            resumeToolStripButton.Enabled = (!this.IsSequenceRunning && !this.IsSequenceComplete) && this.IsEngaged;
            loadConfigToolStripButton.Enabled = !this.IsSequenceRunning;
            saveConfigToolStripButton.Enabled = !this.IsSequenceRunning;
            m_chkCreateWaterfallImage.Enabled = !this.IsSequenceRunning;
            m_gbVariables.Enabled = !this.IsSequenceRunning;
            // Tells the AFM on every enable refresh whether a sequence is active.
            if (m_rtDirector != null && m_rtDirector.AFM != null)
                m_rtDirector.AFM.NotifyImageSequenceRunning(this.IsSequenceRunning);
        }

        private void UpdateStatus()
        {
            // Can be called from pool threads; in that case it re-enters itself on the UI thread
            // through a blocking Invoke.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(UpdateStatus));
                return;
            }

            m_labelTotalImages.Text = this.ImagesToAcquire.ToString();
            // Shows the image in progress as a one-based number. Example: after 2 of 6 images,
            // m_curImage is 2 and the label reads 3; the Min keeps the label at 6 once the index
            // reaches the total.
            m_labelCurImage.Text = (Math.Min(1 + this.CurrentImage, this.ImagesToAcquire)).ToString();
            m_progressBar.Minimum = 0;
            m_progressBar.Maximum = this.ImagesToAcquire;
            m_progressBar.Value = this.CurrentImage;

            ClearStatusMessage();

            switch (m_toolState)
            {
                case ToolState.RESTING:
                    if (this.IsEngaged)
                        AddStatusMessage("Ready.");
                    else
                        AddStatusMessage("Probe not engaged.");
                    break;

                case ToolState.SEQUENCE_RUNNING:
                    // Adds one line per group, each naming the row currently in use.
                    foreach (ParameterManager param in m_activeParameters)
                    {
                        AddStatusMessage(param.ToString());
                    }
                    break;

                case ToolState.SEQEUENCE_COMPLETED:
                    // IncrementIterators does not advance m_curImage on the last step, so
                    // completion sets it to the total here.
                    m_curImage = this.ImagesToAcquire;   //100% complete
                    m_progressBar.Value = this.ImagesToAcquire;
                    m_labelCurImage.Text = this.ImagesToAcquire.ToString();
                    AddStatusMessage("Image sequence complete.");
                    break;

                case ToolState.HALTED_BY_USER:
                case ToolState.HALTED_BY_SCANSTOP:
                    AddStatusMessage("Press 'Resume' to continue, or 'Start Acquire' to begin again.");
                    break;

                case ToolState.HALTED_BY_WITHDRAW:
                    AddStatusMessage("Sequence halted because probe was withdrawn.");
                    break;
            }
        }

        private void ClearStatusMessage()
        {
            m_layoutStatus.Controls.Clear();
        }

        private void AddStatusMessage(string msg)
        {
            Label status = new Label();
            status.Text = msg;
            status.AutoSize = true;
            m_layoutStatus.Controls.Add(status);
        }

        /// <summary>
        /// Resets progress and snapshots ParameterList. With no groups, m_bSequenceComplete stays
        /// true and the index list stays empty, so IncrementIterators finishes after the first
        /// image.
        /// </summary>
        private void InitializeIterators()
        {
            m_curImage = 0;
            m_bSequenceComplete = true;
            m_activeParameters = this.ParameterList;
            m_paramIteration.Clear();
            foreach (ParameterManager param in m_activeParameters)
            {
                m_paramIteration.Add(0);
                m_bSequenceComplete = false;
            }
        }

        /// <summary>
        /// Validates each group and applies its step 0 before the first scan.
        /// </summary>
        private void InitParameterValues()
        {
            foreach (ParameterManager param in m_activeParameters)
            {
                param.InitParameterValue();
            }
        }

        /// <summary>
        /// Called from StartScan's pool thread; the call is marshalled to the UI thread because the
        /// rows are controls.
        /// </summary>
        private void SetParameterValues()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(SetParameterValues));
                return;
            }

            // The Min guards against the two lists differing in length.
            int count = Math.Min(m_activeParameters.Count, m_paramIteration.Count);
            for (int i = 0; i < count; i++)
            {
                m_activeParameters[i].SetParameterValue(m_paramIteration[i]);
            }
        }

        private void ClearParameterValues()
        {
            foreach (ParameterManager param in m_activeParameters)
            {
                param.ClearParameterValue();
            }
        }

        /// <summary>
        /// Advances m_paramIteration like an odometer: it bumps index 0 and, when that index
        /// reaches its group's NumValues, wraps it to 0 and carries into the next group. The loop
        /// repeats only while a carry has moved iIndex. Example with NumValues 3 and 2: [2,1] bumps
        /// to [3,1], wraps to [0,1], carries to [0,2] and wraps to [0,0]; iIndex then reaches 2,
        /// which equals the group count.
        /// </summary>
        private void IncrementIterators()
        {
            int iCurrent, iIndex = 0;
            if (iIndex < m_activeParameters.Count)
            {
                do
                {
                    iCurrent = iIndex;
                    m_paramIteration[iIndex]++;
                    if (m_paramIteration[iIndex] >= m_activeParameters[iIndex].NumValues)
                    {
                        m_paramIteration[iIndex] = 0;
                        iIndex++;
                    }
                }
                while (iCurrent != iIndex && iIndex < m_activeParameters.Count);
            }

            // A carry out of the last group means every combination has been imaged; m_curImage is
            // counted up only when another image follows.
            if (iIndex >= m_activeParameters.Count)
            {
                m_bSequenceComplete = true;
            }
            else
            {
                m_curImage++;
            }
        }

        private bool IsSequenceComplete
        {
            get
            {
                return m_bSequenceComplete;
            }
        }

        #endregion
        #region Persistence

        /// <summary>
        /// Serialises Storage to a string for the registry; on error it shows a message to the user
        /// and returns null.
        /// </summary>
        private string XMLSerialize()
        {
            try
            {
                ImageSequencePersistenceObject Storage = this.Storage;
                StringWriter strWriter = new StringWriter(new StringBuilder());
                XmlSerializer xs = new XmlSerializer(Storage.GetType());
                xs.Serialize(strWriter, Storage);
                return strWriter.ToString();
            }
            catch (Exception exc)
            {
                Program.ShowErrorMessage(exc, "Image Sequence Storage Error");
            }
            return null;
        }

        /// <summary>
        /// Applies the XML only when deserialisation yields an object; errors are shown to the user
        /// rather than thrown.
        /// </summary>
        private void XMLDeserialize(string xml)
        {
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(ImageSequencePersistenceObject));
                using (StringReader strReader = new StringReader(xml))
                {
                    ImageSequencePersistenceObject Storage = (ImageSequencePersistenceObject)xs.Deserialize(strReader);
                    if (Storage != null)
                    {
                        this.Storage = Storage;
                    }
                }
            }
            catch (Exception exc)
            {
                Program.ShowErrorMessage(exc, "Image Sequence Storage Error");
            }
        }

        private void RegistrySaveState()
        {
            try
            {
                // Per-user key under the application's registry root; CreateSubKey opens the key
                // if it already exists.
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\" +
                    "UtilityAFMImageSequence"))
                {
                    string xml = this.XMLSerialize();
                    if (xml != null)
                    {
                        Program.RegSet(key, "xml", xml);
                    }
                }
            }
            catch (Exception exc)
            {
                Program.ShowErrorMessage(exc, "Image Sequence Storage Error");
            }
        }

        private void RegistryRestoreState()
        {
            try
            {
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\" +
                    "UtilityAFMImageSequence"))
                {
                    // A blank or missing value means nothing was saved, so the form keeps its
                    // current rows.
                    string xml = Program.RegGet(key, "xml", string.Empty);
                    if (!string.IsNullOrWhiteSpace(xml))
                    {
                        this.XMLDeserialize(xml);
                    }
                }
            }
            catch (Exception exc)
            {
                Program.ShowErrorMessage(exc, "Image Sequence Storage Error");
            }
        }

        private void WriteFile(string path)
        {
            // FileMode.Create overwrites an existing file; the text is written as UTF-16 through
            // Encoding.Unicode.
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
            using (StreamWriter writer = new StreamWriter(fs, System.Text.Encoding.Unicode))
            { this.Storage.XMLSerialize(writer); }
        }

        private void LoadFile(string path)
        {
            // A missing path is ignored; deserialisation errors propagate to the calling button
            // handler.
            if (File.Exists(path))
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(ImageSequencePersistenceObject));
                    this.Storage = (ImageSequencePersistenceObject)xs.Deserialize(fs);
                }
        }

        /// <summary>
        /// Passing null detaches each row from its calibration manager; the cast expects the panel
        /// to hold only ParamVariableControl rows.
        /// </summary>
        private void UpdateChildrenCalManager(NanoTA.ManagerCalibration calManager)
        {
            foreach (object ctrl in m_layoutVariables.Controls)
                ((ParamVariableControl)ctrl).LoadCalManager(calManager);
        }

        #endregion
        #region Realtime methods

        /// <summary>
        /// Paired with UnloadRealtimeEvents: these handlers are subscribed in Load and removed in
        /// FormClosing.
        /// </summary>
        private void LoadRealtimeEvents()
        {
            if (m_rtDirector != null && m_rtDirector.AFM != null)
            {
                m_rtDirector.AFM.ScanStartEvent += AFM_ScanStartEvent;
                m_rtDirector.AFM.ScanStopEvent += AFM_ScanStopEvent;
                m_rtDirector.AFM.ScanFrameComplete += AFM_ScanFrameComplete;
                m_rtDirector.AFM.Withdrawn += AFM_Withdrawn;
                m_rtDirector.AFM.Engaged += AFM_Engaged;
                m_rtDirector.AFM.ImageSequenceCanceled += AFM_ImageSequenceCanceled;
            }
        }

        private void UnloadRealtimeEvents()
        {
            if (m_rtDirector != null && m_rtDirector.AFM != null)
            {
                m_rtDirector.AFM.ScanStartEvent -= AFM_ScanStartEvent;
                m_rtDirector.AFM.ScanStopEvent -= AFM_ScanStopEvent;
                m_rtDirector.AFM.ScanFrameComplete -= AFM_ScanFrameComplete;
                m_rtDirector.AFM.Withdrawn -= AFM_Withdrawn;
                m_rtDirector.AFM.Engaged -= AFM_Engaged;
                m_rtDirector.AFM.ImageSequenceCanceled -= AFM_ImageSequenceCanceled;
            }
        }

        /// <summary>
        /// Restarts the scan for the current combination. The work runs on a pool thread because it
        /// blocks while polling the scanner state.
        /// </summary>
        private void StartScan()
        {
            if (m_bSequenceRunning && m_rtDirector != null && m_rtDirector.AFM != null)
            {
                m_toolState = ToolState.SEQUENCE_RUNNING;

                //NanoIR
                if (DirectorOfRealtimeManagement.AcqMode.NanoIR == m_rtDirector.AcquisitionMode)
                {
                    var mainForm = Program.TheMainForm;
                    var nanoIRParam = mainForm.GetNanoIRControls();
                    if (!nanoIRParam.IRImagingEnabled)
                    {
                        var blnNanoIRParamChange = false;
                        foreach (ParameterManager param in m_activeParameters)
                        {
                            ChannelDefinition irChannel = new List<ChannelDefinition>(DataChannels.IRStepChannels).Find(
                                (ChannelDefinition ch) => { return String.Equals(ch.DataSignal, param.DataSignal, StringComparison.InvariantCultureIgnoreCase); }
                            );

                            if (irChannel != null)
                            {
                                blnNanoIRParamChange = true;
                                break;
                            }
                        }
                        if (blnNanoIRParamChange)
                        {
                            if (DialogResult.Yes == Lorvovia.Utilities.MessageBox.Forms.ShowMessage(this, "Would you like to enable IR-imaging now?",
                                "IR-Imaging Not Enabled", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                            {
                                nanoIRParam.IRImagingEnabled = true;
                            }
                        }
                    }
                }

                System.Threading.ThreadPool.QueueUserWorkItem(delegate
                {
                    // Remembers the AFM's suspend flag so that the finally block can restore it.
                    bool cachedState = m_rtDirector.AFM.SuspendScanStopEvents;
                    this.Invoke(new Action(() =>
                    {
                        // The scan stop issued below is deliberate; suspending stop events and
                        // unhooking AFM_ScanStopEvent keeps it from being treated as a halt of the
                        // sequence.
                        m_rtDirector.AFM.SuspendScanStopEvents = true;
                        m_rtDirector.AFM.ScanStopEvent -= this.AFM_ScanStopEvent;
                    }));
                    try
                    {
                        this.Invoke(new Action(() =>
                        {
                            m_rtDirector.AFM.ScanStop();
                            m_rtDirector.AFM.ScanFrameUp();
                        }));

                        // Order matters: values are applied only after the scanner reports
                        // stopped, and the new scan is requested only after the optional force
                        // reset.
                        WaitForScannerStopped();
                        SetParameterValues();
                        UpdateStatus();
                        if (m_chkUseForceReset.Checked)
                        {
                            // When force reset is checked, re-runs the automatic setpoint and then
                            // waits for stable feedback, passing a 5-second TimeSpan.
                            m_rtDirector.AFM.AutoSetpoint();
                            m_rtDirector.AFM.WaitFeedbackStable(TimeSpan.FromSeconds(5), null);

                        }
                        this.Invoke(new Action(() =>
                        {
                            m_rtDirector.AFM.NotifyRequestScanStart(true);
                        }));
                        WaitForScannerScanning();
                    }
                    finally
                    {
                        // Runs even if a wait or AFM call throws, so the stop-event hook and
                        // suspend flag are put back.
                        this.Invoke(new Action(() =>
                        {
                            m_rtDirector.AFM.SuspendScanStopEvents = cachedState;
                            m_rtDirector.AFM.ScanStopEvent += this.AFM_ScanStopEvent;
                        }));
                    }
                });
            }
            m_rtDirector.AFM.NotifyStartImageSequence();
        }

        /// <summary>
        /// Cancellation signal for the wait loops; Halt sets it, and Start Acquire and Resume reset
        /// it.
        /// </summary>
        ManualResetEvent cxEvent = new ManualResetEvent(false);
        /// <summary>
        /// Polls every 50 ms until the scanner reports stopped or cxEvent is set; returns at once
        /// when there is no AFM.
        /// </summary>
        private void WaitForScannerStopped()
        {
            if (m_rtDirector != null && m_rtDirector.AFM != null)
            {
                while (!cxEvent.WaitOne(TimeSpan.FromMilliseconds(50)) &&
                    ScannerState.SCANNER_STOPPED != m_rtDirector.AFM.ScanGetState())
                    ;
            }
        }

        /// <summary>
        /// Uses the same polling as WaitForScannerStopped, but waits for the running state.
        /// </summary>
        private void WaitForScannerScanning()
        {
            if (m_rtDirector != null && m_rtDirector.AFM != null)
            {
                while (!cxEvent.WaitOne(TimeSpan.FromMilliseconds(50)) &&
                    ScannerState.SCANNER_RUNNING != m_rtDirector.AFM.ScanGetState())
                    ;
            }
        }

        private void CaptureImage()
        {
            if (m_rtDirector != null && m_rtDirector.AFM != null)
            {
                m_rtDirector.AFM.DoRequestAFMCapture(true);
            }
        }

        /// <summary>
        /// Blocks the calling thread on the main form's capture-complete handle with no timeout; it
        /// is called from the pool worker in AFM_ScanFrameComplete.
        /// </summary>
        private void WaitCaptureComplete()
        {
            if (m_rtDirector != null && m_rtDirector.AFM != null)
            {
                Program.TheMainForm.AFMCaptureComplete.WaitOne();
            }
        }

        #endregion
        #region Event Handlers

        /// <summary>
        /// Restores settings first, so that the enables and the status reflect the loaded rows.
        /// </summary>
        private void UtilityImageSequence_Load(object sender, EventArgs e)
        {
            RegistryRestoreState();
            LoadRealtimeEvents();
            UpdateEnables();
            UpdateStatus();
        }

        /// <summary>
        /// Saves the current rows to the registry before detaching their calibration managers.
        /// </summary>
        private void UtilityImageSequence_FormClosing(object sender, FormClosingEventArgs e)
        {
            UnloadRealtimeEvents();
            RegistrySaveState();
            UpdateChildrenCalManager(null);
        }

        /// <summary>
        /// Starts from the first combination: resets cancellation, rebuilds the groups and indices,
        /// validates and applies the initial values, then scans.
        /// </summary>
        private void acquireToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                cxEvent.Reset();
                InitializeIterators();
                // InitParameterValue reads each row's last value, so an invalid entry throws here
                // and the catch reports it before m_bSequenceRunning is set.
                InitParameterValues();
                m_bSequenceRunning = true;
                StartScan();
                UpdateEnables();
            }
            catch (Exception exc)
            {
                Program.ShowErrorMessage(exc, "Image Sequence Error");
            }
        }

        private void abortToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Setting cxEvent first releases any wait loop in StartScan's worker.
                cxEvent.Set();
                m_rtDirector.AFM.NotifyImageSequenceCanceled();
            }
            catch (Exception exc)
            {
                Program.ShowErrorMessage(exc, "Image Sequence Error");
            }
        }

        private void resumeToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlike Start Acquire, keeps m_paramIteration and m_curImage, so scanning
                // restarts at the combination that was interrupted.
                cxEvent.Reset();
                InitParameterValues();
                m_bSequenceRunning = true;
                StartScan();
                UpdateEnables();
            }
            catch (Exception exc)
            {
                Program.ShowErrorMessage(exc, "Image Sequence Error");
            }
        }
        /*
         *
         * The Add, Delete, Move Up, Move Down
         *
         */
        private void m_buttonAddItem_Click(object sender, EventArgs e)
        {
            try
            {
                // New rows are numbered after the existing ones and start with zero margin; adding
                // a row resets any sequence in progress.
                ParamVariableControl param = new ParamVariableControl(m_rtDirector);
                if (m_rtDirector != null)
                    param.LoadCalManager(m_rtDirector.ThermalCal);
                param.VariableModified += Param_VariableModified;
                param.ListNum = m_layoutVariables.Controls.Count + 1;
                param.Margin = new Padding(0);
                m_layoutVariables.Controls.Add(param);
                this.Param_VariableModified(null);
            }

            catch (Exception exc)
            {
                Program.ShowErrorMessage(exc, "Image Sequence Error");
            }
        }

        private void m_buttonDeleteItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_layoutVariables.Controls.Count > 0)
                {
                    // Removes the last row, releasing its calibration manager first.
                    ParamVariableControl param = m_layoutVariables.Controls[m_layoutVariables.Controls.Count - 1] as ParamVariableControl;
                    if (param != null)
                        param.UnloadCalManager();
                    m_layoutVariables.Controls.RemoveAt(m_layoutVariables.Controls.Count - 1);
                    this.Param_VariableModified(null);
                }
            }
            catch (Exception exc)
            {
                Program.ShowErrorMessage(exc, "Image Sequence Error");
            }
        }


        private void saveConfigToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog sfdSaveConfig = new SaveFileDialog();
                sfdSaveConfig.Filter = "AFM Image-sequence definition Files (*.ais)|*.ais|XML Files (*.xml)|*.xml";
                sfdSaveConfig.Title = "Save AFM Image-sequence Definition";
                // The dialog opens in the folder last remembered for .ais files.
                sfdSaveConfig.InitialDirectory = Program.RegGetInitialDirectory(".ais");

                if (sfdSaveConfig.ShowDialog(this) == DialogResult.OK)
                {
                    this.WriteFile(sfdSaveConfig.FileName);
                }
            }
            catch (Exception exc)
            {
                Program.ShowErrorMessage(exc, "Unable to write to file.");
            }
        }

        private void loadConfigToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog ofdOpenFile = new OpenFileDialog();
                ofdOpenFile.Filter = "AFM Image-sequence definition Files (*.ais)|*.ais|XML Files (*.xml)|*.xml";
                ofdOpenFile.Title = "Open AFM Image-sequence Definition";
                ofdOpenFile.InitialDirectory = Program.RegGetInitialDirectory(".ais");

                if (ofdOpenFile.ShowDialog(this) == DialogResult.OK)
                {
                    // Remembers the folder, loads the file, and resets the sequence state because
                    // the rows were replaced.
                    Program.RegSetInitialDirectory(".ais", Program.Directory(ofdOpenFile.FileName));
                    this.LoadFile(ofdOpenFile.FileName);
                    this.Param_VariableModified(null);
                }
            }
            catch (Exception exc)
            {
                Program.ShowErrorMessage(exc, "Image Sequence Error");
            }
        }

        private void m_btnForceResetSettings_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the engage configuration for the AFM; settings are saved and announced to
                // the AFM only when the user clicks OK.
                using (AnalysisStudio.AFM.Engage.ConfigFormEngage cfgPopup = new AnalysisStudio.AFM.Engage.ConfigFormEngage(m_rtDirector.AFM))
                {
                    if (cfgPopup.ShowDialog() == DialogResult.OK)
                    {
                        cfgPopup.SaveState();
                        m_rtDirector.AFM.EngageSettingsChangedNotify();
                    }
                }
            }
            catch (Exception exc)
            {
                Program.ShowErrorMessage(exc, "Error");
            }
        }

        private void m_chkCreateWaterfallImage_CheckedChanged(object sender, EventArgs e)
        {
            this.Param_VariableModified(null);
        }

        /// <summary>
        /// Any change to the variables discards progress: the run stops, is marked complete so that
        /// Resume is disabled, and the image count returns to 0.
        /// </summary>
        private void Param_VariableModified(ParamVariableControl param)
        {
            m_bSequenceRunning = false;
            m_bSequenceComplete = true;
            m_curImage = 0;
            m_toolState = ToolState.RESTING;
            UpdateEnables();
            UpdateStatus();
        }

        private void AFM_Engaged()
        {
            m_toolState = ToolState.RESTING;
            UpdateEnables();
            UpdateStatus();
        }

        /// <summary>
        /// Withdrawal cancels a running sequence. AFM_ImageSequenceCanceled is unhooked around the
        /// notification, so the halt is not recorded as a user halt.
        /// </summary>
        private void AFM_Withdrawn()
        {
            if (m_bSequenceRunning)
            {
                m_rtDirector.AFM.ImageSequenceCanceled -= AFM_ImageSequenceCanceled;
                m_rtDirector.AFM.NotifyImageSequenceCanceled();
                m_rtDirector.AFM.ImageSequenceCanceled += AFM_ImageSequenceCanceled;
            }

            // Running or scan-stopped sequences become HALTED_BY_WITHDRAW; user-halted or finished
            // ones return to RESTING; any other state is left unchanged.
            switch (m_toolState)
            {
                case ToolState.SEQUENCE_RUNNING:
                case ToolState.HALTED_BY_SCANSTOP:
                    m_toolState = ToolState.HALTED_BY_WITHDRAW;
                    break;
                case ToolState.HALTED_BY_USER:
                case ToolState.SEQEUENCE_COMPLETED:
                    m_toolState = ToolState.RESTING;
                    break;
            }
            ClearParameterValues();
            m_bSequenceRunning = false;

            UpdateEnables();
            UpdateStatus();
        }

        /// <summary>
        /// Takes one image per completed frame: the capture is requested here, and the wait for it
        /// runs on a pool thread so the event's caller is not blocked.
        /// </summary>
        private void AFM_ScanFrameComplete()
        {
            if (m_bSequenceRunning)
            {
                CaptureImage();

                // QueueUserWorkItem returns false when the work cannot be queued; that case is
                // thrown as an exception.
                if (!System.Threading.ThreadPool.QueueUserWorkItem(delegate(object _)
                {
                    WaitCaptureComplete();
                    // Advances to the next combination only after the capture has completed.
                    IncrementIterators();

                    // When finished, the run stops and its values are cleared; then, on the UI
                    // thread, the form refreshes and withdraws the probe if that option is checked
                    // and the probe is still engaged.
                    if (IsSequenceComplete)
                    {
                        m_toolState = ToolState.SEQEUENCE_COMPLETED;
                        m_bSequenceRunning = false;
                        ClearParameterValues();
                        this.BeginInvoke(new Action(() =>
                        {
                            UpdateEnables();
                            UpdateStatus();
                            if (m_chkWithdrawOnCompletion.Checked && this.IsEngaged)
                            {
                                m_rtDirector.AFM.Withdraw(delegate(Exception ex)
                                {
                                    if (null != ex)
                                    {
                                        Program.ShowErrorMessage(ex, "Withdraw Error");
                                    }
                                });
                            }
                        }));
                    }
                    else
                    {
                        // When combinations remain, StartScan queues its own worker to stop the
                        // scan, apply the next values and rescan.
                        StartScan();
                        this.BeginInvoke(new Action(() =>
                        {
                            UpdateEnables();
                            UpdateStatus();
                        }));
                    }
                }))
                    throw new Exception("Insufficient system resources.");
            }
        }

        private void AFM_ScanStopEvent()
        {
            if (m_bSequenceRunning)   //Probe went into contact, and stopped because of it
            {
                // Unhooked around the notification so that the halt is recorded as
                // HALTED_BY_SCANSTOP rather than as a user halt.
                m_rtDirector.AFM.ImageSequenceCanceled -= AFM_ImageSequenceCanceled;
                m_rtDirector.AFM.NotifyImageSequenceCanceled();
                m_rtDirector.AFM.ImageSequenceCanceled += AFM_ImageSequenceCanceled;
                m_toolState = ToolState.HALTED_BY_SCANSTOP;
                ClearParameterValues();
            }
            m_bSequenceRunning = false;
            UpdateEnables();
            UpdateStatus();
        }

        private void AFM_ScanStartEvent()
        {
            // Marshals to the UI thread before touching the buttons.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(AFM_ScanStartEvent));
                return;
            }
            UpdateEnables();
        }

        private void AFM_ImageSequenceCanceled()
        {
            // Only a cancel during a run changes the state; in every case the values are then
            // cleared and the UI refreshed.
            if (m_bSequenceRunning)
            {
                m_toolState = ToolState.HALTED_BY_USER;
            }
            m_bSequenceRunning = false;
            ClearParameterValues();
            UpdateEnables();
            UpdateStatus();
        }

        #endregion
        #region Inner Types

        /// <summary>
        /// Reasons that UpdateStatus displays. Halting into any of these states leaves
        /// m_bSequenceComplete false, so Resume becomes available again once the probe is engaged.
        /// </summary>
        private enum ToolState
        {
            RESTING, SEQUENCE_RUNNING, HALTED_BY_USER, HALTED_BY_SCANSTOP, HALTED_BY_WITHDRAW, SEQEUENCE_COMPLETED
        } ;

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the designer layout: a toolbar on top, the variables panel with Add and Remove
        /// buttons, then the Status and Options group boxes; Move Up and Move Down are created
        /// disabled and hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UtilityImageSequence));
            this.m_gbOptions = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.m_chkWithdrawOnCompletion = new System.Windows.Forms.CheckBox();
            this.m_btnForceResetSettings = new System.Windows.Forms.Button();
            this.m_chkUseForceReset = new System.Windows.Forms.CheckBox();
            this.m_chkCreateWaterfallImage = new System.Windows.Forms.CheckBox();
            this.m_gbPosition = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelTotalImages = new System.Windows.Forms.Label();
            this.m_progressBar = new System.Windows.Forms.ProgressBar();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.m_labelCurImage = new System.Windows.Forms.Label();
            this.m_layoutStatus = new System.Windows.Forms.FlowLayoutPanel();
            this.m_gbVariables = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.m_buttonMoveItemDown = new System.Windows.Forms.Button();
            this.m_buttonMoveItemUp = new System.Windows.Forms.Button();
            this.m_buttonDeleteItem = new System.Windows.Forms.Button();
            this.m_buttonAddItem = new System.Windows.Forms.Button();
            this.m_layoutVariables = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.toolStrip1 = new AnalysisStudio.Controls.ClickToolStrip();
            this.acquireToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.abortToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.resumeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveConfigToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.loadConfigToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_gbOptions.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.m_gbPosition.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.m_gbVariables.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbOptions
            // 
            this.m_gbOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbOptions.CanCollapse = false;
            this.m_gbOptions.CanResize = false;
            this.m_gbOptions.CollapseWidth = 15;
            this.m_gbOptions.Controls.Add(this.tableLayoutPanel7);
            this.m_gbOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbOptions.Expanded = true;
            this.m_gbOptions.ExpandMode = ((Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption)(1));
            this.m_gbOptions.FillColor = System.Drawing.Color.LightGray;
            this.m_gbOptions.Location = new System.Drawing.Point(316, 3);
            this.m_gbOptions.MinimumExpandWidth = 20;
            this.m_gbOptions.Name = "m_gbOptions";
            this.m_gbOptions.Padding = new System.Windows.Forms.Padding(5);
            this.m_gbOptions.Size = new System.Drawing.Size(185, 100);
            this.m_gbOptions.TabIndex = 25;
            this.m_gbOptions.TabStop = false;
            this.m_gbOptions.Text = "Options";
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel7.BackColor = System.Drawing.Color.LightGray;
            this.tableLayoutPanel7.ColumnCount = 2;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.Controls.Add(this.m_chkWithdrawOnCompletion, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.m_btnForceResetSettings, 1, 1);
            this.tableLayoutPanel7.Controls.Add(this.m_chkUseForceReset, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.m_chkCreateWaterfallImage, 0, 2);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(5, 18);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 3;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(175, 74);
            this.tableLayoutPanel7.TabIndex = 21;
            // 
            // m_chkWithdrawOnCompletion
            // 
            this.m_chkWithdrawOnCompletion.AutoSize = true;
            this.m_chkWithdrawOnCompletion.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel7.SetColumnSpan(this.m_chkWithdrawOnCompletion, 20);
            this.m_chkWithdrawOnCompletion.Location = new System.Drawing.Point(3, 3);
            this.m_chkWithdrawOnCompletion.Name = "m_chkWithdrawOnCompletion";
            this.m_chkWithdrawOnCompletion.Size = new System.Drawing.Size(146, 17);
            this.m_chkWithdrawOnCompletion.TabIndex = 15;
            this.m_chkWithdrawOnCompletion.Text = "Withdraw when complete";
            this.m_chkWithdrawOnCompletion.UseVisualStyleBackColor = false;
            // 
            // m_btnForceResetSettings
            // 
            this.m_btnForceResetSettings.AutoSize = true;
            this.m_btnForceResetSettings.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnForceResetSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_btnForceResetSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnForceResetSettings.Location = new System.Drawing.Point(108, 24);
            this.m_btnForceResetSettings.Margin = new System.Windows.Forms.Padding(0);
            this.m_btnForceResetSettings.Name = "m_btnForceResetSettings";
            this.m_btnForceResetSettings.Size = new System.Drawing.Size(67, 24);
            this.m_btnForceResetSettings.TabIndex = 20;
            this.m_btnForceResetSettings.Text = "Settings...";
            this.m_btnForceResetSettings.UseVisualStyleBackColor = false;
            this.m_btnForceResetSettings.Click += new System.EventHandler(this.m_btnForceResetSettings_Click);
            // 
            // m_chkUseForceReset
            // 
            this.m_chkUseForceReset.BackColor = System.Drawing.Color.Transparent;
            this.m_chkUseForceReset.Location = new System.Drawing.Point(3, 27);
            this.m_chkUseForceReset.Name = "m_chkUseForceReset";
            this.m_chkUseForceReset.Size = new System.Drawing.Size(98, 17);
            this.m_chkUseForceReset.TabIndex = 19;
            this.m_chkUseForceReset.Text = "Use force reset";
            this.m_chkUseForceReset.UseVisualStyleBackColor = false;
            // 
            // m_chkCreateWaterfallImage
            // 
            this.m_chkCreateWaterfallImage.AutoSize = true;
            this.tableLayoutPanel7.SetColumnSpan(this.m_chkCreateWaterfallImage, 2);
            this.m_chkCreateWaterfallImage.Location = new System.Drawing.Point(3, 51);
            this.m_chkCreateWaterfallImage.Name = "m_chkCreateWaterfallImage";
            this.m_chkCreateWaterfallImage.Size = new System.Drawing.Size(130, 17);
            this.m_chkCreateWaterfallImage.TabIndex = 21;
            this.m_chkCreateWaterfallImage.Text = "Create waterfall image";
            this.m_chkCreateWaterfallImage.UseVisualStyleBackColor = true;
            this.m_chkCreateWaterfallImage.CheckedChanged += new System.EventHandler(this.m_chkCreateWaterfallImage_CheckedChanged);
            // 
            // m_gbPosition
            // 
            this.m_gbPosition.AutoSize = true;
            this.m_gbPosition.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbPosition.CanCollapse = false;
            this.m_gbPosition.CanResize = false;
            this.m_gbPosition.CollapseWidth = 15;
            this.m_gbPosition.Controls.Add(this.tableLayoutPanel5);
            this.m_gbPosition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbPosition.Expanded = true;
            this.m_gbPosition.ExpandMode = ((Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption)(1));
            this.m_gbPosition.FillColor = System.Drawing.Color.LightGray;
            this.m_gbPosition.Location = new System.Drawing.Point(3, 3);
            this.m_gbPosition.MinimumExpandWidth = 20;
            this.m_gbPosition.Name = "m_gbPosition";
            this.m_gbPosition.Size = new System.Drawing.Size(307, 100);
            this.m_gbPosition.TabIndex = 26;
            this.m_gbPosition.TabStop = false;
            this.m_gbPosition.Text = "Status";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel5.BackColor = System.Drawing.Color.LightGray;
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel6, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.m_layoutStatus, 0, 1);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(301, 81);
            this.tableLayoutPanel5.TabIndex = 4;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.AutoSize = true;
            this.tableLayoutPanel6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel6.ColumnCount = 6;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Controls.Add(this.m_labelTotalImages, 3, 0);
            this.tableLayoutPanel6.Controls.Add(this.m_progressBar, 5, 0);
            this.tableLayoutPanel6.Controls.Add(this.label24, 2, 0);
            this.tableLayoutPanel6.Controls.Add(this.label23, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.m_labelCurImage, 1, 0);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(3, 0);
            this.tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 1;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(295, 23);
            this.tableLayoutPanel6.TabIndex = 0;
            // 
            // m_labelTotalImages
            // 
            this.m_labelTotalImages.AutoSize = true;
            this.m_labelTotalImages.BackColor = System.Drawing.Color.Transparent;
            this.m_labelTotalImages.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_labelTotalImages.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelTotalImages.Location = new System.Drawing.Point(120, 4);
            this.m_labelTotalImages.Name = "m_labelTotalImages";
            this.m_labelTotalImages.Size = new System.Drawing.Size(19, 19);
            this.m_labelTotalImages.TabIndex = 5;
            this.m_labelTotalImages.Text = "Y";
            // 
            // m_progressBar
            // 
            this.m_progressBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_progressBar.Location = new System.Drawing.Point(185, 3);
            this.m_progressBar.Name = "m_progressBar";
            this.m_progressBar.Size = new System.Drawing.Size(107, 17);
            this.m_progressBar.TabIndex = 2;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.BackColor = System.Drawing.Color.Transparent;
            this.label24.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label24.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.Location = new System.Drawing.Point(90, 4);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(24, 19);
            this.label24.TabIndex = 3;
            this.label24.Text = "of";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label23.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new System.Drawing.Point(3, 4);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(55, 19);
            this.label23.TabIndex = 0;
            this.label23.Text = "Image";
            // 
            // m_labelCurImage
            // 
            this.m_labelCurImage.AutoSize = true;
            this.m_labelCurImage.BackColor = System.Drawing.Color.Transparent;
            this.m_labelCurImage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_labelCurImage.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelCurImage.Location = new System.Drawing.Point(64, 4);
            this.m_labelCurImage.Name = "m_labelCurImage";
            this.m_labelCurImage.Size = new System.Drawing.Size(20, 19);
            this.m_labelCurImage.TabIndex = 1;
            this.m_labelCurImage.Text = "X";
            // 
            // m_layoutStatus
            // 
            this.m_layoutStatus.AutoScroll = true;
            this.m_layoutStatus.AutoSize = true;
            this.m_layoutStatus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_layoutStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_layoutStatus.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.m_layoutStatus.Location = new System.Drawing.Point(3, 26);
            this.m_layoutStatus.Name = "m_layoutStatus";
            this.m_layoutStatus.Size = new System.Drawing.Size(295, 52);
            this.m_layoutStatus.TabIndex = 1;
            // 
            // m_gbVariables
            // 
            this.m_gbVariables.AutoSize = true;
            this.m_gbVariables.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbVariables.CanCollapse = false;
            this.m_gbVariables.CanResize = false;
            this.m_gbVariables.CollapseWidth = 15;
            this.m_gbVariables.Controls.Add(this.tableLayoutPanel1);
            this.m_gbVariables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbVariables.Expanded = true;
            this.m_gbVariables.ExpandMode = ((Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption)(1));
            this.m_gbVariables.FillColor = System.Drawing.Color.LightGray;
            this.m_gbVariables.Location = new System.Drawing.Point(6, 3);
            this.m_gbVariables.MinimumExpandWidth = 20;
            this.m_gbVariables.Name = "m_gbVariables";
            this.m_gbVariables.Size = new System.Drawing.Size(498, 122);
            this.m_gbVariables.TabIndex = 32;
            this.m_gbVariables.TabStop = false;
            this.m_gbVariables.Text = "Parameter Variables";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.LightGray;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_layoutVariables, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(492, 103);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.LightGray;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.m_buttonMoveItemDown, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.m_buttonMoveItemUp, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.m_buttonDeleteItem, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_buttonAddItem, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(414, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 5;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(75, 97);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // m_buttonMoveItemDown
            // 
            this.m_buttonMoveItemDown.AutoSize = true;
            this.m_buttonMoveItemDown.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_buttonMoveItemDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_buttonMoveItemDown.Enabled = false;
            this.m_buttonMoveItemDown.Location = new System.Drawing.Point(0, 69);
            this.m_buttonMoveItemDown.Margin = new System.Windows.Forms.Padding(0);
            this.m_buttonMoveItemDown.Name = "m_buttonMoveItemDown";
            this.m_buttonMoveItemDown.Size = new System.Drawing.Size(75, 23);
            this.m_buttonMoveItemDown.TabIndex = 3;
            this.m_buttonMoveItemDown.Text = "Move Down";
            this.m_buttonMoveItemDown.UseVisualStyleBackColor = true;
            this.m_buttonMoveItemDown.Visible = false;
            // 
            // m_buttonMoveItemUp
            // 
            this.m_buttonMoveItemUp.AutoSize = true;
            this.m_buttonMoveItemUp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_buttonMoveItemUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_buttonMoveItemUp.Enabled = false;
            this.m_buttonMoveItemUp.Location = new System.Drawing.Point(0, 46);
            this.m_buttonMoveItemUp.Margin = new System.Windows.Forms.Padding(0);
            this.m_buttonMoveItemUp.Name = "m_buttonMoveItemUp";
            this.m_buttonMoveItemUp.Size = new System.Drawing.Size(75, 23);
            this.m_buttonMoveItemUp.TabIndex = 2;
            this.m_buttonMoveItemUp.Text = "Move Up";
            this.m_buttonMoveItemUp.UseVisualStyleBackColor = true;
            this.m_buttonMoveItemUp.Visible = false;
            // 
            // m_buttonDeleteItem
            // 
            this.m_buttonDeleteItem.AutoSize = true;
            this.m_buttonDeleteItem.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_buttonDeleteItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_buttonDeleteItem.Location = new System.Drawing.Point(0, 23);
            this.m_buttonDeleteItem.Margin = new System.Windows.Forms.Padding(0);
            this.m_buttonDeleteItem.Name = "m_buttonDeleteItem";
            this.m_buttonDeleteItem.Size = new System.Drawing.Size(75, 23);
            this.m_buttonDeleteItem.TabIndex = 1;
            this.m_buttonDeleteItem.Text = "Remove";
            this.m_buttonDeleteItem.UseVisualStyleBackColor = true;
            this.m_buttonDeleteItem.Click += new System.EventHandler(this.m_buttonDeleteItem_Click);
            // 
            // m_buttonAddItem
            // 
            this.m_buttonAddItem.AutoSize = true;
            this.m_buttonAddItem.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_buttonAddItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_buttonAddItem.Location = new System.Drawing.Point(0, 0);
            this.m_buttonAddItem.Margin = new System.Windows.Forms.Padding(0);
            this.m_buttonAddItem.Name = "m_buttonAddItem";
            this.m_buttonAddItem.Size = new System.Drawing.Size(75, 23);
            this.m_buttonAddItem.TabIndex = 0;
            this.m_buttonAddItem.Text = "Add";
            this.m_buttonAddItem.UseVisualStyleBackColor = true;
            this.m_buttonAddItem.Click += new System.EventHandler(this.m_buttonAddItem_Click);
            // 
            // m_layoutVariables
            // 
            this.m_layoutVariables.AutoScroll = true;
            this.m_layoutVariables.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_layoutVariables.BackColor = System.Drawing.SystemColors.Control;
            this.m_layoutVariables.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_layoutVariables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_layoutVariables.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.m_layoutVariables.Location = new System.Drawing.Point(3, 3);
            this.m_layoutVariables.Name = "m_layoutVariables";
            this.m_layoutVariables.Size = new System.Drawing.Size(405, 97);
            this.m_layoutVariables.TabIndex = 1;
            this.m_layoutVariables.WrapContents = false;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel4, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.m_gbVariables, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 25);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(510, 237);
            this.tableLayoutPanel3.TabIndex = 33;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.Controls.Add(this.m_gbOptions, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.m_gbPosition, 0, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 128);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.Size = new System.Drawing.Size(504, 106);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.acquireToolStripButton,
            this.abortToolStripButton,
            this.resumeToolStripButton,
            this.toolStripSeparator1,
            this.saveConfigToolStripButton,
            this.loadConfigToolStripButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(510, 25);
            this.toolStrip1.TabIndex = 24;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // acquireToolStripButton
            // 
            this.acquireToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("acquireToolStripButton.Image")));
            this.acquireToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.acquireToolStripButton.Name = "acquireToolStripButton";
            this.acquireToolStripButton.Size = new System.Drawing.Size(95, 22);
            this.acquireToolStripButton.Text = "Start Acquire";
            this.acquireToolStripButton.Click += new System.EventHandler(this.acquireToolStripButton_Click);
            // 
            // abortToolStripButton
            // 
            this.abortToolStripButton.Enabled = false;
            this.abortToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("abortToolStripButton.Image")));
            this.abortToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.abortToolStripButton.Name = "abortToolStripButton";
            this.abortToolStripButton.Size = new System.Drawing.Size(49, 22);
            this.abortToolStripButton.Text = "Halt";
            this.abortToolStripButton.Click += new System.EventHandler(this.abortToolStripButton_Click);
            // 
            // resumeToolStripButton
            // 
            this.resumeToolStripButton.Enabled = false;
            this.resumeToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("resumeToolStripButton.Image")));
            this.resumeToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.resumeToolStripButton.Name = "resumeToolStripButton";
            this.resumeToolStripButton.Size = new System.Drawing.Size(69, 22);
            this.resumeToolStripButton.Text = "Resume";
            this.resumeToolStripButton.Click += new System.EventHandler(this.resumeToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // saveConfigToolStripButton
            // 
            this.saveConfigToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.saveConfigToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveConfigToolStripButton.Image")));
            this.saveConfigToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveConfigToolStripButton.Name = "saveConfigToolStripButton";
            this.saveConfigToolStripButton.Size = new System.Drawing.Size(83, 22);
            this.saveConfigToolStripButton.Text = "Save Config...";
            this.saveConfigToolStripButton.Click += new System.EventHandler(this.saveConfigToolStripButton_Click);
            // 
            // loadConfigToolStripButton
            // 
            this.loadConfigToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.loadConfigToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("loadConfigToolStripButton.Image")));
            this.loadConfigToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.loadConfigToolStripButton.Name = "loadConfigToolStripButton";
            this.loadConfigToolStripButton.Size = new System.Drawing.Size(85, 22);
            this.loadConfigToolStripButton.Text = "Load Config...";
            this.loadConfigToolStripButton.Click += new System.EventHandler(this.loadConfigToolStripButton_Click);
            // 
            // UtilityImageSequence
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(510, 262);
            this.Controls.Add(this.tableLayoutPanel3);
            this.Controls.Add(this.toolStrip1);
            this.MinimumSize = new System.Drawing.Size(526, 300);
            this.Name = "UtilityImageSequence";
            this.ShowIcon = false;
            this.Text = "Image Sequence Capture";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UtilityImageSequence_FormClosing);
            this.Load += new System.EventHandler(this.UtilityImageSequence_Load);
            this.m_gbOptions.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.m_gbPosition.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.m_gbVariables.ResumeLayout(false);
            this.m_gbVariables.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private IContainer components;
        private AnalysisStudio.Controls.ClickToolStrip toolStrip1;
        public ToolStripButton acquireToolStripButton;
        private ToolStripButton abortToolStripButton;
        private ToolStripButton resumeToolStripButton;
        private Lorvovia.Controls.ControlTAGroupBox m_gbOptions;
        private Button m_btnForceResetSettings;
        public CheckBox m_chkUseForceReset;
        private CheckBox m_chkWithdrawOnCompletion;
        private Lorvovia.Controls.ControlTAGroupBox m_gbPosition;
        private Label label24;
        private ProgressBar m_progressBar;
        private Label m_labelCurImage;
        private Label label23;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton saveConfigToolStripButton;
        private ToolStripButton loadConfigToolStripButton;
        private Lorvovia.Controls.ControlTAGroupBox m_gbVariables;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private Button m_buttonMoveItemDown;
        private Button m_buttonMoveItemUp;
        private Button m_buttonDeleteItem;
        private Button m_buttonAddItem;
        private TableLayoutPanel tableLayoutPanel3;
        private TableLayoutPanel tableLayoutPanel4;
        /// <summary>
        /// Holds the ParamVariableControl rows; ParameterList, Storage and UpdateChildrenCalManager
        /// cast each child to that type.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel m_layoutVariables;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private Label m_labelTotalImages;
        /// <summary>
        /// Rebuilt by UpdateStatus with one Label per message.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel m_layoutStatus;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.CheckBox m_chkCreateWaterfallImage;
        #endregion
        #endregion
    }
}
