/*
 * Drives a calibration window that maps heating voltage to temperature: it plots a document's
 * visible 1D curves, lets the user place calibration points as draggable graph cursors and
 * editable list rows, and hands those points to a shared ManagerCalibration that computes and
 * reports the fit. Each point is one CalibrationPoint object, stored as the Tag of its list row
 * and of its cursor, which is how the two views are matched to each other and to the manager.
 * Every entry path (NewCalibration, LoadCalibration) first calls Backup on the manager, so Cancel
 * can Restore the prior state. Fit-type radio buttons funnel into UpdateCalibrationType, which
 * pads the point count to the manager's minimum and refits over m_xMin..m_xMax. Manager events
 * flow back here to refresh rows and redraw the fit curve.
 */
#region Using directives
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorvovia.PlugIns;
using Lorvovia.Metric;
using AnalysisStudio.Document.Calibration;
using Lorvovia.Controls;
using System.Xml;
using System.IO;

using System.Linq;
using AnalysisStudio.Sweep;

#endregion Using directives

namespace AnalysisStudio.NanoTA
{
    public partial class UtilityTACalibrate : Form
    {
        #region Member Variables
        /// <summary>
        /// Shared calibration state owned by the caller; this form reads and changes it and listens
        /// to its point and fit events.
        /// </summary>
        private ManagerCalibration m_calManager;
		/// <summary>
		/// Row and cell being edited in place; set by the double-click handler and read by the two
		/// ValueUpdated handlers.
		/// </summary>
		private ListViewItem m_lvItemSelected;
		private ListViewItem.ListViewSubItem m_lvSubItemSelected;
        /// <summary>
        /// Last mouse-up position in list-view coordinates, kept because the DoubleClick event
        /// carries no coordinates.
        /// </summary>
        private Point m_lvClickPoint = new Point(0, 0);
        /// <summary>
        /// Voltage range of the plotted curves, passed to every UpdateFit call; NewCalibration
        /// recomputes it from the data.
        /// </summary>
        private double m_xMin;
		private double m_xMax = 10;
        /// <summary>
        /// Persistent invisible two-point plot that every calibration cursor is attached to;
        /// ClearGraphData keeps it.
        /// </summary>
        private NationalInstruments.UI.WaveformPlot m_cursorPlot = new NationalInstruments.UI.WaveformPlot();
        /// <summary>
        /// Persistent plot of the manager's FitData, sharing the cursor plot's start and width.
        /// </summary>
        private NationalInstruments.UI.WaveformPlot m_fitPlot = new NationalInstruments.UI.WaveformPlot();
        private bool m_acceptOnClose = false;
        /// <summary>
        /// Set only after SaveCalibration finishes writing, so it stays unchanged when a save
        /// throws.
        /// </summary>
        private string m_savedFileName;
		#endregion Member Variables

		#region Constructor
		//-----------------------------------------------------------------------------------------
		// Function       : UtilityTACalibrate
		// Description    : 
		//-----------------------------------------------------------------------------------------
		public UtilityTACalibrate(ManagerCalibration calManager)
        {
			//GUI setup
            InitializeComponent();
			// Must be set before the handlers below are attached, since they subscribe to this
			// manager.
			m_calManager = calManager;

            // Both fixed plots are added once here; the per-document curves are added after them
            // and removed by ClearGraphData.
            m_graph.Plots.Add(m_cursorPlot);
            m_graph.Plots.Add(m_fitPlot);

            m_graph.XAxes[0].Caption = "Heating Voltage (V)";
            m_graph.YAxes[0].Caption = "Temperature (C)";

            // These editors have no designer entry; they are parented to the list view on
            // double-click and limited to 0–10 V and 0–1000 °C.
            m_tbVoltage.RangeMin = 0;
            m_tbVoltage.RangeMax = 10;
            m_tbVoltage.Metric = Lorvovia.Metric.Metric.MKS_VOLT;
            m_tbVoltage.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(m_tbVoltage_ValueUpdated);

            m_tbTemperature.RangeMin = 0;
            m_tbTemperature.RangeMax = 1000;
            m_tbTemperature.Metric = Lorvovia.Metric.Metric.MKS_CTEMP;
            m_tbTemperature.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(m_tbTemperature_ValueUpdated);

            // Rows are ordered by the CalibrationPointComparer whenever the list view sorts.
            this.m_lvDataPoints.ListViewItemSorter = new CalibrationPointComparer();

			//hook up the manager's events
			m_calManager.AddPointEvent += new AddPointHandler(m_calManager_AddPointEvent);
			// The update handler ignores events whose sender is this form, so edits made here are
			// not applied twice.
			m_calManager.UpdatePointEvent += new UpdatePointHandler(m_calManager_UpdatePointEvent);
			m_calManager.RemovePointEvent += new RemovePointHandler(m_calManager_RemovePointEvent);
            m_calManager.UpdateFitEvent += new UpdateFitHandler(m_calManager_UpdateFitEvent);

            //hook up the GUI events
            this.m_lvDataPoints.DoubleClick += new EventHandler(m_lvDataPoints_DoubleClick);
            this.m_lvDataPoints.MouseUp += new MouseEventHandler(m_lvDataPoints_MouseUp);
		}
		#endregion Constructor

