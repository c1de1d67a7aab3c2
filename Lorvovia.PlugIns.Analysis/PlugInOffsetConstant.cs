/*
 * Adds one constant to every sample of each 1D input and to each single-value input; inputs of
 * other kinds get no output. The constant is stored in the shared parameter control, which the
 * Offset property reads and writes, so a deserialized value reaches both the control and the
 * computation. ShowDialog runs Do before the dialog is shown, again whenever the control reports a
 * changed offset, and once more on accept. With overwrite, outputs copy input names by position;
 * otherwise every output gets one chosen name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Lorvovia.PlugIns;

namespace Lorvovia.PlugIns.Analysis
{
	public class PlugInOffsetConstant : PlugInModify1D
	{
		/// <summary>
		/// Offset used in the last run of Do, compared with the control's value to decide whether a
		/// parameter change needs a recompute.
		/// </summary>
		private double m_offset;
		private bool m_overwrite = true;
		private string m_outputName = "offset output";
		private FormPlugInModify1D m_plugInForm;
		private ControlOffsetConstant m_paramControl = new ControlOffsetConstant();

		#region Properties that need to be overridden

		public override string Name
		{
			get
			{
				//The name of this IPlugIn
				return "Offset";
			}
		}

		public override string Description
		{
			get
			{
				//A description of what this IPlugIn does
				return "Offset 1 dimensional data sets by a constant value";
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
		/// <summary>
		/// Backed by the control rather than by a field, so the serialized value and the value on
		/// screen are always the same.
		/// </summary>
		[XmlElement]
		public double Offset
		{
			get
			{
				   return m_paramControl.Offset;
			}
			set
			{
				m_paramControl.Offset = value;
			}
		}
		public override System.Windows.Forms.DialogResult ShowDialog(IWin32Window owner)
		{
			m_plugInForm = new FormPlugInModify1D(this, m_paramControl);

			// show the original input
			m_plugInForm.Preview.Input = Input;
			m_plugInForm.Preview.LoadInputPlots();

			m_outputName = m_paramControl.OutputName = DefaultOutputName(0);
			// preserve last settings
			m_offset = m_paramControl.Offset;

			// First computation, so the dialog opens with the offset result already shown.
			Do();

			// show the modified output
			m_plugInForm.Preview.Output = Output;
			m_plugInForm.Preview.LoadOutputPlots();
			// Attached for this modal session only and removed before returning.
			m_paramControl.UpdateParameters += new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);

			DialogResult result = m_plugInForm.ShowDialog(owner);

			// Reads the settings again and recomputes, so Output reflects the accepted values.
			if (result == DialogResult.OK)
			{
				// store un-related setting properties
				m_outputName = m_paramControl.OutputName;
				m_overwrite = m_paramControl.Overwrite;
				m_offset = m_paramControl.Offset;

				Do();

				if (Overwrite == false)
				{
					//	Don't want to change color if we overwrite original data
					foreach (PlugInData1D pData1D in Output)
					{
						pData1D.Color = m_plugInForm.Preview.OutputColor;
					}
				}
			}

			m_paramControl.UpdateParameters -= new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);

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

		public override void Do()
		{
			// Output list should be empty when starting
			Output.Clear();

			// Read from the control on every run, so Do uses the control's current value even when
			// called outside the dialog.
			m_offset = m_paramControl.Offset;

			foreach (PlugInData pData in Input)
			{
				// Inputs of any other type produce no output entry.
				if (pData is PlugInData1D)
				{
					PlugInData1D pData1D = (PlugInData1D)pData;
					PlugInData1D pOutData1D = new PlugInData1D(pData1D.Length, pData1D.Start, pData1D.Resolution);

					pOutData1D.DataType = pData1D.DataType;
					pOutData1D.DataTypeLabel = pData1D.DataTypeLabel;
					pOutData1D.GroupLabel = pData1D.GroupLabel;
					pOutData1D.XLabel = pData1D.XLabel;
					pOutData1D.XUnits = pData1D.XUnits;
					pOutData1D.YUnits = pData1D.YUnits;

					for (int i = 0, length = pData1D.Length; i < length; i++)
						pOutData1D[i] = pData1D[i] + m_offset;

					Output.Add(pOutData1D);

					// 1D outputs record the input's Reference as their source.
					pOutData1D.SrcReference = pData1D.Reference;

					if (Overwrite)
					{
						pOutData1D.Name = pData1D.Name;
						pOutData1D.Reference = pData1D.Reference;
					}
				}
				else if (pData is PlugInDataValue)
				{
					PlugInDataValue pDataValue = (PlugInDataValue)pData; 
					PlugInDataValue pOutDataValue = new PlugInDataValue();

					pOutDataValue.DataType = pDataValue.DataType;
					// Example: a value of 4.5 with an offset of -1.5 gives 3.0.
					pOutDataValue.Value = pDataValue.Value + m_offset;

					Output.Add(pOutDataValue);

					// Value outputs instead carry forward the input's own SrcReference.
					pOutDataValue.SrcReference = pDataValue.SrcReference;

					if (Overwrite)
					{
						pOutDataValue.Name = pDataValue.Name;
						pOutDataValue.Reference = pDataValue.Reference;
					}
				}
			}

			UpdateOutputNames();
		}

		public override void Undo()
		{
		}

		/// <summary>
		/// With no inputs the current name is kept.
		/// </summary>
		private string DefaultOutputName(int index)
		{
			if (Input.Count > 0)
				return Input[index].Name + " (offset constant)";
			else
				return m_outputName;
		}

		/// <summary>
		/// Without overwrite every output shares m_outputName. With it, names are copied from Input
		/// by position, and any exception leaves that name unchanged.
		/// </summary>
		private void UpdateOutputNames()
		{
			if (m_overwrite == false)
			{
				foreach (PlugInData pData in Output)
					pData.Name = m_outputName;
			}
			else
			{
				int index = 0;

				foreach (PlugInData pData in Output)
				{
					try
					{
						pData.Name = Input[index++].Name;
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
		/// Overwrite and name changes apply at once, while Do reruns only when the offset differs
		/// from the last run. The preview is then cleared and its output plots reloaded.
		/// </summary>
		void paramControl_UpdateParameters(ControlParameters sender)
		{
			if (sender is ControlOffsetConstant)
			{
				// update the modified output when parameters changed
				ControlOffsetConstant control = (ControlOffsetConstant)sender;

				// store un-related setting properties
				m_outputName = control.OutputName;
				m_overwrite = control.Overwrite;

				double offset = control.Offset;

				if (offset != m_offset)
				{
					m_offset = offset;

					Do();
				}

				UpdateOutputNames();		

				// update preview
				m_plugInForm.Preview.ClearOutputList();
				m_plugInForm.LoadOutputPlots();
			}
		}
	}
}
