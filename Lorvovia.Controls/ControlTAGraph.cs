/*
 * Wraps a WaveformGraph in a user control that adds trackbars for horizontal and vertical zoom,
 * scrollbars for panning, an auto-scale checkbox, and buttons that export to CSV/TSV or an image.
 * Moving a trackbar or scrollbar calls DoZoomPan, which resets the graph and then zooms to a
 * normalized rectangle computed from the bar positions. The graph's Zoom, Pan and ZoomPanReset
 * events run the other way, through the Update*Zoom and Update*Scroll methods, to write the
 * graph's axis ranges back into the bars. The IsZooming and IsPanning flags are set around each
 * DoZoomPan call, so those echo handlers leave alone the bar the user is moving. Scrollbar
 * positions are axis values multiplied by a power of ten, so that small axis ranges still get
 * usable integer positions.
 */
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Lorvovia.Utilities;

namespace Lorvovia.Controls
{
    public class ControlTAGraph : UserControl
    {
		/// <summary>
		/// Raised by a left click in point editing mode, with the plot under the mouse, or null
		/// when the click misses every plot.
		/// </summary>
		public delegate void PlotSelectEventHandler(object sender, TAGraphPlotSelectEventArgs e);
		/// <summary>
		/// Receives the first X axis minimum and maximum after every Zoom event from the graph.
		/// </summary>
		public delegate void ZoomEventHandler(double min, double max);

        public ControlTAGraph()
        {
			InitializeComponent();

			// Passes the graph's key presses on as this control's own KeyDown, so subscribers to
			// the user control see them.
			m_graph.KeyDown += new KeyEventHandler(m_graph_KeyDown);

			toolTipCSV.SetToolTip(m_btnExportToCSV, "Export To CSV");
			toolTipImage.SetToolTip(m_btnExportToImage, "Export To Image");

			m_graph.SelectionColor = System.Drawing.Color.CornflowerBlue;

			// necessary because we mess with 3rd scrollbar
			m_graph.ZoomAnimation = false;

			// Data and plot-collection changes only set m_doZoomPanAfterUpdate; the bar zoom is
			// reapplied on the next axis range change, when the new data extent is known.
			m_graph.PlotDataChanged += new XYPlotDataChangedEventHandler(m_graph_PlotDataChanged);
			m_graph.PlotsChanged += new CollectionChangeEventHandler(m_graph_PlotsChanged);

			m_graph.XAxisRangeChanged += new XAxisEventHandler(m_graph_XAxisRangeChanged);
			m_graph.YAxisRangeChanged += new YAxisEventHandler(m_graph_YAxisRangeChanged);

			// Drives the hover highlight, which is active only while PlotSelectEvent has
			// subscribers.
			m_graph.PlotAreaMouseMove += new MouseEventHandler(m_graph_PlotAreaMouseMove);

			m_graph.MouseUp += new MouseEventHandler(m_graph_MouseUp);
			m_graph.MouseDown += new MouseEventHandler(m_graph_MouseDown);
			m_graph.MouseMove += new MouseEventHandler(m_graph_MouseMove);

			// setup InitVert scrollbar to be at the top
			m_sBarVertPan.Value = m_sBarVertPan.Maximum;
        }

		private void m_graph_KeyDown(object sender, KeyEventArgs e)
		{
			OnKeyDown(e);
		}

        /// <summary>
        /// True when the next axis range change should reapply the zoom set by the bars. The data
        /// and plot handlers set it whenever either trackbar is above zero, and the range handlers
        /// clear it after one use.
        /// </summary>
        bool m_doZoomPanAfterUpdate = true;
        /// <summary>
        /// Power of ten that maps X axis values to integer scrollbar positions. It stays 1 when the
        /// full X span is 100 or more, or zero. Example: a full range of 0..2.5 gives a multiplier
        /// of 100 and a scrollbar running 0..250.
        /// </summary>
        protected double fHorzDataRangeMultiplier = 1;
        protected double fVertDataRangeMultiplier = 1;
        Color m_mouseOverPlotColor = Color.Black;
        /// <summary>
        /// Normal line width of the hovered plot, saved by MouseOverPlot and put back by
        /// MouseOutPlot.
        /// </summary>
        float m_mouseOverPlotLineWidth = 1;
        /// <summary>
        /// Y range captured while auto scale is on. With auto scale off, DoZoomPan puts every Y
        /// axis back to this range before zooming, so the vertical zoom is taken relative to it.
        /// </summary>
        Range m_lastVertRange = new Range(0, 1);

        public GraphDefaultInteractionMode InteractionModeDefault
		{
			get
			{
				return m_graph.InteractionModeDefault;
			}
			set
			{
				m_graph.InteractionModeDefault = value;
			}
		}

		public int InteractionHistoryCount
		{
			get
			{
				return m_graph.InteractionHistoryCount;
			}
		}

		public WaveformPlotCollection Plots
		{
			get
			{
				return m_graph.Plots;
			}
		}

		public XAxisCollection XAxes
		{
			get
			{
				return m_graph.XAxes;
			}
		}

		public YAxisCollection YAxes
		{
			get
			{
				return m_graph.YAxes;
			}
		}

		public XYCursorCollection Cursors
		{
			get
			{
				return m_graph.Cursors;
			}
		}

		/// <summary>
		/// Setting this raises CheckedChanged, which switches the mode of every Y axis and shows or
		/// hides the vertical zoom bar.
		/// </summary>
		public bool AutoScale
		{
			get
			{
				return m_chkAutoScale.Checked;
			}
			set
			{
				m_chkAutoScale.Checked = value;
			}
		}

		/// <summary>
		/// Judged by whether a pan scrollbar is shown. The zoom handlers and Update*Scroll show a
		/// scrollbar only while its trackbar is above its minimum.
		/// </summary>
		public bool IsZoomed()
		{
			return (m_sBarHorzPan.Visible || m_sBarVertPan.Visible);
		}

	    public CheckBox CheckBoxAutoScale
		{
			get
			{
				return m_chkAutoScale;
			}
		}

		public Button ButtonExportToCSV
		{
			get
			{
				return m_btnExportToCSV;
			}
		}

		public Button ButtonExportToImage
		{
			get
			{
				return m_btnExportToImage;
			}
		}

		public void UndoZoomPan()
		{
            m_graph.UndoZoomPan();
        }