        #region Public Methods
        /// <summary>
        /// Name of the last file written by SaveCalibration, or null if nothing was saved from this
        /// instance.
        /// </summary>
        public string FileName
        {
            get { return this.m_savedFileName; }
        }

        /// <summary>
        /// Dispatches on the runtime document type; any type other than the two supported ones
        /// throws.
        /// </summary>
        public void NewCalibration(DocAXD doc)
        {
            if (doc is DocNanoTA)
            {
                NewCalibration(doc as DocNanoTA);
            }
            else if (doc is AnalysisStudio.Sweep.DocSweep)
            {
                NewCalibration(doc as DocSweep);
            }
            else
            {
                throw new Exception("Document type does not support thermal calibration.");
            }

        }
        /// <summary>
        /// Starts a fresh calibration from the visible curves of a document: backs up the manager,
        /// clears its points and the graph, plots the curves, sets the x range, and seeds three
        /// default points.
        /// </summary>
        public void NewCalibration(DocNanoTA doc)
        {
            m_calManager.Backup();
            m_calManager.ClearCalibrationPoints();
            ClearGraphData();

            PlugInDataCollection dataCollection = doc.GetAllVisibleCurves();
            // Seeded inverted (min 10, max 0) so the first curve sets both bounds; with no 1D
            // curves the range stays 10..0.
            m_xMin = 10;
            m_xMax = 0;

            foreach (PlugInData plugInData in dataCollection)
            {
                if (plugInData is PlugInData1D)
                {
                    PlugInData1D plugIn = (PlugInData1D)plugInData;

                    NationalInstruments.UI.WaveformPlot newPlot = new NationalInstruments.UI.WaveformPlot();
                    newPlot.LineColor = plugIn.DrawColor;
                    // Resolution is samples per volt, so one sample step is 1/Resolution volts.
                    newPlot.DefaultIncrement = 1.0 / plugIn.Resolution;
					newPlot.DefaultStart = plugIn.Start;
                    newPlot.Tag = plugIn.DataType;

                    // Each data type gets its own hidden Y axis, so curves of different kinds
                    // share the graph without sharing a scale.
                    newPlot.YAxis = ObtainYAxis(plugIn.DataType);

                    double x1 = plugIn.Start;
                    // Curve end in volts; for example Start 0, Length 500, Resolution 100 gives x2
                    // = 5.
                    double x2 = plugIn.Start + plugIn.Length / plugIn.Resolution;

                    m_xMin = Math.Min(m_xMin, Math.Min(x1, x2));
                    m_xMax = Math.Max(m_xMax, Math.Max(x1, x2));

                    m_graph.Plots.Add(newPlot);
                    newPlot.PlotY(plugIn.Data);
                }
            }

            //hack to fake out cursors] (nothing will be data full, we're just using the coordinates)
            m_cursorPlot.DefaultStart = Math.Max(0, m_xMin);
            // Two zero samples at DefaultStart and DefaultStart+Increment make the cursor plot
            // span the range; for xMin 0, xMax 5 it covers 0 to 5, and the xMin+0.01 floor keeps a
            // nonzero width when xMax is not above xMin.
            m_cursorPlot.DefaultIncrement = Math.Max(Math.Min(10, m_xMax), m_xMin + 0.01);
            m_cursorPlot.LineColor = Color.Transparent;
            m_cursorPlot.PlotY(new double[2] { 0, 0 });

            m_fitPlot.DefaultStart = m_cursorPlot.DefaultStart;
            // Spreads all FitData samples over the same width; with 101 samples and width 5 the
            // step is 0.05 V.
            m_fitPlot.DefaultIncrement = m_cursorPlot.DefaultIncrement / (m_calManager.FitData.Length - 1);
            m_fitPlot.PlotY(m_calManager.FitData);

			foreach (ListViewItem item in m_lvDataPoints.Items)
			{
				item.Remove();
			}

            int index = 1;
            // index++ advances inside each call, placing points at one, two and three quarters of
            // the range; for 0..8 V they land at 2, 4 and 6 V with temperatures 55, 116 and 235.
            AddNewCalibrationPoint((m_xMin + (((m_xMax - m_xMin) * index++) / 4)), 55);
            AddNewCalibrationPoint((m_xMin + (((m_xMax - m_xMin) * index++) / 4)), 116);
            AddNewCalibrationPoint((m_xMin + (((m_xMax - m_xMin) * index++) / 4)), 235);

            // Checking the button raises CheckedChanged only if it was not already checked, so the
            // explicit call after it makes sure the type and fit are always refreshed.
            m_rbFitTypeQuadratic.Checked = true;
            UpdateCalibrationType();
        }


