/*
 * Shifts each 1D input up or down so the curves pass through a staircase of y values at one shared
 * x, producing a cascade. The reference point comes from the preview's single reference marker,
 * and the step comes from the parameter control's Stride. ShowDialog computes an output before the
 * dialog opens, recomputes it when parameters change or the marker moves, and recomputes once more
 * on accept. When overwriting, outputs copy the inputs' names; otherwise they all take one chosen
 * name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Lorvovia.PlugIns;

namespace Lorvovia.PlugIns.Analysis
{
	public class PlugInOffsetCascade : PlugInModify1D
	{
		/// <summary>
		/// Vertical distance between consecutive output curves at the reference x.
		/// </summary>
		private double m_stride = 1.0;
		/// <summary>
		/// The reference x, and with m_yStart the y that the first input is moved to; both are read
		/// from the preview's marker.
		/// </summary>
		private double m_xStart;
		private double m_yStart;
		private bool m_overwrite = true;
		private string m_outputName = "cascade output";
		/// <summary>
		/// Set in ShowDialog. UpdatePlugInLabels checks it for null because Do is public and can
		/// run before any dialog exists.
		/// </summary>
		private FormPlugInModify1D m_plugInForm;
		private ControlOffsetCascade m_paramControl = new ControlOffsetCascade();

		#region Properties that need to be overridden

		public override string Name
		{
			get
			{
				//The name of this IPlugIn
				return "Cascading Offset";
			}
		}

		public override string Description
		{
			get
			{
				//A description of what this IPlugIn does
				return "Offset and cascade 1 dimensional data sets";
			}
		}

		public override Version Version
		{
			get
			{
				Version version = new Version();
				version.major = 1;
				version.minor = 0;
				version.build = 0;

				return version;
			}
		}

		public override PlugInControl View
		{
			get
			{
				return m_paramControl;
			}
		}

		#endregion

		public override System.Windows.Forms.DialogResult ShowDialog(IWin32Window owner)
		{
			// A new form is built on each call but hosts the same parameter control instance, so
			// the control's values carry over between dialogs.
			m_plugInForm = new FormPlugInModify1D(this, m_paramControl);

			// show the original input
			m_plugInForm.Preview.Input = Input;
			m_plugInForm.Preview.LoadInputPlots();
			m_plugInForm.Preview.SingleReferenceVisible = true;
			
			// preserve last settings
			m_outputName = m_paramControl.OutputName = DefaultOutputName(0);
			// Stride is taken from the control, which keeps its value between dialogs; the
			// reference point is whatever the new preview's marker holds.
			m_stride = m_paramControl.Stride;
			m_xStart = m_plugInForm.Preview.SingleReferenceX;
			m_yStart = m_plugInForm.Preview.SingleReferenceY;

			// Computes the first output so the dialog opens already showing the modified curves.
			Do();

			// show the modified output
			m_plugInForm.Preview.Output = Output;
			m_plugInForm.Preview.LoadOutputPlots();
			// Handlers are attached only for the modal session and removed after it, because the
			// control outlives each form.
			m_paramControl.UpdateParameters += new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);
			m_plugInForm.Preview.CursorMoved += new PreviewPlugInData1D.CursorMovedHandler(Preview_CursorMoved);
			m_plugInForm.Preview.SelectInput += new PreviewPlugInData1D.SelectInputHander(Preview_SelectInput);

			DialogResult result = m_plugInForm.ShowDialog(owner);

			// On accept the settings are read again and Do runs once more, so Output matches the
			// confirmed values and not the last preview run.
			if (result == DialogResult.OK)
			{
				// store un-related setting properties
				m_outputName = m_paramControl.OutputName;
				m_overwrite = m_paramControl.Overwrite;
				m_stride = m_paramControl.Stride;
				m_xStart = m_plugInForm.Preview.SingleReferenceX;
				m_yStart = m_plugInForm.Preview.SingleReferenceY;

				Do();

				// Separate outputs take the preview's output colour.
				if (Overwrite == false)
				{
					//	Don't want to change color if we overwrite original data
					foreach (PlugInData1D pData1D in Output)
					{
						pData1D.Color = m_plugInForm.Preview.OutputColor;
					}
				}
			}

			// Removing a newly built delegate works because delegates for the same method on the
			// same instance compare equal.
			m_paramControl.UpdateParameters -= new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);
			m_plugInForm.Preview.CursorMoved -= new PreviewPlugInData1D.CursorMovedHandler(Preview_CursorMoved);
			m_plugInForm.Preview.SelectInput -= new PreviewPlugInData1D.SelectInputHander(Preview_SelectInput);

			return result;
		}

		public override void Show(IWin32Window owner)
		{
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

		/// <summary>
		/// Example with a y start of 2 and a stride of 1: an input whose value at the reference x
		/// is 5 is shifted by -3 to pass through (x, 2), and the next, with value 1 there, is
		/// shifted by +2 to pass through (x, 3). Every sample of a curve moves by the same amount,
		/// so each curve keeps its shape.
		/// </summary>
		public override void Do()
		{
			// Output list should be empty when starting
			Output.Clear();

			double yStart = m_yStart;

			foreach (PlugInData1D pData1D in Input)
			{
				PlugInData1D pOutData = new PlugInData1D(pData1D.Length, pData1D.Start, pData1D.Resolution);

				pOutData.DataType = pData1D.DataType;
				pOutData.DataTypeLabel = pData1D.DataTypeLabel;
				pOutData.GroupLabel = pData1D.GroupLabel;
				pOutData.XLabel = pData1D.XLabel;
				pOutData.XUnits = pData1D.XUnits;
				pOutData.YUnits = pData1D.YUnits;

				// The input is indexed by the x position, not by a sample index. The difference
				// moves this curve onto the current staircase level.
				double difference0 = yStart - pData1D[m_xStart];

				for (int i = 0, length = pData1D.Length; i < length; i++)
				{
					pOutData[i] = pData1D[i] + difference0;
				}

				yStart += m_stride;

				Output.Add(pOutData);

				// Each output records its source. With Overwrite it also takes the input's name
				// and reference.
				pOutData.SrcReference = pData1D.Reference;

				if (Overwrite)
				{
					pOutData.Name = pData1D.Name;
					pOutData.Reference = pData1D.Reference;
				}
			}

			UpdateOutputNames();
		}

		public override void Undo()
		{
		}

		/// <summary>
		/// With no inputs the current name is kept; callers here pass only index 0.
		/// </summary>
		private string DefaultOutputName(int index)
		{
			if (Input.Count > 0)
				return Input[index].Name + " (offset cascade)";
			else
				return m_outputName;
		}

		/// <summary>
		/// Separate outputs all share one name. Overwritten outputs copy input names by position,
		/// and an entry with no matching input keeps its current name because the exception is
		/// ignored.
		/// </summary>
		private void UpdateOutputNames()
		{
			if (m_overwrite == false)
			{
				foreach (PlugInData1D pData1D in Output)
					pData1D.Name = m_outputName;
			}
			else
			{
				int index = 0;

				foreach (PlugInData1D pData1D in Output)
				{
					try
					{
						pData1D.Name = Input[index++].Name;
					}
					catch
					{
					}
				}
			}

			UpdatePlugInLabels();
		}

		private void UpdatePlugInLabels()
		{
			if (m_plugInForm != null)
			{
				m_plugInForm.Preview.Output = Output;
			}
		}
		
		/// <summary>
		/// Name and overwrite settings always take effect, but Do reruns only when the stride or
		/// the reference point has changed.
		/// </summary>
		void paramControl_UpdateParameters(ControlParameters sender)
		{
			if (sender is ControlOffsetCascade)
			{
				// update the modified output when parameters changed
				ControlOffsetCascade control = (ControlOffsetCascade)sender;

				// store un-related setting properties
				m_outputName = control.OutputName;
				m_overwrite = control.Overwrite;

				double stride = control.Stride;
				double xStart = m_plugInForm.Preview.SingleReferenceX;
				double yStart = m_plugInForm.Preview.SingleReferenceY;

				if (stride != m_stride || xStart != m_xStart || yStart != m_yStart)
				{
					m_stride = stride;
					m_xStart = xStart;
					m_yStart = yStart;

					Do();
				}

				UpdateOutputNames();	

				// update preview
				m_plugInForm.Preview.ClearOutputList();
				m_plugInForm.LoadOutputPlots();
			}
		}

		/// <summary>
		/// Recomputes only when the reference point has actually changed, then clears and reloads
		/// the output plots.
		/// </summary>
		void Preview_CursorMoved()
		{
			double xStart = m_plugInForm.Preview.SingleReferenceX;
			double yStart = m_plugInForm.Preview.SingleReferenceY;

			if (xStart != m_xStart || yStart != m_yStart)
			{
				m_xStart = xStart;
				m_yStart = yStart;

				Do();

				UpdateOutputNames();

				// update preview
				m_plugInForm.Preview.ClearOutputList();
				m_plugInForm.LoadOutputPlots();
			}
		}

		/// <summary>
		/// Handled like a marker move; the selected data itself is not used.
		/// </summary>
		void Preview_SelectInput(PlugInData1D data)
		{
			Preview_CursorMoved();
		}
	}
}