		/// <summary>
		/// Hides both scrollbars and rewinds all four bars before the graph reset, inside one
		/// Begin/EndUpdate pair, so a single redraw follows.
		/// </summary>
		public void ResetZoomPan()
		{
            m_graph.BeginUpdate();
            
            m_sBarHorzPan.Visible = false;
			m_sBarVertPan.Visible = false;

			m_tBarHorzZoom.Value = m_tBarHorzZoom.Minimum;
			m_tBarVertZoom.Value = m_tBarVertZoom.Minimum;

			m_sBarHorzPan.Value = m_sBarHorzPan.Minimum;
			m_sBarVertPan.Value = m_sBarVertPan.Minimum;

			m_graph.ResetZoomPan();

			m_graph.EndUpdate();
        }

		public void BeginUpdate()
		{
			m_graph.BeginUpdate();
		}

		public void EndUpdate()
		{
			m_graph.EndUpdate();
		}

		/// <summary>
		/// Scales both fonts by textScaling (a factor of 2 turns the 14.25 pt caption into 28.5 pt)
		/// and can hide the axes for a single Draw into args, then restores both. Only axes that
		/// were visible are recorded and shown again, so axes the caller had already hidden stay
		/// hidden.
		/// </summary>
		public void Draw(ComponentDrawArgs args, float textScaling = 1f, bool showAxes = true)
		{
			var origCaptionFont = m_graph.CaptionFont;
			var origFont = m_graph.Font;
			m_graph.BeginUpdate();
			// The scaled fonts are disposed when this using block ends, which comes after the
			// originals are put back, so the graph never holds a disposed font.
			using (var captionFont = new Font(m_graph.CaptionFont.FontFamily, m_graph.CaptionFont.Size * textScaling))
			using (var font = new Font(m_graph.Font.FontFamily, m_graph.Font.Size * textScaling))
			{
				m_graph.CaptionFont = captionFont;
				m_graph.Font = font;
				List<XAxis> hiddenXAxes = null;
				List<YAxis> hiddenYAxes = null;
				if (!showAxes)
				{
					hiddenXAxes = new List<XAxis>();
					hiddenYAxes = new List<YAxis>();
					for (var i = 0; i < m_graph.XAxes.Count; i++)
						if (m_graph.XAxes[i].Visible)
						{
							hiddenXAxes.Add(m_graph.XAxes[i]);
							m_graph.XAxes[i].Visible = false;
						}
					for (var i = 0; i < m_graph.YAxes.Count; i++)
						if (m_graph.YAxes[i].Visible)
						{
							hiddenYAxes.Add(m_graph.YAxes[i]);
							m_graph.YAxes[i].Visible = false;
						}
				}
				m_graph.Draw(args);
				m_graph.CaptionFont = origCaptionFont;
				m_graph.Font = origFont;
				if (!showAxes)
				{
					for (var i = 0; i < hiddenXAxes.Count; i++) hiddenXAxes[i].Visible = true;
					for (var i = 0; i < hiddenYAxes.Count; i++) hiddenYAxes[i].Visible = true;
				}
			}
			m_graph.EndUpdate();
		}

		/// <summary>
		/// Sets the trackbar from the fraction of the scrollbar extent that the visible X range
		/// covers. Example: scrollbar 0..1000 and visible X 200..450 give posSpan 0.25, so the
		/// trackbar goes to 0 + 0.75 × 100 = 75, clamped to the trackbar's range.
		/// </summary>
		private void UpdateHorzZoom()
		{
			if (m_graph.XAxes.Count > 0)
			{
                // Floor on the minimum and ceiling on the maximum round outward to whole
                // positions, so the visible span is never counted short.
                var minPos = (int)Math.Floor(fHorzDataRangeMultiplier * m_graph.XAxes[0].Range.Minimum);
                var maxPos = (int)Math.Ceiling(fHorzDataRangeMultiplier * m_graph.XAxes[0].Range.Maximum);

                var posSpan = (double)(maxPos - minPos) / (m_sBarHorzPan.Maximum - m_sBarHorzPan.Minimum);

                int horzVal = (int)Math.Floor(m_tBarHorzZoom.Minimum + (1d - posSpan) * (m_tBarHorzZoom.Maximum - m_tBarHorzZoom.Minimum));

				if (horzVal < m_tBarHorzZoom.Minimum)
				{
					horzVal = m_tBarHorzZoom.Minimum;
				}
				else if (horzVal > m_tBarHorzZoom.Maximum)
				{
					horzVal = m_tBarHorzZoom.Maximum;
				}

				// have horz zoom trackbar modify the value.
				m_tBarHorzZoom.Value = horzVal;
			}
		}

		/// <summary>
		/// Makes the thumb size (LargeChange) equal to the visible span and the arrow step a
		/// twentieth of it, at least 1. It then places Value at the visible window's start within
		/// the track that can be scrolled. Example: extent 0..1000 with visible 200..450 gives
		/// LargeChange 250 and SmallChange 12. Then temp = 0.2, divided by 0.75 gives about 0.267,
		/// times 750 gives about 200.
		/// </summary>
		private void UpdateHorzScroll()
		{
			if (m_graph.XAxes.Count > 0)
			{
				var inverted = m_graph.XAxes[0].Inverted;
				var minPos = (int)Math.Floor(fHorzDataRangeMultiplier * m_graph.XAxes[0].Range.Minimum);
				var maxPos = (int)Math.Ceiling(fHorzDataRangeMultiplier * m_graph.XAxes[0].Range.Maximum);
				var posValue = Math.Abs(maxPos - minPos);
                if (posValue != m_sBarHorzPan.LargeChange)
                {
					m_sBarHorzPan.LargeChange = posValue;
					m_sBarHorzPan.SmallChange = Math.Max(1, posValue / 20);
                }
                var posSpan = (double)(maxPos - minPos) / (m_sBarHorzPan.Maximum - m_sBarHorzPan.Minimum);

				double temp = 0;
				// On an inverted axis the left end of the scrollbar matches the axis maximum, so
				// the offset is measured down from the maximum end.
				if (inverted)
				{
					temp = (m_sBarHorzPan.Maximum - maxPos) / (double)(m_sBarHorzPan.Maximum - m_sBarHorzPan.Minimum);
				}
				else
				{
					temp = (minPos - m_sBarHorzPan.Minimum) / (double)(m_sBarHorzPan.Maximum - m_sBarHorzPan.Minimum);
				}
				temp = temp / (1 - posSpan);
				int xPanValue = (int)Math.Floor(m_sBarHorzPan.Minimum + (temp * (m_sBarHorzPan.Maximum - m_sBarHorzPan.Minimum - m_sBarHorzPan.LargeChange)));

				if (xPanValue < m_sBarHorzPan.Minimum)
				{
					xPanValue = m_sBarHorzPan.Minimum;
				}
				else if (xPanValue > m_sBarHorzPan.Maximum)
				{
					xPanValue = m_sBarHorzPan.Maximum;
				}

				m_sBarHorzPan.Value = xPanValue;
				// The horizontal scrollbar is shown only while the horizontal trackbar is above
				// its minimum.
				m_sBarHorzPan.Visible = (m_tBarHorzZoom.Value != m_tBarHorzZoom.Minimum);
			}
		}