        /// <summary>
        /// Same sequence as the DocNanoTA overload, applied to a sweep document's visible curves.
        /// </summary>
        public void NewCalibration(AnalysisStudio.Sweep.DocSweep doc)
        {
            m_calManager.Backup();
            m_calManager.ClearCalibrationPoints();
            ClearGraphData();

            PlugInDataCollection dataCollection = doc.GetAllVisibleCurves();
            m_xMin = 10;
            m_xMax = 0;

            foreach (PlugInData plugInData in dataCollection)
            {
                if (plugInData is PlugInData1D)
                {
                    PlugInData1D plugIn = (PlugInData1D)plugInData;

                    NationalInstruments.UI.WaveformPlot newPlot = new NationalInstruments.UI.WaveformPlot();
                    newPlot.LineColor = plugIn.DrawColor;
                    newPlot.DefaultIncrement = 1.0 / plugIn.Resolution;
                    newPlot.DefaultStart = plugIn.Start;
                    newPlot.Tag = plugIn.DataType;

                    newPlot.YAxis = ObtainYAxis(plugIn.DataType);

                    double x1 = plugIn.Start;
                    double x2 = plugIn.Start + plugIn.Length / plugIn.Resolution;

                    m_xMin = Math.Min(m_xMin, Math.Min(x1, x2));
                    m_xMax = Math.Max(m_xMax, Math.Max(x1, x2));

                    m_graph.Plots.Add(newPlot);
                    newPlot.PlotY(plugIn.Data);
                }
            }

            //hack to fake out cursors] (nothing will be data full, we're just using the coordinates)
            m_cursorPlot.DefaultStart = Math.Max(0, m_xMin);
            m_cursorPlot.DefaultIncrement = Math.Max(Math.Min(10, m_xMax), m_xMin + 0.01);
            m_cursorPlot.LineColor = Color.Transparent;
            m_cursorPlot.PlotY(new double[2] { 0, 0 });

            m_fitPlot.DefaultStart = m_cursorPlot.DefaultStart;
            m_fitPlot.DefaultIncrement = m_cursorPlot.DefaultIncrement / (m_calManager.FitData.Length - 1);
            m_fitPlot.PlotY(m_calManager.FitData);

            foreach (ListViewItem item in m_lvDataPoints.Items)
            {
                item.Remove();
            }

            int index = 1;
            AddNewCalibrationPoint((m_xMin + (((m_xMax - m_xMin) * index++) / 4)), 55);
            AddNewCalibrationPoint((m_xMin + (((m_xMax - m_xMin) * index++) / 4)), 116);
            AddNewCalibrationPoint((m_xMin + (((m_xMax - m_xMin) * index++) / 4)), 235);

            m_rbFitTypeQuadratic.Checked = true;
            UpdateCalibrationType();
        }




