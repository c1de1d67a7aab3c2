/*
 * Masks stretches of IR spectra where the background power is below a threshold and bridges each
 * stretch with a straight line through the signal. ShowDialog sets the control's limits from the
 * first input's background, builds the preview and runs Do once. Parameter changes then rerun Do
 * while the dialog is open, and OK reruns it with the final name and overwrite settings.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Lorvovia.Controls;
using Lorvovia.Metric;

namespace Lorvovia.PlugIns.Analysis {
    /// <summary>
    /// Filters IR-spectra where the background power falls below a threshold.
    /// </summary>
    public class PlugInBackgroundThreshold : PlugInModify1D {
        public override String Name        { get { return "Background-Threshold"; } }
        public override String Description { get { return "Filter IR-spectra based on minimum background power."; } }
        public override Version Version {
            get {
                Version version;
                version.major = 1;
                version.minor = 0;
                version.build = 0;
                return version;
            }
        }

        public override Lorvovia.PlugIns.PlugInControl View { get { return paramControl; } }
        public override Boolean Overwrite  { get { return overwrite; } set { overwrite = value; } }
        public override Boolean CanUndo { get { return false; } }
        public override Boolean CanRedo { get { return false; } }


        public override void Do() {
            Output.Clear();     // start with a new collection
            foreach( PlugInData1DIR indata in Input ){
                if( indata == null )
                    throw new ArgumentException( "Plug-in, '{0}' only supports data-types with an associated ir-background.", Name );

                // outData starts as a full copy, so samples whose background is at or above the
                // threshold keep their input values.
                PlugInData1DIR outData = indata.Duplicate() as PlugInData1DIR;
                outData.SrcReference = indata.Reference;

                if( !Overwrite ){
                    outData.Reference = System.Guid.NewGuid().ToString();
                    outData.Name = outputName;
                }

                // The threshold is passed through DataValue.Convert with the background's unit
                // prefix and Prefix.None before being compared with the raw table values.
                double value = DataValue.Convert( paramControl.Threshold.Value, DataUnit.GetPrefix( outData.background.units ), Prefix.None );

                // currently does not setup a ABOVE threshold option
                for( int i = 0; i < indata.Length; i++ ) {
                    if( indata.background.table[ i ] < value ) {
                        // A below-threshold first or last sample cannot be bridged and becomes
                        // NaN.
                        if( ( i == 0 ) || ( indata.Length - 1 == i ) ) {
                            outData[ i ] = Double.NaN;
                            continue;
                        }
                        // The searches find the nearest samples on each side whose background is
                        // at or above the threshold. For example, with threshold 1.0, background
                        // [2, 0.5, 0.3, 3] and signal [10, a, b, 40], indices 1 and 2 become 20
                        // and 30.
                        int low_index = i;
                        for( ; low_index >= 0; low_index-- ) {
                            if( indata.background.table[ low_index ] >= value )
                                break;
                        }
                        int high_index = i;
                        for( ; high_index < outData.Length; high_index++ ) {
                            if( indata.background.table[ high_index ] >= value )
                                break;
                        }
                        // Without a usable sample on one side, only sample i is set to NaN, and
                        // the next sample runs the same searches.
                        if( ( low_index < 0 ) || ( high_index >= outData.Length ) ) {
                            outData[ i ] = Double.NaN;
                            continue;
                        } else {
                            for( int j = low_index + 1; j < high_index; j++ ) {
                                outData[ j ] = outData[ low_index ] + ( j - low_index ) * ( outData[ high_index ] - outData[ low_index ] ) / ( high_index - low_index );
                            }
                            // Jumping to high_index skips the bridged run; the increment then
                            // moves past high_index, whose background is at or above the
                            // threshold.
                            i = high_index;
                        }
                    }
                }

                Output.Add( outData );
            }

            UpdateOutputNames();
        }

        public override DialogResult ShowDialog( IWin32Window owner ) {
            PlugInData1DIR data = Input[ 0 ] as PlugInData1DIR;
            if( data == null )
                throw new ArgumentException( "Data must have an associated background." );

            // Limits come from the first input only, even when several inputs are selected.
            paramControl.SetControlLimits( data.background );

            plugInForm = new FormPlugInModify1D( this, paramControl );
            plugInForm.Preview.Input = Input;
            plugInForm.Preview.LoadInputPlots();

            // set new output name
            outputName = paramControl.OutputName = DefaultOutputName( 0 );

            // initialize output
            Do();
            plugInForm.Preview.Output = Output;
            plugInForm.Preview.LoadOutputPlots();

            // provides plugin 'real-time' result
            paramControl.UpdateParameters += new ControlParameters.UpdateParametersHandler( paramControl_UpdateParameters );
            DialogResult result = DialogResult.None;
            try {
                result = plugInForm.ShowDialog( owner );
                if( result == DialogResult.OK ) {
                    // get last output name and settings before reset
                    outputName = paramControl.OutputName;
                    overwrite = paramControl.Overwrite;
                    // apply data
                    Do();

                    if( !Overwrite ){
                        foreach (PlugInData1D newData in Output){
                            PlugInData1D plotData = newData;
                            plotData.Color = plugInForm.Preview.OutputColor;
                        }
                    }
                }
            } finally {
                // Removing a new delegate instance works because delegates with the same target
                // and method compare equal; finally detaches it even if the dialog throws.
                paramControl.UpdateParameters -= new ControlParameters.UpdateParametersHandler( paramControl_UpdateParameters );
            }

            return result;
        }

        public override void Show( IWin32Window owner ) {
            throw new NotImplementedException( "PlugInBackgroundThreshold.Show" );
        }

        public override void Undo() {
            throw new NotImplementedException( "PlugInBackgroundThreshold.Undo" );
        }

        private void paramControl_UpdateParameters( ControlParameters sender ) {
            // This handler is attached only while the dialog is open, after plugInForm exists, so
            // the preview calls below have a form to act on.
            if( sender is ControlBackgroundThreshold ) {
                ControlBackgroundThreshold control = sender as ControlBackgroundThreshold;

                outputName = control.OutputName;
                overwrite = control.Overwrite;
                Do();
                UpdateOutputNames();
                plugInForm.Preview.ClearOutputList();
                plugInForm.LoadOutputPlots();
            }
        }


        //---------------------------------------------------------------------------
        private string DefaultOutputName( int index ) {
            if( Input.Count > 0 )
                return Input[ index ].Name + " (Bkg-Threshold)";

            return outputName;
        }
        //---------------------------------------------------------------------------
        private void UpdateOutputNames() {
            try {
                if( !overwrite ){
                    foreach (PlugInData1D newData in Output){
                        PlugInData1D plotData = newData;
                        plotData.Name = outputName;
                    }
                } else {
                    int i = 0;
                    foreach( PlugInData1D newData in Output ){
                        PlugInData1D plotData = newData;
                        // Overwriting outputs take their input's name by position, so Output must
                        // stay in Input order.
                        plotData.Name = Input[i++].Name;
                    }
                }

                UpdatePlugInLabels();
            } catch( Exception ex ){
                throw new Exception( "PlugIn error setting output names.", ex );
            }
        }
        //---------------------------------------------------------------------------
        private void UpdatePlugInLabels() {
            // plugInForm stays null until ShowDialog creates it, so before that only the data
            // itself is renamed.
            if( plugInForm != null ) {
                plugInForm.Preview.Output = Output;
            }
        }

        private Boolean overwrite = true;
        private FormPlugInModify1D plugInForm;
        private String outputName = "Background-Threshold output";
        private ControlBackgroundThreshold paramControl = new ControlBackgroundThreshold();
    }
}