		/// <summary>
		/// Vertical counterpart of UpdateHorzZoom. It uses the first Y axis,
		/// fVertDataRangeMultiplier and the vertical bars.
		/// </summary>
		private void UpdateVertZoom()
		{
			if (m_graph.YAxes.Count > 0)
			{
				var minPos = (int)Math.Floor(fVertDataRangeMultiplier * m_graph.YAxes[0].Range.Minimum);
				var maxPos = (int)Math.Ceiling(fVertDataRangeMultiplier * m_graph.YAxes[0].Range.Maximum);

                var posSpan = (double)(maxPos - minPos) / (m_sBarVertPan.Maximum - m_sBarVertPan.Minimum);

                int vertVal = (int)Math.Floor(m_tBarVertZoom.Minimum + (1 - posSpan) * (m_tBarVertZoom.Maximum - m_tBarVertZoom.Minimum));

				if (vertVal < m_tBarVertZoom.Minimum)
				{
					vertVal = m_tBarVertZoom.Minimum;
				}
				else if (vertVal > m_tBarVertZoom.Maximum)
				{
					vertVal = m_tBarVertZoom.Maximum;
				}

				// have vert zoom trackbar modify the value.
				m_tBarVertZoom.Value = vertVal;
			}
		}

		/// <summary>
		/// Vertical counterpart of UpdateHorzScroll, with the same thumb sizing, inverted-axis
		/// handling and clamping.
		/// </summary>
		private void UpdateVertScroll()
		{
			if (m_graph.YAxes.Count > 0)
			{
				var inverted = m_graph.YAxes[0].Inverted;
				var minPos = (int)Math.Floor(fVertDataRangeMultiplier * m_graph.YAxes[0].Range.Minimum);
				var maxPos = (int)Math.Ceiling(fVertDataRangeMultiplier * m_graph.YAxes[0].Range.Maximum);
				var posValue = Math.Abs(maxPos - minPos);
                if (posValue != m_sBarVertPan.LargeChange)
                {
					m_sBarVertPan.LargeChange = posValue;
					m_sBarVertPan.SmallChange = Math.Max(1, posValue / 20);
				}
				var posSpan = (double)(maxPos - minPos) / (m_sBarVertPan.Maximum - m_sBarVertPan.Minimum);

				double temp = 0;
				if (inverted)
				{
					temp = (m_sBarVertPan.Maximum - maxPos) / (double)(m_sBarVertPan.Maximum - m_sBarVertPan.Minimum);
				}
				else
				{
					temp = (minPos - m_sBarVertPan.Minimum) / (double)(m_sBarVertPan.Maximum - m_sBarVertPan.Minimum);
				}
				temp = temp / (1 - posSpan);
				int yPanValue = (int)Math.Floor(m_sBarVertPan.Minimum + (temp * (m_sBarVertPan.Maximum - m_sBarVertPan.Minimum - m_sBarVertPan.LargeChange)));

				if (yPanValue < m_sBarVertPan.Minimum)
				{
					yPanValue = m_sBarVertPan.Minimum;
				}
				else if (yPanValue > m_sBarVertPan.Maximum)
				{
					yPanValue = m_sBarVertPan.Maximum;
				}

				m_sBarVertPan.Value = yPanValue;
				m_sBarVertPan.Visible = (m_tBarVertZoom.Value != m_tBarVertZoom.Minimum);
			}
		}

		/// <summary>
		/// Auto scale puts every Y axis in AutoScaleExact mode and hides the vertical zoom
		/// trackbar. The vertical pan bar shows only when auto scale is off and the trackbar is not
		/// at zero. Turning auto scale on also moves the trackbar back to its minimum.
		/// </summary>
		private void m_chkAutoScale_CheckedChanged(object sender, EventArgs e)
		{
			AxisMode mode = m_chkAutoScale.Checked ? AxisMode.AutoScaleExact : AxisMode.Fixed;
			foreach (Axis axis in m_graph.YAxes)
			{
				axis.Mode = mode;
			}

			m_tBarVertZoom.Visible = !m_chkAutoScale.Checked;
			m_sBarVertPan.Visible = !m_chkAutoScale.Checked && (m_tBarVertZoom.Value != 0);

			if (AutoScale)
			{
				m_tBarVertZoom.Value = m_tBarVertZoom.Minimum;
			}
		}

		/// <summary>
		/// A trackbar value of zero means no horizontal zoom. If the vertical trackbar is also at
		/// zero, the graph's own undo restores the unzoomed view and nothing else runs.
		/// </summary>
		private void m_tBarHorzZoom_Scroll(object sender, EventArgs e)
		{
			if (m_tBarHorzZoom.Value == 0)
			{
				m_sBarHorzPan.Visible = false;
				m_sBarHorzPan.Value = m_sBarHorzPan.Minimum;
                if (m_tBarVertZoom.Value == 0)
                {
                    m_graph.UndoZoomPan();
					return;
                }
			}
			else
			{
				m_sBarHorzPan.Visible = true;
				// IsZooming keeps the Zoom event that DoZoomPan raises from writing the trackbars
				// back while the user is still dragging one.
				IsZooming = true;
				DoZoomPan();
				IsZooming = false;
			}
		}

		/// <summary>
		/// Pans with the event's NewValue for this bar and the current Value of the vertical bar.
		/// </summary>
		private void m_sBarHorzPan_Scroll(object sender, ScrollEventArgs e)
		{
			if (m_tBarHorzZoom.Value >= 0)
			{
				// IsPanning keeps m_graph_Zoom and m_graph_Pan from resetting the scrollbar
				// positions in the middle of a drag.
				IsPanning = true;
				DoZoomPan(e.NewValue, m_sBarVertPan.Value);
				IsPanning = false;
			}
		}