        /// <summary>
        /// Replaces the manager's points with those from an XML calibration file, selects the
        /// stored fit type, and marks the result as loaded and accepted with the fit and points
        /// hidden.
        /// </summary>
        public void LoadCalibration(string filename)
        {
            m_calManager.Backup();
            m_calManager.ClearCalibrationPoints();
           

            foreach (ListViewItem item in m_lvDataPoints.Items)
            {
                item.Remove();
            }

            XmlTextReader reader = new XmlTextReader(filename);
            // With no resolver, external entities and DTDs referenced by the file are not fetched.
            reader.XmlResolver = null;
            XmlDocument document = new XmlDocument();
            while (reader.Read())
            {
                // ReadNode consumes the whole element, so each loop pass moves to the next
                // top-level node.
                XmlNode node = document.ReadNode(reader);
                if (node.Name == "calibration")
                {
                    calibration cal = calibration.Deserialize(node.OuterXml);

                    // DataX and DataY are read in parallel by index; DataY must have at least as
                    // many entries as DataX.
                    for (int index = 0; index < cal.DataPoints.DataX.Length;index++ )
                    {
                        AddNewCalibrationPoint(cal.DataPoints.DataX[index], cal.DataPoints.DataY[index]);
                    }

                    // Only these three function names select a button; a file saved with "none"
                    // matches no branch and leaves the buttons as they were.
                    if (cal.Coefficients.Function == "linear")
                    {
                        m_rbFitTypeLinear.Checked = true;
                    }
                    else if (cal.Coefficients.Function == "quadratic")
                    {
                        m_rbFitTypeQuadratic.Checked = true;
                    }
                    else if (cal.Coefficients.Function == "exponential")
                    {
                        m_rbFitTypeExponential.Checked = true;
                    }   
                }
            }
            reader.Close();
            // Applies the selected type and pads to the minimum point count before the manager is
            // told the load finished.
            UpdateCalibrationType();

            m_calManager.DoCalibrationLoaded(filename);
            m_calManager.DoCalibrationAccepted();

            m_calManager.FileName = filename;
            m_calManager.HideFit();
            m_calManager.HideCalibrationPoints();
        }

        /// <summary>
        /// Writes the manager's fit type and points to an XML file; the function names written here
        /// are the strings LoadCalibration compares against.
        /// </summary>
        public void SaveCalibration(string filename)
        {
            calibration cal = new calibration();
            cal.Coefficients = new coefficients();
            switch (m_calManager.Type)
            {
                case CalibrationType.LINEAR:
                    cal.Coefficients.Function = "linear";
                    break;
                case CalibrationType.QUADRATIC:
                    cal.Coefficients.Function = "quadratic";
                    break;
                case CalibrationType.EXPONENTIAL:
                    cal.Coefficients.Function = "exponential";
                    break;
                case CalibrationType.NONE:
                    cal.Coefficients.Function = "none";
                    break;
            }
            cal.DataPoints = new AnalysisStudio.Document.Calibration.datapoints();
            // Arrays are sized to the current point count, then filled in the manager's point
            // order.
            cal.DataPoints.AllocData(m_calManager.NumberofCalibrationPoints);
            for (int i = 0; i < m_calManager.NumberofCalibrationPoints; i++)
            {
                CalibrationPoint pt = m_calManager.GetCalibrationPoint(i);
                cal.DataPoints.DataX[i] = pt.X.Value;
                cal.DataPoints.DataY[i] = pt.Y.Value;
            }

            XmlDocument doc = new XmlDocument();
            doc.AppendChild(cal.Serialize(doc));
            doc.Save(filename);

            m_savedFileName = filename;
        }

        /// <summary>
        /// Clears all calibration state in the manager and hides the window without a backup, so it
        /// cannot be undone with Cancel.
        /// </summary>
        public void ClearCalibration()
        {
            m_calManager.Clear();
            Hide();
        }
        #endregion Public Methods

        #region Private Methods
		#region Calibration Section
		/// <summary>
		/// Maps the checked radio button to the manager's type, tops up points to the type's
		/// minimum, sets whether Remove is allowed, and refits over the current range.
		/// </summary>
		private void UpdateCalibrationType()
		{
            if (m_rbFitTypeLinear.Checked)
            {
                m_calManager.Type = CalibrationType.LINEAR;
            }
            else if (m_rbFitTypeQuadratic.Checked)
            {
                m_calManager.Type = CalibrationType.QUADRATIC;
            }
            else if (m_rbFitTypeExponential.Checked)
            {
                m_calManager.Type = CalibrationType.EXPONENTIAL;
            }
            else
            {
                m_calManager.Type = CalibrationType.NONE;
            }

            // Padding points are created at (0 V, 0 °C); each one also adds a list row and cursor.
            while (m_calManager.NumberofCalibrationPoints < m_calManager.MinimumCalibrationPoints)
            {
                AddNewCalibrationPoint();
            }

            // Remove is allowed only while the count is above the minimum, so one more removal
            // cannot drop below it.
            m_btnRemove.Enabled = (m_calManager.NumberofCalibrationPoints > m_calManager.MinimumCalibrationPoints);

            m_calManager.UpdateFit(m_xMin, m_xMax);

            // The fit is shown only when requested and a real fit type is chosen; nothing here
            // hides it otherwise.
            if (m_cbFitPlotShow.Checked && m_calManager.Type != CalibrationType.NONE)
            {
                m_calManager.ShowFit();
            }
		}

