/*
 * Shifts every sample of each one-dimensional input by one constant, so that the mean, minimum or
 * maximum of the result becomes zero, depending on the type chosen in the parameter control.
 * ShowDialog builds a preview form and runs Do once for the preview. It shows the form modally,
 * and after OK it reads the output name and the overwrite flag and runs Do again. Do writes the
 * shared m_offset field for each input in turn and then renames the outputs through
 * UpdateOutputNames. UpdateOutputNames pushes Output to the preview when a form exists. The
 * UpdateParameters handler is attached only while the dialog is open.
 */
using Lorvovia.PlugIns;
using NationalInstruments.UI.WindowsForms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace Lorvovia.PlugIns.Analysis
{
	public class PlugInOffsetToZero : PlugInModify1D
	{
		public PlugInOffsetToZero()
		{
		}

		public override string Name
		{
			get
			{
				return "Offset to normal";
			}
		}

		public override string Description
		{
			get
			{
				return "Offset 1 dimensional data sets by a calculated normal";
			}
		}

		public override Version Version
		{
			get
			{
				return new Version
				{
					major = 1L,
					minor = 0L,
					build = 0L
				};
			}
		}

		public override PlugInControl View
		{
			get
			{
				return this.m_paramControl;
			}
		}

		/// <summary>
		/// The order matters. Input plots are loaded before the preview Do, and the output plots
		/// are loaded after it. The handler is removed whatever the dialog result is.
		/// </summary>
		public override DialogResult ShowDialog(IWin32Window owner)
		{
			this.m_plugInForm = new FormPlugInModify1D(this, this.m_paramControl);
			this.m_plugInForm.Preview.Input = base.Input;
			this.m_plugInForm.Preview.LoadInputPlots();
			// The default name comes from Input[0] and is written to both the field and the
			// control.
			this.m_outputName = (this.m_paramControl.OutputName = this.DefaultOutputName(0));
			this.m_offset = 0.0;
			this.Do();
			this.m_plugInForm.Preview.Output = base.Output;
			this.m_plugInForm.Preview.LoadOutputPlots();
			this.m_paramControl.UpdateParameters += this.paramControl_UpdateParameters;
			DialogResult result = this.m_plugInForm.ShowDialog(owner);
			if (result == DialogResult.OK)
			{
				this.m_outputName = this.m_paramControl.OutputName;
				this.m_overwrite = this.m_paramControl.Overwrite;
				this.Do();
				// When the outputs are new data sets rather than overwriting the inputs, they take
				// the preview's output colour.
				if (!this.Overwrite)
				{
					foreach (PlugInData data in base.Output)
					{
						((PlugInData1D)data).Color = this.m_plugInForm.Preview.OutputColor;
					}
				}
			}
			this.m_paramControl.UpdateParameters -= this.paramControl_UpdateParameters;
			return result;
		}

		public override void Show(IWin32Window owner)
		{
		}

		/// <summary>
		/// Defaults to true through m_overwrite. The preview Do in ShowDialog therefore runs with
		/// overwrite on until OK reads the control.
		/// </summary>
		public override bool Overwrite
		{
			get
			{
				return this.m_overwrite;
			}
			set
			{
				this.m_overwrite = value;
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
		/// Makes one new PlugInData1D for each input, with the same length, start, resolution,
		/// type, labels and units. The samples are shifted by an offset that is worked out again
		/// for every input.
		/// </summary>
		public override void Do()
		{
			base.Output.Clear();
			foreach (PlugInData data in base.Input)
			{
				PlugInData1D input = (PlugInData1D)data;
				PlugInData1D output = new PlugInData1D(input.Length, input.Start, input.Resolution);
				((PlugInData)output).DataType = ((PlugInData)input).DataType;
				((PlugInData)output).DataTypeLabel = ((PlugInData)input).DataTypeLabel;
				((PlugInData)output).GroupLabel = ((PlugInData)input).GroupLabel;
				output.XLabel = input.XLabel;
				output.XUnits = input.XUnits;
				output.YUnits = input.YUnits;
				// Example with input [2, 4, 6]. Average gives an offset of −4 and a result of [−2,
				// 0, 2]. Minimum gives −2 and [0, 2, 4]. Maximum gives −6 and [−4, −2, 0]. Any
				// other type leaves the data unchanged.
				if (this.m_paramControl.Type == ControlOffsetToZero.OffsetType.Average)
				{
					double sum = 0.0;
					for (int i = 0; i < input.Length; i++)
					{
						sum += input[i];
					}
					this.m_offset = -sum / (double)input.Length;
				}
				else if (this.m_paramControl.Type == ControlOffsetToZero.OffsetType.Minimum)
				{
					// On an empty input the sentinel is left unchanged and becomes −∞ after
					// negation. No samples exist, so nothing is shifted.
					this.m_offset = double.PositiveInfinity;
					for (int j = 0; j < input.Length; j++)
					{
						this.m_offset = Math.Min(input[j], this.m_offset);
					}
					this.m_offset *= -1.0;
				}
				else if (this.m_paramControl.Type == ControlOffsetToZero.OffsetType.Maximum)
				{
					this.m_offset = double.NegativeInfinity;
					for (int k = 0; k < input.Length; k++)
					{
						this.m_offset = Math.Max(input[k], this.m_offset);
					}
					this.m_offset *= -1.0;
				}
				else
				{
					this.m_offset = 0.0;
				}
				for (int l = 0; l < input.Length; l++)
				{
					output[l] = input[l] + this.m_offset;
				}
				base.Output.Add(output);
				((PlugInData)output).SrcReference = ((PlugInData)input).Reference;
				// When overwriting, the output takes the input's Name and Reference, so it can
				// stand in place of the input. SrcReference is set either way.
				if (this.Overwrite)
				{
					((PlugInData)output).Name = ((PlugInData)input).Name;
					((PlugInData)output).Reference = ((PlugInData)input).Reference;
				}
			}
			this.UpdateOutputNames();
		}

		public override void Undo()
		{
		}

		/// <summary>
		/// Returns "&lt;input name&gt; (offset to zero)" for the given input. With no inputs it
		/// returns the current m_outputName.
		/// </summary>
		private string DefaultOutputName(int index)
		{
			string result;
			if (base.Input.Count > 0)
			{
				result = base.Input[index].Name + " (offset to zero)";
			}
			else
			{
				result = this.m_outputName;
			}
			return result;
		}

		private void UpdateOutputNames()
		{
			// Without overwrite, every output gets the same m_outputName. With overwrite, outputs
			// take input names by position, and an exception on a mismatch is ignored.
			if (!this.m_overwrite)
			{
				foreach (PlugInData data in base.Output)
				{
					((PlugInData)((PlugInData1D)data)).Name = this.m_outputName;
				}
			}
			else
			{
				int index = 0;
				foreach (PlugInData1D output in base.Output)
				{
					try
					{
						((PlugInData)output).Name = base.Input[index++].Name;
					}
					catch
					{
					}
				}
			}
			this.UpdatePlugInLabels();
		}

		private void UpdatePlugInLabels()
		{
			// m_plugInForm is null until ShowDialog runs, so outside the dialog this does nothing.
			if (this.m_plugInForm != null)
			{
				this.m_plugInForm.Preview.Output = base.Output;
			}
		}

		private void paramControl_UpdateParameters(ControlParameters sender)
		{
			ControlOffsetConstant control = sender as ControlOffsetConstant;
			if (control != null)
			{
				this.m_outputName = control.OutputName;
				this.m_overwrite = control.Overwrite;
				double offset = control.Offset;
				if (offset != this.m_offset)
				{
					this.m_offset = offset;
					this.Do();
				}
				this.UpdateOutputNames();
				this.m_plugInForm.Preview.ClearOutputList();
				this.m_plugInForm.LoadOutputPlots();
			}
		}

		private bool m_overwrite = true;

		/// <summary>
		/// Holds the offset of the last input that Do processed. It is also compared against the
		/// control value to decide whether Do must run again.
		/// </summary>
		private double m_offset;

		private string m_outputName = "offset output";

		private ControlOffsetToZero m_paramControl = new ControlOffsetToZero();

		private FormPlugInModify1D m_plugInForm;
	}
}