		private void m_tBarVertZoom_Scroll(object sender, EventArgs e)
		{
			if (m_tBarVertZoom.Value == 0)
			{
                m_sBarVertPan.Visible = false;
				// Zero vertical zoom puts the pan bar back at its Maximum, the same top position
				// the constructor sets.
				m_sBarVertPan.Value = m_sBarVertPan.Maximum;
                if (m_tBarHorzZoom.Value == 0)
                {
                    m_graph.UndoZoomPan();
					return;
                }
			}
			else
			{
				m_sBarVertPan.Visible = true;
				IsZooming = true;
				DoZoomPan();
				IsZooming = false;
			}
		}

		private void m_sBarVertPan_Scroll(object sender, ScrollEventArgs e)
		{
			if (m_tBarVertZoom.Value >= 0)
			{
				IsPanning = true;
				DoZoomPan(m_sBarHorzPan.Value, e.NewValue);
				IsPanning = false;
			}
		}

		private void m_graph_PlotDataChanged(object sender, XYPlotDataChangedEventArgs e)
		{
			m_doZoomPanAfterUpdate = (m_tBarHorzZoom.Value > 0 || m_tBarVertZoom.Value > 0);
		}

		private void m_graph_PlotsChanged(object sender, CollectionChangeEventArgs e)
		{
			m_doZoomPanAfterUpdate = (m_tBarHorzZoom.Value > 0 || m_tBarVertZoom.Value > 0);
		}

		/// <summary>
		/// Uses up the pending flag once, reapplying the bar zoom after the graph re-ranges for new
		/// data. With both guards set, the Zoom event that follows leaves every bar as it is.
		/// </summary>
		private void m_graph_XAxisRangeChanged(object sender, XAxisEventArgs e)
		{
			if (m_doZoomPanAfterUpdate)
			{
				m_doZoomPanAfterUpdate = false;
				IsZooming = IsPanning = true;
				DoZoomPan();
				IsZooming = IsPanning = false;
			}
		}

		/// <summary>
		/// While auto scale is on, the current Y range becomes the baseline, and the vertical
		/// scrollbar bounds are rescaled with the same power-of-ten rule used for X. Example: a
		/// range of -0.5..0.5 gives a multiplier of 100 and a scrollbar running -50..50.
		/// </summary>
		private void m_graph_YAxisRangeChanged(object sender, YAxisEventArgs e)
		{
			if (AutoScale && (m_graph.YAxes.Count > 0))
			{
				m_lastVertRange = m_graph.YAxes[0].Range;
				if (m_graph.YAxes.Count > 0)
				{
					fVertDataRangeMultiplier = 1;
					var minVal = m_lastVertRange.Minimum;
					var maxVal = m_lastVertRange.Maximum;
					if ((maxVal - minVal < 100) && (maxVal != minVal))
					{
						var _10Fold = 10.0;
						var diff = Math.Abs(maxVal - minVal);
						for (; _10Fold * diff < 100; _10Fold *= 10.0) ;
						fVertDataRangeMultiplier = _10Fold;
					}
					m_sBarVertPan.Minimum = (int)Math.Ceiling(fVertDataRangeMultiplier * m_lastVertRange.Minimum);
					m_sBarVertPan.Maximum = (int)Math.Floor(fVertDataRangeMultiplier * m_lastVertRange.Maximum);
				}
			}
			// A pending vertical reapply runs here only under auto scale. Otherwise it waits for
			// an X range change.
			if (AutoScale && m_doZoomPanAfterUpdate)
			{
				m_doZoomPanAfterUpdate = false;
				IsZooming = IsPanning = true;
				DoZoomPan();
				IsZooming = IsPanning = false;
			}
		}

		/// <summary>
		/// When the zoom came from neither DoZoomPan nor a pan, the user zoomed on the graph
		/// directly, so both trackbars are recomputed. The scrollbars are resynced unless a pan is
		/// in progress, and XZoom always receives the new first X axis range.
		/// </summary>
		private void m_graph_Zoom(object sender, ActionEventArgs e)
		{
			if (!IsZooming && !IsPanning)
			{
				UpdateHorzZoom();
				UpdateVertZoom();
            }

			if (!IsPanning)
			{
				UpdateHorzScroll();
				UpdateVertScroll();
			}

			if (XZoom != null)
			{
				XZoom(m_graph.XAxes[0].Range.Minimum, m_graph.XAxes[0].Range.Maximum);
			}
        }

		/// <summary>
		/// Keeps the scrollbars in step with pans made on the graph, and skips them while a
		/// scrollbar is the source of the pan.
		/// </summary>
		private void m_graph_Pan(object sender, ActionEventArgs e)
		{
			if (!IsPanning)
			{
				UpdateHorzScroll();
				UpdateVertScroll();
			}
		}

		/// <summary>
		/// Recomputes the X multiplier and the horizontal scrollbar bounds from the unzoomed X
		/// range. Example: a full range of 0..50 has a span of 50, and since 10 × 50 is not under
		/// 100 the multiplier is 10, giving a scrollbar of 0..500. DoZoomPan calls ResetZoomPan on
		/// every pan step. The IsPanning check keeps such resets from redefining the bounds while a
		/// pan is in progress.
		/// </summary>
		private void m_graph_ZoomPanReset(object sender, ActionEventArgs e)
        {
			if (IsPanning)
			{
				return;
            }

			if (m_graph.XAxes.Count > 0)
			{
				fHorzDataRangeMultiplier = 1;
				var minVal = m_graph.XAxes[0].Range.Minimum;
				var maxVal = m_graph.XAxes[0].Range.Maximum;
				if ((maxVal - minVal < 100) && (maxVal != minVal))
				{
					var _10Fold = 10.0;
					var diff = Math.Abs(maxVal - minVal);
					for (; _10Fold * diff < 100; _10Fold *= 10.0) ;
					fHorzDataRangeMultiplier = _10Fold;
				}
                m_sBarHorzPan.Minimum = (int)Math.Ceiling(m_graph.XAxes[0].Range.Minimum * fHorzDataRangeMultiplier);
                m_sBarHorzPan.Maximum = (int)Math.Floor(m_graph.XAxes[0].Range.Maximum * fHorzDataRangeMultiplier);

            }
        }

		/// <summary>
		/// Copies each axis range into a dictionary keyed by the axis object itself, so changes
		/// made later to the live ranges do not touch the snapshot. The caller gets it back as an
		/// opaque object meant for RestoreZoomPanState.
		/// </summary>
		public object FetchZoomPanState()
		{
			var state = new Dictionary<Axis, Range>();

			foreach (Axis axis in XAxes)
			{
				state.Add(axis, axis.Range.Clone() as Range);
			}
			foreach (Axis axis in YAxes)
			{
				state.Add(axis, axis.Range.Clone() as Range);
			}