		/// <summary>
		/// Creates one calibration point and registers it in all three places: a list row, a graph
		/// cursor and the manager, all sharing the same CalibrationPoint object.
		/// </summary>
		private CalibrationPoint AddNewCalibrationPoint(double x, double y)
		{
			// Values pass through their string forms so the point is built in volts and Celsius by
			// the metric types.
			CalibrationPoint cp = new CalibrationPoint(Lorvovia.Metric.Metric.MKS_VOLT, x.ToString(), Lorvovia.Metric.Metric.MKS_CTEMP, y.ToString());
			
			//add to list view for display
			ListViewItem item = new ListViewItem(new string[] {cp.X.String, cp.Y.String });
			// The Tag is the link used by the remove, update and sort code to find this row's
			// point and cursor.
			item.Tag = cp;
			m_lvDataPoints.Items.Add(item);

            //add a cursor
            try
            {
                NationalInstruments.UI.XYCursor cursor = new NationalInstruments.UI.XYCursor(m_cursorPlot);
                cursor.Tag = cp;
                cursor.VerticalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.FullLength;
                cursor.HorizontalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.None;
                cursor.SnapMode = NationalInstruments.UI.CursorSnapMode.ToPlot;
                cursor.PointStyle = NationalInstruments.UI.PointStyle.None;
                cursor.XPosition = x;
                cursor.LabelDisplay = NationalInstruments.UI.XYCursorLabelDisplay.ShowXY;
                cursor.AfterMove += new NationalInstruments.UI.AfterMoveXYCursorEventHandler(cursor_AfterMove);
                // Any exception while building the cursor is swallowed, so the point is still
                // added to the manager even when it has no cursor.
                m_graph.Cursors.Add(cursor);
            }
            catch
            { 
            }


			//and now to the manager
			m_calManager.AddCalibrationPoint(cp);
			
			return cp;
		}

		private CalibrationPoint AddNewCalibrationPoint()
		{
			return AddNewCalibrationPoint(0,0);
		}

