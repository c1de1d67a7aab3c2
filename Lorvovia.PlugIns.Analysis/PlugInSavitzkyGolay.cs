/*
 * Smooths each 1D data set with a Savitzky-Golay filter. ShowDialog wraps the parameter control in
 * a FormPlugInModify1D and previews the input with an initial filtered output. While the dialog is
 * open, parameter changes re-run the filter and refresh the preview. On OK, the final parameters
 * are applied with one more Do. Do rebuilds Output as one filtered copy per input, keeping axis
 * metadata. UpdateOutputNames then names the copies after their inputs when overwriting, or gives
 * them the single output name otherwise.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NationalInstruments.Analysis;
using NationalInstruments.Analysis.Dsp;
using NationalInstruments.Analysis.Dsp.Filters;
using NationalInstruments.Analysis.Math;

namespace Lorvovia.PlugIns.Analysis
{
	public class PlugInSavitzkyGolay : PlugInModify1D
	{
		FormPlugInModify1D m_plugInForm = null;
		private bool m_overwrite = true;
		private string m_outputName = "S-G output";
		private ControlSavitzkyGolay m_paramControl = new ControlSavitzkyGolay();

		public PlugInSavitzkyGolay()
		{
		}

		#region Properties

		public override string Name					{ get { return "Savitzky-Golay"; } }
        public override string Description          { get { return "Savitzky-Golay filter 1 dimensional data sets"; } }
        public override Version  Version            
        {
            get
            {
                Version version;
                version.major = 1;
                version.minor = 0;
                version.build = 0;
                return version;
            }
        }
		public override PlugInControl View 			{ get { return m_paramControl; } }
		
		public int PolynomialOrder					{ get; set; }
		public int SidePoints						{ get; set; }

		#endregion Properties

		#region Methods

		public override DialogResult ShowDialog(IWin32Window owner)
		{			
			m_plugInForm = new FormPlugInModify1D(this, m_paramControl);
			m_plugInForm.Preview.Input = Input;
			m_plugInForm.Preview.LoadInputPlots();

			// The default name is the first input's name with " (s-g)" appended; with no inputs,
			// the current name is kept.
			m_outputName = m_paramControl.OutputName = DefaultOutputName(0);
			PolynomialOrder = m_paramControl.PolynomialOrder;
			SidePoints = m_paramControl.SidePoints;

            Do();
			m_plugInForm.Preview.Output=Output;
            m_plugInForm.Preview.LoadOutputPlots();

			// The handler is attached only while the dialog is shown and is detached at 443, so
			// later control updates do not reach this plug-in.
			m_paramControl.UpdateParameters += new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);
            DialogResult OK = m_plugInForm.ShowDialog(owner);
			if(OK == DialogResult.OK)
            {
				m_outputName = m_paramControl.OutputName;
                m_overwrite = m_paramControl.Overwrite;
				PolynomialOrder = m_paramControl.PolynomialOrder;
				SidePoints = m_paramControl.SidePoints;
                Do();
				// New data sets, rather than overwritten ones, take the preview's output color.
				if(!Overwrite)
				{
                    foreach (PlugInData1D data in Output)
						data.Color = m_plugInForm.Preview.OutputColor;
				}
            }
			m_paramControl.UpdateParameters -= new ControlParameters.UpdateParametersHandler(paramControl_UpdateParameters);
			return OK;
		}

		public override void Show(IWin32Window owner)
		{

		}

		public override bool Overwrite
		{
			get { return m_overwrite; }
			set { m_overwrite = value; }
		}

		public override bool CanUndo
		{
			get { return false; }
		}

		public override bool CanRedo
		{
			get { return false; }
		}

		public override void Do()
		{
			Output.Clear();
            foreach (PlugInData1D data in Input)
            {
                PlugInData1D plugInData = new PlugInData1D(data.Length, data.Start, data.Resolution);
                plugInData.DataType = (data as PlugInData1D).DataType;
                plugInData.DataTypeLabel = (data as PlugInData1D).DataTypeLabel;
                plugInData.GroupLabel = (data as PlugInData1D).GroupLabel;
                plugInData.XLabel = data.XLabel;
                plugInData.XUnits = data.XUnits;
                plugInData.YUnits = data.YUnits;
                int inputDataLength = data.Length;
                int sgPolynomialOrder,sgSidePoints;

				// Samples are copied before filtering, so if the filter throws, the output still
				// holds an unfiltered copy and is added anyway.
				for(int i=0;i<inputDataLength;i++)
					plugInData[i] = data[i];


                //filter the data
                sgPolynomialOrder = Math.Max(1, PolynomialOrder);
                // The window 2n+1 must exceed the order. For order 8: n=3 gives 7 ≤ 8, so n
                // becomes 4, and 9 > 8 stops the loop.
                sgSidePoints = 3;
                while (((2 * sgSidePoints) + 1) <= sgPolynomialOrder)
                    sgSidePoints++;

                // The requested SidePoints is capped at half the length minus one, but never below
                // the minimum. For example, SidePoints 10 and length 15 give max(4, min(10, 6)) =
                // 6.
                sgSidePoints = Math.Max(sgSidePoints, Math.Min(SidePoints, (inputDataLength / 2) - 1));
                try
                {
                    plugInData.Data = SavitzkyGolay.Filter(data.Data, sgPolynomialOrder, sgSidePoints);
                }
                catch (Exception ex)
                {
                    Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage(Lorvovia.Utilities.Exceptions.GetExceptionMessages(ex), "Error");
                }
                Output.Add(plugInData);
                // Each output keeps a link to its source. When overwriting, it also takes the
                // input's name and Reference so that it stands in for the input.
                plugInData.SrcReference = (data as PlugInData1D).Reference;
                if (Overwrite)
                {
                    plugInData.Name = data.Name;
                    plugInData.Reference = data.Reference;
                }
			}
			UpdateOutputNames();
		}

		public override void Undo()
		{
		}

		private string DefaultOutputName(int index)
		{
			if(Input.Count > 0)
				return Input[index].Name + " (s-g)";
			return m_outputName;
		}
		private void UpdateOutputNames()
		{
			// Without overwrite, every output gets the same name.
			if(!m_overwrite)
			{
				foreach(PlugInData1D data in Output)
					data.Name = m_outputName;
			}
			else
			{
				int i = 0;
				foreach(PlugInData1D data in Output)
				{
					// Outputs are paired with inputs by position; an index past the end of Input
					// is silently ignored.
					try {data.Name = Input[i++].Name;} catch {}
				}
			}
			UpdatePlugInLabels();
		}

		private void UpdatePlugInLabels()
		{
			// The form is null until ShowDialog creates it, so Do can run without a preview.
			if(m_plugInForm != null)
				m_plugInForm.Preview.Output=Output;
		}

		private void paramControl_UpdateParameters(ControlParameters sender)
		{
            if(sender is ControlSavitzkyGolay)
			{
				ControlSavitzkyGolay savitzkyParms = (ControlSavitzkyGolay)sender;
				m_outputName = savitzkyParms.OutputName;
				m_overwrite = savitzkyParms.Overwrite;

				// The filter re-runs only when the order or side points change; a change to the
				// name or to overwrite only renames and reloads.
				if(PolynomialOrder != savitzkyParms.PolynomialOrder || SidePoints != savitzkyParms.SidePoints)
				{
					PolynomialOrder = savitzkyParms.PolynomialOrder;
					SidePoints = savitzkyParms.SidePoints;
					Do();
				}
				UpdateOutputNames();
				m_plugInForm.Preview.ClearOutputList();
				m_plugInForm.LoadOutputPlots();
			}
		}

		#endregion Methods
	}
}