			return state;
		}

		/// <summary>
		/// Null, or anything that is not a snapshot from FetchZoomPanState, leads to a full
		/// ResetZoomPan. Axes that are missing from the snapshot keep their current range.
		/// </summary>
		public void RestoreZoomPanState(object data)
		{
			// The finally block runs EndUpdate even on the early return after ResetZoomPan.
			BeginUpdate();
			try
			{
				var state = data as Dictionary<Axis, Range>;

				if (null == state)
				{
					ResetZoomPan();
					return;
				}

				foreach (Axis axis in XAxes)
				{
					if (state.ContainsKey(axis))
					{
						axis.Range = state[axis];
					}
				}

				foreach (Axis axis in YAxes)
				{
					if (state.ContainsKey(axis))
					{
						axis.Range = state[axis];
					}
				}
			}
			finally
			{
				EndUpdate();
			}
		}

		/// <summary>
		/// Saves the plot's line width and anti-aliasing, then draws it 2 px wide and anti-aliased
		/// until MouseOutPlot puts the saved values back.
		/// </summary>
		private void MouseOverPlot(XYPlot plot)
		{
			if (plot != null)
			{
				m_graph.BeginUpdate();
				m_mouseOverPlot = plot;
				m_mouseOverPlotColor = plot.LineColor;
				m_mouseOverPlotLineWidth = plot.LineWidth;
				m_mouseOverPlotAntiAliased = plot.AntiAliased;
				plot.LineWidth = 2;
				plot.AntiAliased = true;
				m_graph.EndUpdate();
			}
		}

		/// <summary>
		/// Restores the saved width and anti-aliasing, then clears the reference so a second call
		/// does nothing.
		/// </summary>
		private void MouseOutPlot()
		{
			 if(m_mouseOverPlot != null)
            {
					m_graph.BeginUpdate();
					m_mouseOverPlot.LineWidth = m_mouseOverPlotLineWidth;
					m_mouseOverPlot.AntiAliased = m_mouseOverPlotAntiAliased;
					m_mouseOverPlot = null;
					m_graph.EndUpdate();

            }
		}

		/// <summary>
		/// Moving from one plot to another restores the old plot before highlighting the new one.
		/// Moving onto empty plot area only restores.
		/// </summary>
		private void m_graph_PlotAreaMouseMove(object sender, MouseEventArgs e)
        {
            if (!IsPlotSelectable())
                return;

            XYPlot plot = m_graph.GetPlotAt(e.X, e.Y);
            if(plot != m_mouseOverPlot)
            {
				if(plot != null)
                {
					if(m_mouseOverPlot != plot)
                    {
                        MouseOutPlot();
                    }
                    MouseOverPlot(plot);
                }
                else
                {
                        MouseOutPlot();
                }
            }
		}

		/// <summary>
		/// Plot currently drawn with the hover highlight, or null when none is highlighted.
		/// </summary>
		private XYPlot m_mouseOverPlot;
		private bool m_mouseOverPlotAntiAliased;
		private IContainer components = null;
		private WaveformGraph m_graph;
		private WaveformPlot waveformPlot1;
		private XAxis xAxis1;
		private YAxis yAxis1;
		private TrackBar m_tBarHorzZoom;
		private HScrollBar m_sBarHorzPan;
		private CheckBox m_chkAutoScale;
		private VScrollBar m_sBarVertPan;
		private TrackBar m_tBarVertZoom;
		private Button m_btnExportToCSV;
		private Button m_btnExportToImage;
		private ToolTip toolTipCSV;
		private ToolTip toolTipImage;
		private TableLayoutPanel tableLayoutPanel1;
		private FlowLayoutPanel flowLayoutPanel1;

		public event PlotSelectEventHandler PlotSelectEvent;
		public event MouseEventHandler OnContextMenu;
		public event ZoomEventHandler XZoom;
		/// <summary>
		/// When true, DoZoomPan returns at once, so callers can change data or bars without the
		/// zoom being reapplied.
		/// </summary>
		public bool SuspendZoomPan;
        /// <summary>
        /// Guards set around DoZoomPan calls. They tell the graph's Zoom, Pan and ZoomPanReset
        /// handlers which bar values to leave alone.
        /// </summary>
        protected bool IsPanning;
        protected bool IsZooming;

        /// <summary>
        /// Always forwards the event first. Selection and the context menu work only in point
        /// editing mode, and only when ModifierKeys is not exactly Shift or exactly Control. A left
        /// click on empty space also fires PlotSelectEvent, with a null plot.
        /// </summary>
        private void m_graph_MouseUp(object sender, MouseEventArgs e)
		{
			OnMouseUp(e);

			if (m_graph.InteractionModeDefault == GraphDefaultInteractionMode.PointEditing &&
                Control.ModifierKeys != Keys.Shift && Control.ModifierKeys != Keys.Control)
            {
                if (e.Button == MouseButtons.Left)
                {
                    if (!IsPlotSelectable())
                        return;
                    var plot = m_graph.GetPlotAt(e.X, e.Y);

                    if (plot == null || plot is WaveformPlot)
                    {
                        // Dropping the hover reference without restoring it means MouseOutPlot no
                        // longer resets this plot, so it keeps the thick highlighted line.
                        m_mouseOverPlot = null;

                        FirePlotSelectEvent(new TAGraphPlotSelectEventArgs(plot));
                    }
                }
                else if (e.Button == MouseButtons.Right)
                {
                    if (OnContextMenu != null)
                        OnContextMenu(sender, e);
                }
            }
		}

		private void m_graph_MouseDown(object sender, MouseEventArgs e)
		{
			OnMouseDown(e);
		}

		private void m_graph_MouseMove(object sender, MouseEventArgs e)
		{
			OnMouseMove(e);
		}

		protected void FirePlotSelectEvent(TAGraphPlotSelectEventArgs e)
		{
			if (PlotSelectEvent != null)
			{
				PlotSelectEvent(this, e);
			}
		}

        private bool IsPlotSelectable()
        {
            return (PlotSelectEvent != null);
        }

        public void DoZoomPan()
        {
            DoZoomPan(m_sBarHorzPan.Value, m_sBarVertPan.Value);
        }