        /// <summary>
        /// Removes all cursors and every data plot, keeping the two persistent plots; iterating
        /// backward keeps RemoveAt from shifting unvisited indices.
        /// </summary>
        private void ClearGraphData()
        {
            m_graph.Cursors.Clear();
            for (int i = m_graph.Plots.Count - 1; i >= 0; i--)
            {
                if (m_graph.Plots[i] != m_cursorPlot && m_graph.Plots[i] != m_fitPlot)
                {
                    m_graph.Plots.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Returns the Y axis whose caption equals the data type, creating a hidden one on first
        /// use so repeated curves of one type share an axis.
        /// </summary>
        private NationalInstruments.UI.YAxis ObtainYAxis(string dataSignal)
        {
            string label = dataSignal;
            foreach (NationalInstruments.UI.YAxis axis in m_graph.YAxes)
            {
                if (axis.Caption == label)
                {
                    return axis;
                }
            }

            NationalInstruments.UI.YAxis newAxis = new NationalInstruments.UI.YAxis();
            newAxis.Caption = label;
            newAxis.Visible = false;
            m_graph.YAxes.Add(newAxis);

            return newAxis;
        }
		#endregion Calibration Section

        #region GUI Logic
        //-----------------------------------------------------------------------------------------
        // Function       : ToolCalibration_Load
        // Description    : Completes window initialization after the window has been created.
        //-----------------------------------------------------------------------------------------
        private void ToolCalibration_Load(object sender, EventArgs e)
        {
            // Resize is hooked after load so the layout code runs only once the controls exist.
            this.Resize += new EventHandler(ToolCalibration_Resize);

            UpdateCalibrationType();

			m_calManager.ShowCalibrationPoints();

            // Reset on every show; only a successful save sets it to true.
            m_acceptOnClose = false;
        }

        //-----------------------------------------------------------------------------------------
        // Function       : ToolCalibration_FormClosing
        // Description    : 
        //-----------------------------------------------------------------------------------------
		private void ToolCalibration_FormClosing(object sender, FormClosingEventArgs e)
		{
			m_calManager.HideFit();
			m_calManager.HideCalibrationPoints();
        }

        //-----------------------------------------------------------------------------------------
        // Function       : ToolCalibration_Resize
        // Description    : Handles window re-sizing
        //-----------------------------------------------------------------------------------------
        private void ToolCalibration_Resize(object sender, EventArgs e)
        {
            // Pins the parameter panel 5 px from the right edge but never left of 300 px; with a
            // client width of 795 and a panel width of 268 it sits at 522.
            m_grpParams.Left = Math.Max(300, this.ClientRectangle.Width - m_grpParams.Width - 5);
            m_grpParams.Height = Math.Max(385, this.ClientRectangle.Height - m_grpParams.Top - 5);
            // The graph takes the width left of the panel minus a 5 px gap and matches its height.
            m_graph.Width = m_grpParams.Left - m_graph.Left - 5;
            m_graph.Height = m_grpParams.Height;

            m_btnSave.Top = m_grpParams.Height - m_btnSave.Height - 5;
            m_btnCancel.Top = m_grpParams.Height - m_btnCancel.Height - 5;

        }

		private void m_btnAdd_Click(object sender, EventArgs e)
		{
			AddNewCalibrationPoint();

			m_btnRemove.Enabled = (m_calManager.NumberofCalibrationPoints > m_calManager.MinimumCalibrationPoints);
		}

		private void m_btnRemove_Click(object sender, EventArgs e)
		{
			// Number of points that may go while keeping the minimum; for 4 points and a minimum
			// of 3 only one may be selected.
			int allowed = m_calManager.NumberofCalibrationPoints - m_calManager.MinimumCalibrationPoints;

			if (m_lvDataPoints.SelectedItems.Count > allowed)
			{
				Program.ShowErrorMessage("Selected calibration fit must contain at least " + m_calManager.MinimumCalibrationPoints + ".", "Calibration Error");
                return;
			}
            
			foreach (ListViewItem item in m_lvDataPoints.SelectedItems)
			{
				m_lvDataPoints.Items.Remove(item);
				// Tag comparison is by object reference, matching the cursor created together with
				// this row.
				NationalInstruments.UI.XYCursor cursor = m_graph.Cursors.Cast<NationalInstruments.UI.XYCursor>().FirstOrDefault(c => c.Tag == item.Tag);
				if (cursor != null)
				{
					m_graph.Cursors.Remove(cursor);
				}
				// The manager then raises its remove event; the row is already gone, so that
				// handler finds nothing to remove.
				m_calManager.RemoveCalibrationPoint((CalibrationPoint) item.Tag);
			}

			m_btnRemove.Enabled = (m_calManager.NumberofCalibrationPoints > m_calManager.MinimumCalibrationPoints);
		}

        /// <summary>
        /// CheckedChanged fires on both the button being cleared and the one being set; the Checked
        /// guard limits the update to the newly selected button, once per switch.
        /// </summary>
        private void m_rbFitTypeLinear_CheckedChanged(object sender, EventArgs e)
        {
            if (m_rbFitTypeLinear.Checked)
            {
                UpdateCalibrationType();
            }
        }

        private void m_rbFitTypeQuadratic_CheckedChanged(object sender, EventArgs e)
        {
            if (m_rbFitTypeQuadratic.Checked)
            {
                UpdateCalibrationType();
            }
        }

        private void m_rbFitTypeExponential_CheckedChanged(object sender, EventArgs e)
        {
            if (m_rbFitTypeExponential.Checked)
            {
                UpdateCalibrationType();
            }
        }

        /// <summary>
        /// Showing refits so the curve reflects points changed while it was hidden.
        /// </summary>
        private void m_cbFitPlotShow_CheckedChanged(object sender, EventArgs e)
        {
            if (m_cbFitPlotShow.Checked)
            {
                m_calManager.ShowFit();
                m_calManager.UpdateFit(m_xMin, m_xMax);
            }
            else
            {
                m_calManager.HideFit();
            }

            m_fitPlot.Visible = m_cbFitPlotShow.Checked;
        }

        /// <summary>
        /// On OK the file is written, then the Cancel handler restores the manager from its backup
        /// and hides the fit and points; a save error is reported but the window still closes.
        /// </summary>
        private void m_btnSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "(*.cal)|*.cal|(*.xml)|*.xml";
            dlg.Title = "Save Calibration File";

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    SaveCalibration(dlg.FileName);
                    this.m_acceptOnClose = true;
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex.Message, "Calibration save error");
                }
                // Runs even after a failed save, so every OK path ends with the backup restored.
                m_btnCancel_Click(sender, e);
                DialogResult = DialogResult.OK;
            }
            else
            {
                m_btnCancel_Click(sender, e);
            }
			m_calManager.HideFit();
			Hide();
        }