        /// <summary>
        /// Resets the graph to its full extent, then zooms to a rectangle in 0..1 units. Its width
        /// is 1 minus the trackbar fraction, with a floor of 0.02, and its offset is (1 − width)
        /// times the pan fraction. Example: trackbar 75 of 0..100 gives width 0.25, and scrollbar
        /// 375 of 0..1000 with LargeChange 250 gives pan 0.5, so the rectangle starts at 0.375.
        /// With no plots it only resets.
        /// </summary>
        public void DoZoomPan(int horzPanValue, int vertPanValue)
        {
			if (SuspendZoomPan)
            {
				return;
            }

            if (m_graph.Plots.Count > 0)
            {
                // Fixing the Y axes at m_lastVertRange before the reset makes the vertical
                // fractions apply to the last auto-scaled range.
                if (!AutoScale)
                {
                    foreach (YAxis axis in m_graph.YAxes)
                        axis.Mode = AxisMode.Fixed;

                    foreach (YAxis yAxis in m_graph.YAxes)
                        yAxis.Range = m_lastVertRange;
                }

                m_graph.BeginUpdate();
                m_graph.ZoomAnimation = false;
                // The reset comes before ZoomXY so that the fractions apply to the unzoomed view
                // and are not stacked on the previous zoom.
                m_graph.ResetZoomPan();

                // Perform zoom pan operation according to the values of the
                // zoom and  scroll bars.
                var xRange = m_sBarHorzPan.Maximum - m_sBarHorzPan.Minimum - m_sBarHorzPan.LargeChange;
                var xPan = 0f;
                // When the thumb spans the whole bar (xRange ≤ 0), there is nothing to pan and the
                // offset stays 0.
                if (xRange > 0)
                {
                    xPan = ((float)horzPanValue - m_sBarHorzPan.Minimum) / xRange;
                }


                var xZoomRange = (float)m_tBarHorzZoom.Maximum - m_tBarHorzZoom.Minimum;
                var xZoom = 1.0f;
                if (xZoomRange > 0)
                {
                    xZoom = 1.0f - (float)(m_tBarHorzZoom.Value - m_tBarHorzZoom.Minimum) / xZoomRange;
                }
                // The 0.02 floor caps the zoom at a view one fiftieth of the full extent.
                if (xZoom < .02)
                    xZoom = 0.02f;

                var yRange = m_sBarVertPan.Maximum - m_sBarVertPan.Minimum - m_sBarVertPan.LargeChange;
                var yPan = 0f;
                if (yRange > 0)
                {
                    yPan = ((float)vertPanValue - m_sBarVertPan.Minimum) / yRange;
                }

                var yZoomRange = (float)m_tBarVertZoom.Maximum - m_tBarVertZoom.Minimum;
                var yZoom = 1f;
                if (yZoomRange > 0)
                {
                    yZoom = 1f - (float)(m_tBarVertZoom.Value - m_tBarVertZoom.Minimum) / yZoomRange;
                }
                if (yZoom < .02)
                    yZoom = 0.02f;

                m_graph.PointToVirtual(new Point(0, 0));

                var width = xZoom;
                var height = yZoom;
                var x = (1f - width) * xPan;
                var y = (1f - height) * yPan;
                var rect = new RectangleF(x, y, width, height);
                m_graph.ZoomXY(rect);

                m_graph.EndUpdate();
            }
            else
                m_graph.ResetZoomPan();
		}


		/// <summary>
		/// i.e. save graph content as an image
		/// </summary>
		/// <returns></returns>
		public Bitmap ExportToBitmap()
		{
			// Fills the 24-bit bitmap with white before DrawToBitmap, so areas the graph leaves
			// unpainted come out white. The image takes the graph's current on-screen size.
			int imageWidth = m_graph.Width;
			int imageHeight = m_graph.Height;
			Bitmap finalImage = new Bitmap(imageWidth, imageHeight, PixelFormat.Format24bppRgb);

			SolidBrush brush = new SolidBrush(Color.White);
			System.Drawing.Graphics.FromImage(finalImage).FillRectangle(brush, new Rectangle(0, 0, finalImage.Width, finalImage.Height));

			m_graph.DrawToBitmap(finalImage, new Rectangle(new Point(0, 0), m_graph.Size));

			return finalImage;
		}

		/// <summary>
		/// export to csv or tsv
		/// </summary>
		public void ExportToCSV(TextWriter writer, Char separator)
		{
			// using US culture to have a decimal separator
			var provider = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");

			// Writes one text row per sample index, up to the longest plot, with an X and Y column
			// pair for each visible plot that has data. There is no header row. A plot that runs
			// out of samples still emits its separators, so later columns stay aligned. Example
			// with plots of 3 and 2 points, comma-separated: the third row is "x,y,,".
			int maxLen = 0;
			foreach (WaveformPlot plot in m_graph.Plots)
			{
                // The row count comes from the X data of every plot, hidden ones included.
                maxLen = Math.Max(maxLen, plot.GetXData().Length);
			}
            var plotCount = m_graph.Plots.Count;

			for (int i = 0; i < maxLen; ++i)
			{
				// True until the first column pair of the row is written. It suppresses the
				// separator that would otherwise lead the row.
				bool keepComma = true;

				for (int j = 0; j < plotCount; ++j)
				{
					WaveformPlot plot = m_graph.Plots[j];

					if (!plot.Visible)
						continue;

					if (plot.GetXData().Length == 0 && plot.GetYData().Length == 0)
						continue;

					// if something has printed - add a comma
					if (!keepComma)
						writer.Write(separator);

					keepComma = false;

					// the graph may miss values in the end of some plots
					if (plot != null && plot.GetXData() != null && plot.GetXData().Length > i) writer.Write(plot.GetXData()[i].ToString(provider));

					writer.Write(separator);

					// the graph may miss values i the end of some plots
					if (plot != null && plot.GetYData() != null && plot.GetYData().Length > i) writer.Write(plot.GetYData()[i].ToString(provider));
				}

				// Rows always end with CR LF, whatever NewLine the writer is set to.
				writer.Write("\r\n");
			}
		}

        /// <summary>
        /// Adds one labelled cursor per plot, with the horizontal crosshair turned off, and
        /// switches the graph to point editing. Each cursor is placed at the middle of its plot's X
        /// axis range. If that throws, it falls back to the middle X sample when the plot has more
        /// than one point.
        /// </summary>
        public void InsertCursor()
        {
            foreach (WaveformPlot plot in m_graph.Plots)
            {
                XYCursor cursor = new XYCursor(plot);

                cursor.HorizontalCrosshairMode = CursorCrosshairMode.None;
                cursor.LabelVisible = true;
                cursor.LabelDisplay = XYCursorLabelDisplay.CoordinatesWithSubpointPrecision;

                m_graph.Cursors.Add(cursor);
                try
                {
                    cursor.XPosition = (plot.XAxis.Range.Minimum + plot.XAxis.Range.Maximum) / 2.0;
                }
                catch
                {
                    var xdata = plot.GetXData();
                    if (xdata.Length > 1)
                    {
                        cursor.XPosition = xdata[xdata.Length / 2];
                    }
                }

                m_graph.InteractionModeDefault = GraphDefaultInteractionMode.PointEditing;
            }
        }

		public void ChangeModeToZoom()
        {
			m_graph.InteractionModeDefault = GraphDefaultInteractionMode.ZoomAndPan;
        }

		public void ChangeModeToPointer()
		{
			m_graph.InteractionModeDefault = GraphDefaultInteractionMode.PointEditing;
		}

		#region Event Handlers
		private void m_btnExportToCSV_Click(object sender, EventArgs e)
		{
			try // have to deal with the situation when user does not select a file
			{
				SaveFileDialog dlg = new SaveFileDialog();
				// We need to keep the "csv" extensions as opposed to "txt" because this
				// is causing EXCEL 10 to erase the first double click in the data when it
				// is saved.  Apparently Excel 10 deletes the first row when it is saved.
				// So this ensures that the txt file will be saved correctly.
				dlg.Filter = "Comma Separated Values (*.csv)|*.csv|Tab Separated Values (*.tsv)|*.tsv";

				if (dlg.ShowDialog() == DialogResult.OK)
				{
					// The file is created before the extension is checked. An extension other than
					// csv or tsv therefore leaves an empty file.
					var writer = new StreamWriter(dlg.FileName);
					// extract the extension
					string ext = dlg.FileName.Substring(dlg.FileName.LastIndexOf(".") + 1).ToLower();

					if (ext == "csv")
					{
						ExportToCSV(writer, ',');
					}
					else if (ext == "tsv")
					{
						ExportToCSV(writer, '\t');
					}

					writer.Close();
				}
			}
			catch
			{
                Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage("Unable to write to text file.", "Error");
			}
		}
		#endregion
		/// <summary>
		/// Chooses the image format from the chosen file's extension. An extension outside the five
		/// listed saves nothing, and every exception is silently ignored.
		/// </summary>
		private void m_btnExportToImage_Click(object sender, EventArgs e)
		{
			try
			{
				SaveFileDialog dialog = new SaveFileDialog();
				dialog.Filter = "PNG|*.png|BMP|*.bmp|JPEG|*.jpg|GIF|*.gif|TIFF|*.tif";
				dialog.FilterIndex = 0;
				dialog.RestoreDirectory = true;
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					Bitmap bitmap = ExportToBitmap();

					// extract the extension
					string ext = Path.GetExtension(dialog.FileName).TrimStart('.').ToLowerInvariant();
					if (ext == "jpg" || ext == "jpeg")
					{
						bitmap.Save(dialog.FileName, ImageFormat.Jpeg);
					}
					else if (ext == "bmp")
					{
						bitmap.Save(dialog.FileName, ImageFormat.Bmp);
					}
					else if (ext == "gif")
					{
						bitmap.Save(dialog.FileName, ImageFormat.Gif);
					}
					else if (ext == "tif" || ext == "tiff")
					{
						bitmap.Save(dialog.FileName, ImageFormat.Tiff);
					}
					else if (ext == "png")
					{
						bitmap.Save(dialog.FileName, ImageFormat.Png);
					}
				}
			}
			catch
			{
				//  this is here because if you click "Save" and then click cancel
				//  you get an error.  In the past it has hung my machine in free 
				//  plotter.
			}
		}
		/// <summary>
		/// Disposes the designer container, which owns both tooltips. The base class then disposes
		/// the child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlTAGraph));
			this.m_graph = new NationalInstruments.UI.WindowsForms.WaveformGraph();
			this.waveformPlot1 = new NationalInstruments.UI.WaveformPlot();
			this.xAxis1 = new NationalInstruments.UI.XAxis();
			this.yAxis1 = new NationalInstruments.UI.YAxis();
			this.m_tBarHorzZoom = new System.Windows.Forms.TrackBar();
			this.m_sBarHorzPan = new System.Windows.Forms.HScrollBar();
			this.m_chkAutoScale = new System.Windows.Forms.CheckBox();
			this.m_sBarVertPan = new System.Windows.Forms.VScrollBar();
			this.m_tBarVertZoom = new System.Windows.Forms.TrackBar();
			this.m_btnExportToCSV = new System.Windows.Forms.Button();
			this.m_btnExportToImage = new System.Windows.Forms.Button();
			this.toolTipCSV = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipImage = new System.Windows.Forms.ToolTip(this.components);
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.m_graph)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_tBarHorzZoom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_tBarVertZoom)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_graph
			// 
			this.m_graph.Border = NationalInstruments.UI.Border.None;
			this.m_graph.CaptionFont = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tableLayoutPanel1.SetColumnSpan(this.m_graph, 2);
			this.m_graph.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_graph.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_graph.Location = new System.Drawing.Point(0, 0);
			this.m_graph.Margin = new System.Windows.Forms.Padding(0);
			this.m_graph.Name = "m_graph";
			this.m_graph.PlotAreaBorder = NationalInstruments.UI.Border.None;
			this.m_graph.PlotAreaColor = System.Drawing.Color.White;
			this.m_graph.Plots.AddRange(new NationalInstruments.UI.WaveformPlot[] {
            this.waveformPlot1});
			this.m_graph.Size = new System.Drawing.Size(329, 205);
			this.m_graph.TabIndex = 0;
			this.m_graph.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis1});
			this.m_graph.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis1});
			this.m_graph.Zoom += new NationalInstruments.UI.ActionEventHandler(this.m_graph_Zoom);
			this.m_graph.Pan += new NationalInstruments.UI.ActionEventHandler(this.m_graph_Pan);
			this.m_graph.ZoomPanReset += new NationalInstruments.UI.ActionEventHandler(this.m_graph_ZoomPanReset);
			// 
			// waveformPlot1
			// 
			this.waveformPlot1.XAxis = this.xAxis1;
			this.waveformPlot1.YAxis = this.yAxis1;
			// 
			// xAxis1
			// 
			this.xAxis1.BaseLineVisible = true;
			// 
			// yAxis1
			// 
			this.yAxis1.BaseLineVisible = true;
			// 
			// m_tBarHorzZoom
			// 
			this.m_tBarHorzZoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_tBarHorzZoom.AutoSize = false;
			this.m_tBarHorzZoom.BackColor = System.Drawing.Color.White;
			this.m_tBarHorzZoom.Location = new System.Drawing.Point(229, 223);
			this.m_tBarHorzZoom.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.m_tBarHorzZoom.Maximum = 100;
			this.m_tBarHorzZoom.Name = "m_tBarHorzZoom";
			this.m_tBarHorzZoom.Size = new System.Drawing.Size(100, 23);
			this.m_tBarHorzZoom.TabIndex = 4;
			this.m_tBarHorzZoom.TickStyle = System.Windows.Forms.TickStyle.None;
			this.m_tBarHorzZoom.Scroll += new System.EventHandler(this.m_tBarHorzZoom_Scroll);
			// 
			// m_sBarHorzPan
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.m_sBarHorzPan, 2);
			this.m_sBarHorzPan.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_sBarHorzPan.Location = new System.Drawing.Point(0, 205);
			this.m_sBarHorzPan.Name = "m_sBarHorzPan";
			this.m_sBarHorzPan.Size = new System.Drawing.Size(329, 17);
			this.m_sBarHorzPan.TabIndex = 2;
			this.m_sBarHorzPan.Visible = false;
			this.m_sBarHorzPan.Scroll += new System.Windows.Forms.ScrollEventHandler(this.m_sBarHorzPan_Scroll);
			// 
			// m_chkAutoScale
			// 
			this.m_chkAutoScale.AutoSize = true;
			this.m_chkAutoScale.Checked = true;
			this.m_chkAutoScale.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_chkAutoScale.Location = new System.Drawing.Point(49, 4);
			this.m_chkAutoScale.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
			this.m_chkAutoScale.Name = "m_chkAutoScale";
			this.m_chkAutoScale.Size = new System.Drawing.Size(75, 17);
			this.m_chkAutoScale.TabIndex = 7;
			this.m_chkAutoScale.Text = "auto scale";
			this.m_chkAutoScale.UseVisualStyleBackColor = true;
			this.m_chkAutoScale.CheckedChanged += new System.EventHandler(this.m_chkAutoScale_CheckedChanged);
			// 
			// m_sBarVertPan
			// 
			this.m_sBarVertPan.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_sBarVertPan.Location = new System.Drawing.Point(329, 0);
			this.m_sBarVertPan.Name = "m_sBarVertPan";
			this.m_sBarVertPan.Size = new System.Drawing.Size(17, 205);
			this.m_sBarVertPan.TabIndex = 1;
			this.m_sBarVertPan.Visible = false;
			this.m_sBarVertPan.Scroll += new System.Windows.Forms.ScrollEventHandler(this.m_sBarVertPan_Scroll);
			// 
			// m_tBarVertZoom
			// 
			this.m_tBarVertZoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.m_tBarVertZoom.AutoSize = false;
			this.m_tBarVertZoom.BackColor = System.Drawing.Color.White;
			this.m_tBarVertZoom.Location = new System.Drawing.Point(347, 105);
			this.m_tBarVertZoom.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.m_tBarVertZoom.Maximum = 100;
			this.m_tBarVertZoom.Name = "m_tBarVertZoom";
			this.m_tBarVertZoom.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.m_tBarVertZoom.Size = new System.Drawing.Size(23, 100);
			this.m_tBarVertZoom.TabIndex = 3;
			this.m_tBarVertZoom.TickStyle = System.Windows.Forms.TickStyle.None;
			this.m_tBarVertZoom.Visible = false;
			this.m_tBarVertZoom.Scroll += new System.EventHandler(this.m_tBarVertZoom_Scroll);
			// 
			// m_btnExportToCSV
			// 
			this.m_btnExportToCSV.BackColor = System.Drawing.Color.Transparent;
			this.m_btnExportToCSV.FlatAppearance.BorderSize = 0;
			this.m_btnExportToCSV.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
			this.m_btnExportToCSV.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ActiveCaption;
			this.m_btnExportToCSV.Image = ((System.Drawing.Image)(resources.GetObject("m_btnExportToCSV.Image")));
			this.m_btnExportToCSV.Location = new System.Drawing.Point(3, 3);
			this.m_btnExportToCSV.Name = "m_btnExportToCSV";
			this.m_btnExportToCSV.Size = new System.Drawing.Size(17, 17);
			this.m_btnExportToCSV.TabIndex = 5;
			this.m_btnExportToCSV.UseVisualStyleBackColor = false;
			this.m_btnExportToCSV.Visible = false;
			this.m_btnExportToCSV.Click += new System.EventHandler(this.m_btnExportToCSV_Click);
			// 
			// m_btnExportToImage
			// 
			this.m_btnExportToImage.BackColor = System.Drawing.Color.Transparent;
			this.m_btnExportToImage.FlatAppearance.BorderSize = 0;
			this.m_btnExportToImage.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
			this.m_btnExportToImage.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ActiveCaption;
			this.m_btnExportToImage.Image = ((System.Drawing.Image)(resources.GetObject("m_btnExportToImage.Image")));
			this.m_btnExportToImage.Location = new System.Drawing.Point(26, 3);
			this.m_btnExportToImage.Name = "m_btnExportToImage";
			this.m_btnExportToImage.Size = new System.Drawing.Size(17, 17);
			this.m_btnExportToImage.TabIndex = 6;
			this.m_btnExportToImage.UseVisualStyleBackColor = false;
			this.m_btnExportToImage.Visible = false;
			this.m_btnExportToImage.Click += new System.EventHandler(this.m_btnExportToImage_Click);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 4;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.Controls.Add(this.m_tBarVertZoom, 3, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_sBarVertPan, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_graph, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_sBarHorzPan, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.m_tBarHorzZoom, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 2);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(370, 246);
			this.tableLayoutPanel1.TabIndex = 49;
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.AutoSize = true;
			this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanel1.Controls.Add(this.m_btnExportToCSV);
			this.flowLayoutPanel1.Controls.Add(this.m_btnExportToImage);
			this.flowLayoutPanel1.Controls.Add(this.m_chkAutoScale);
			this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 222);
			this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(127, 24);
			this.flowLayoutPanel1.TabIndex = 8;
			this.flowLayoutPanel1.WrapContents = false;
			// 
			// ControlTAGraph
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "ControlTAGraph";
			this.Size = new System.Drawing.Size(370, 246);
			((System.ComponentModel.ISupportInitialize)(this.m_graph)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_tBarHorzZoom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_tBarVertZoom)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