        /// <summary>
        /// Returns the manager to its backed-up state and tells listeners which state that is:
        /// cleared when the restored type is NONE, otherwise reloaded from the manager's file name.
        /// </summary>
        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            m_calManager.Restore();
			if (m_calManager.Type == CalibrationType.NONE)
			{
				m_calManager.DoCalibrationCleared();
			}
			else
			{
				m_calManager.DoCalibrationLoaded(m_calManager.FileName);
			}
            m_calManager.HideFit();
            m_calManager.HideCalibrationPoints();
            Hide();
        }
        #endregion GUI Logic

		#region Manager Event Handlers

		private void m_calManager_AddPointEvent(CalibrationPoint cp)
		{
		}

		/// <summary>
		/// Refreshes the row of a point changed elsewhere, such as by dragging its cursor; changes
		/// made by this form's editors carry this form as sender and are skipped.
		/// </summary>
		private void m_calManager_UpdatePointEvent(object sender, CalibrationPoint cp)
		{
			//are we the source of the event?
			if (sender != this)
			{
				//update our data
				foreach (ListViewItem item in m_lvDataPoints.Items)
				{
					if (((CalibrationPoint)item.Tag) == cp)
					{
						string value = cp.X.String;
						// Text is written only when it differs, avoiding needless list redraws.
						if (item.SubItems[0].Text != value)
						{
							item.SubItems[0].Text = value;
						}

						value = cp.Y.String;
						if (item.SubItems[1].Text != value)
						{
							item.SubItems[1].Text = value;
						}
                        // A moved point may change the voltage order, so rows are re-sorted and
                        // the fit redone before returning at the first match.
                        m_lvDataPoints_CustomSort();
                        m_calManager.UpdateFit(m_xMin, m_xMax);
						return;
					}
				}
			}
		}

		private void m_calManager_RemovePointEvent(CalibrationPoint cp)
		{
			foreach (ListViewItem item in m_lvDataPoints.Items)
			{
				if (((CalibrationPoint)item.Tag) == cp)
				{
					item.Remove();
					return;
				}
			}
		}

        /// <summary>
        /// Redraws the fit curve with the start and step set when the calibration was created.
        /// </summary>
        private void m_calManager_UpdateFitEvent()
		{
            m_fitPlot.PlotY(m_calManager.FitData);
		}
		#endregion Manager Event Handlers

		#region GUI Event Handlers

        private void m_lvDataPoints_MouseUp(object sender, MouseEventArgs e)
        {
            m_lvClickPoint.X = e.X;
            m_lvClickPoint.Y = e.Y;
        }

		private void m_lvDataPoints_DoubleClick(object sender, EventArgs e)
		{
            m_tbVoltage.Visible = m_tbTemperature.Visible = false;
            m_lvSubItemSelected = null;
            m_lvItemSelected = null;

            // GetItemAt uses the mouse-up position because DoubleClick carries no coordinates.
            m_lvItemSelected = m_lvDataPoints.GetItemAt(m_lvClickPoint.X, m_lvClickPoint.Y);
            if (null != m_lvItemSelected)
			{
                Rectangle r = m_lvItemSelected.Bounds;

                //determine which cell we've selected.
                int col = (m_lvClickPoint.X < (m_lvDataPoints.Left + m_lvDataPoints.Columns[0].Width)) ? 0 : 1;

                // The row bounds are cut to the chosen column and shifted right by the first
                // column for the temperature cell.
                r.Width = m_lvDataPoints.Columns[col].Width;
                if (col > 0)
                {
                    r.X += m_lvDataPoints.Columns[0].Width;
                }

                Control tb = (m_lvClickPoint.X < (m_lvDataPoints.Left + m_lvDataPoints.Columns[0].Width)) ? (Control)m_tbVoltage : (Control)m_tbTemperature; 

				m_lvSubItemSelected = m_lvItemSelected.SubItems[col];
				
				// Parenting the editor to the list view puts its Bounds in list-view coordinates,
				// over the cell.
				tb.Parent = m_lvDataPoints;
				tb.Bounds = r;
				tb.Text = m_lvSubItemSelected.Text;
				tb.Visible = true;
				tb.BringToFront();
				tb.Focus();
			}
		}

		/// <summary>
		/// Commits an edited voltage to the row and its point, notifies the manager with this form
		/// as sender, re-sorts, and moves the cursors to match the new row order.
		/// </summary>
		private void m_tbVoltage_ValueUpdated()
		{
			if (m_lvSubItemSelected != null)
			{
				m_lvSubItemSelected.Text = this.m_tbVoltage.Text;
				this.m_tbVoltage.Visible = false;
				if (m_lvItemSelected != null)
				{
					CalibrationPoint cp = m_lvItemSelected.Tag as CalibrationPoint;
					if (cp != null)
					{
						cp.X.String = this.m_tbVoltage.Text;
						// Passing this as sender makes the manager's update event skip this form's
						// own handler.
						m_calManager.UpdateCalibrationPoint(this, cp);
					}
				}

                m_lvDataPoints_CustomSort();
                UpdateCursors();
			}
		}

		/// <summary>
		/// Commits an edited temperature to the row and point, then re-sorts and refits directly,
		/// without raising a manager update event.
		/// </summary>
		private void m_tbTemperature_ValueUpdated()
		{
			if (m_lvSubItemSelected != null)
			{
				m_lvSubItemSelected.Text = this.m_tbTemperature.Text;
				this.m_tbTemperature.Visible = false;
				if (m_lvItemSelected != null)
				{
					CalibrationPoint cp = m_lvItemSelected.Tag as CalibrationPoint;
					if (cp != null)
					{
						cp.Y.String = this.m_tbTemperature.Text;
					}
				}
                m_lvDataPoints_CustomSort();
                m_calManager.UpdateFit(m_xMin, m_xMax);
			}
		}

        /// <summary>
        /// Reorders rows by ascending voltage and then reassigns the sorted temperatures in that
        /// order, so temperature always rises with voltage; points at 2 V/116 °C and 4 V/55 °C
        /// become 2 V/55 °C and 4 V/116 °C.
        /// </summary>
        private void m_lvDataPoints_CustomSort()
        {
            List<ListViewItem> list = new List<ListViewItem>();
            if (m_lvDataPoints.Items.Count > 0)
            {
                List<double> voltages = new List<double>();
                List<double> temperatures = new List<double>();

                foreach (ListViewItem item in m_lvDataPoints.Items)
                {
                    CalibrationPoint pt = item.Tag as CalibrationPoint;
                    if (null == pt)
                    {
                        // Any row without a CalibrationPoint stops the sort with the list
                        // unchanged.
                        return;
                    }

                    voltages.Add(pt.X.Value);
                    temperatures.Add(pt.Y.Value);
                }
                voltages.Sort();
                temperatures.Sort();

                foreach (double v in voltages)
                {
                    foreach (ListViewItem item in m_lvDataPoints.Items)
                    {
                        CalibrationPoint pt = (item.Tag as CalibrationPoint);
                        // The Contains check stops a row from being taken twice when voltages
                        // repeat; each duplicate gets the next temperature in turn.
                        if (pt.X.Value == v && temperatures.Count > 0 && !list.Contains(item))
                        {
                            pt.Y.Value = temperatures[0];
                            temperatures.RemoveAt(0);
                            if (item.SubItems.Count > 1)
                            {
                                // Only the temperature text is refreshed, since reassignment
                                // changes only Y values.
                                item.SubItems[1].Text = pt.Y.String;
                            }
                            list.Add(item);
                        }
                    }
                }
                m_lvDataPoints.Items.Clear();
                foreach (ListViewItem item in list)
                {
                    m_lvDataPoints.Items.Add(item);
                }
            }

        }

        /// <summary>
        /// Pairs the i-th row with the i-th cursor, retagging and moving each cursor to its row's
        /// point; the graph must hold at least as many cursors as the list has rows.
        /// </summary>
        private void UpdateCursors()
        {
            int index = 0;
            foreach (ListViewItem item in m_lvDataPoints.Items)
            {
                CalibrationPoint pt = item.Tag as CalibrationPoint;
                NationalInstruments.UI.XYCursor cursor = m_graph.Cursors[index++];
                if (cursor != null)
                {
                    cursor.Tag = pt;
                    cursor.XPosition = pt.X.Value;
                    cursor.YPosition = pt.Y.Value;
                }
            }
        }
        /// <summary>
        /// Sends the dragged cursor's new X to the manager with the cursor as sender, so the update
        /// event reaches this form's handler and the row is refreshed there.
        /// </summary>
        void cursor_AfterMove(object sender, NationalInstruments.UI.AfterMoveXYCursorEventArgs e)
        {
            m_calManager.UpdateCalibrationPoint(sender, (CalibrationPoint)e.Cursor.Tag, e.Cursor.XPosition);
        }
		#endregion GUI Event Handlers
		#endregion Private Methods
    }
}
