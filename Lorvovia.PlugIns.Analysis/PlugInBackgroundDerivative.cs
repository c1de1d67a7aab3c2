/*
 * Masks points of IR spectra where the background changes too slowly, judged by the first and
 * second derivatives of each spectrum's background table. ShowDialog computes both derivatives for
 * every input into firstDerivates and secondDerivates, one entry per input in input order, and
 * passes their ranges to the parameter control. Do then walks Input with a running index into
 * those collections, so the derivatives must exist before Do runs. While the dialog is open,
 * parameter changes rerun Do for a live preview; after OK, Do runs once more with the final name
 * and overwrite settings.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Lorvovia.Controls;
using Lorvovia.Metric;

namespace Lorvovia.PlugIns.Analysis {
    /// <summary>
    /// Filters IR-spectra where the first or second derivative of the background falls below a threshold.
    /// </summary>
    public class PlugInBackgroundDerivative : PlugInModify1D {
        public override String Name        { get { return "Background-Derivative Threshold"; } }
        public override String Description { get { return "Filter IR-spectra based on first derivative minimum background power."; } }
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

            // index pairs each input with the derivative entries computed for it, which relies on
            // both collections holding entries in Input order.
            int index = 0;

            foreach( PlugInData1DIR indata in Input ) {
                // The foreach casts every element to PlugInData1DIR; this check catches only null
                // elements.
                if( indata == null )
                    throw new ArgumentException( "Plug-in, '{0}' only supports data-types with an associated ir-background.", Name );

                PlugInData1D outData = indata.Duplicate() as PlugInData1D;
                outData.SrcReference = indata.Reference;

                // diff2d and diff3d are this input's first- and second-derivative series; each
                // as-cast yields null if an entry has another type.
                PlugInData1D diff2d = firstDerivates[index] as PlugInData1D;
                PlugInData1D diff3d = secondDerivates[index] as PlugInData1D;

                // Each threshold is passed through DataValue.Convert with the background's unit
                // prefix and Prefix.None before being compared with the derivative values.
                double value1 = DataValue.Convert( paramControl.FirstThreshold.Value, DataUnit.GetPrefix( indata.background.units ), Prefix.None );
                double value2 = DataValue.Convert( paramControl.SecondThreshold.Value, DataUnit.GetPrefix( indata.background.units ), Prefix.None );

                for( int i = 0; i < ( indata.Length - 1 ); i++ ) {
                    // Sample i is judged by the derivatives at i+1, so the last sample is never
                    // masked. A sample becomes NaN when either derivative is below its threshold
                    // or is NaN; for example, with a first threshold of 0.5 and diff2d.Data[3] =
                    // 0.2, outData.Data[2] becomes NaN.
                    if( ( diff2d.Data[ i + 1 ] < value1 ) || ( diff3d.Data[ i + 1 ] < value2 ) ||
                        ( double.IsNaN( diff2d.Data[ i + 1 ] ) ) || ( double.IsNaN( diff3d.Data[ i + 1 ] ) ) )
                        outData.Data[ i ] = Double.NaN;
                }
                index++;
                // The masked copy and its length are passed to PlugInDropOut.Interpolate, and the
                // returned data replaces outData; index has already been advanced, so the next
                // input reads the next derivative pair.
                outData = PlugInDropOut.Interpolate( outData, outData.Length );

                Output.Add( outData );
            }

            UpdateOutputNames();
        }

        public override DialogResult ShowDialog( IWin32Window owner ) {
            // Only the first input is checked for a background here; the others are checked as
            // CalculateDerivates and Do reach them.
            PlugInData1DIR data = Input[ 0 ] as PlugInData1DIR;
            if( data == null )
                throw new ArgumentException( "Data must have an associated background." );

            // This has to run before the first Do below, which reads the derivative collections by
            // index.
            CalculateDerivates( Input );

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

                    // When outputs are new data rather than overwrites, each one takes the colour
                    // chosen in the preview.
                    if( !Overwrite ){
                        foreach (PlugInData1D newData in Output){
                            PlugInData1D plotData = newData;
                            plotData.Color = plugInForm.Preview.OutputColor;
                        }
                    }
                }
            } finally {
                // Removing a freshly created delegate works because delegates with the same target
                // and method compare equal; the finally block detaches the preview handler even if
                // the dialog throws.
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
            // This handler is attached only after plugInForm is created, so plugInForm is not null
            // here; the control's settings are copied in before Do so the preview reflects them.
            if( sender is ControlBackgroundDerivative ) {
                ControlBackgroundDerivative control = sender as ControlBackgroundDerivative;

                outputName = control.OutputName;
                overwrite = control.Overwrite;
                Do();
                UpdateOutputNames();
                plugInForm.Preview.ClearOutputList();
                plugInForm.LoadOutputPlots();
            }
        }

        /// <summary>
        /// For each input, differentiates the background table with a step of |1/Resolution|, using
        /// the table's first and last values as boundary conditions. Each negative stretch is then
        /// replaced by a straight line between the nearest non-negative derivative values on either
        /// side.
        /// </summary>
        private void CalculateDerivates( PlugInDataCollection dataCollection ) {             
                        
            foreach( PlugInData1DIR indata in dataCollection ) {
                if( indata == null )
                    throw new ArgumentException( "Plug-in, '{0}' only supports data-types with an associated ir-background.", Name );


                PlugInData1D data1deriv = indata.Duplicate() as PlugInData1D;
                data1deriv.SrcReference = indata.Reference;

                // With overwrite off, the derivative series gets a new reference and the current
                // output name.
                if( !Overwrite ) {
                    data1deriv.Reference = System.Guid.NewGuid().ToString();
                    data1deriv.Name = outputName;
                }

                // since the first derivative can be negative when tip moves off sample
                // make it NaN (this would not be so bad, but could lead to a lot negatives in background table)
                double[] diffData = NationalInstruments.Analysis.Dsp.SignalProcessing.Differentiate( indata.background.table, Math.Abs( 1.0 / indata.Resolution ), indata.background.table[ 0 ], indata.background.table[ indata.background.table.Length - 1 ] );             
              
                // data1deriv keeps the duplicated input's length; the searches below bound by its
                // length while reading diffData, treating the two lengths as the same.
                for( int k = 0; k < diffData.Length; k++ )
                    data1deriv[ k ] = diffData[ k ];

                for( int i = 0; i < diffData.Length; i++ ) {
                    // Example: with diffData = [5, 2, -1, -3, 4], index 0 becomes NaN, and i = 2
                    // finds low 1 and high 4, so indices 2 and 3 become about 2.67 and 3.33. The
                    // loop never visits index 4, so it keeps 4 rather than NaN. A negative run
                    // that reaches back to index 0 interpolates from its NaN and becomes NaN.
                    if( ( i == 0 ) || ( diffData.Length - 1 == i ) ) {
                        data1deriv[ i ] = Double.NaN;
                        continue;
                    }
                    int low_index = i;
                    for( ; low_index >= 0; low_index-- ) {
                        if( diffData[ low_index ] >= 0 )
                            break;
                    }
                    int high_index = i;
                    for( ; high_index < data1deriv.Length; high_index++ ) {
                        if( diffData[ high_index ] >= 0 )
                            break;
                    }
                    // If one side has no non-negative value, only the current index is set to NaN,
                    // and the next index repeats both searches.
                    if( ( low_index < 0 ) || ( high_index >= data1deriv.Length ) ) {
                        data1deriv[ i ] = Double.NaN;
                        continue;
                    } else {
                        for( int j = low_index + 1; j < high_index; j++ ) {
                            data1deriv[ j ] = data1deriv[ low_index ] + ( j - low_index ) * ( data1deriv[ high_index ] - data1deriv[ low_index ] ) / ( high_index - low_index );
                        }
                        // Setting i to high_index lets the loop increment skip the bridged run and
                        // its right end.
                        i = high_index;
                    }
                }

                // The limits come from the corrected series, not the raw derivative.
                paramControl.Set1stControlLimits( data1deriv.Data, indata.background.units ); 
                firstDerivates.Add( data1deriv );

                PlugInData1D data2deriv = indata.Duplicate() as PlugInData1D;
                data2deriv.SrcReference = indata.Reference;

                if( !Overwrite ) {
                    data2deriv.Reference = System.Guid.NewGuid().ToString();
                    data2deriv.Name = outputName;
                }

                // The second derivative is taken from the raw diffData, not the corrected first
                // derivative, and then gets the same correction.
                double[] diff2Data = NationalInstruments.Analysis.Dsp.SignalProcessing.Differentiate( diffData, Math.Abs( 1.0 / indata.Resolution ),  diffData[ 0 ],  diffData[ diffData.Length - 1 ] );

                for( int k = 0; k < diff2Data.Length; k++ )
                    data2deriv[ k ] = diff2Data[ k ];

                for( int i = 0; i < diff2Data.Length; i++ ) {
                    if( ( i == 0 ) || ( diff2Data.Length - 1 == i ) ) {
                        data2deriv[ i ] = Double.NaN;
                        continue;
                    }
                    int low_index = i;
                    for( ; low_index >= 0; low_index-- ) {
                        if( diff2Data[ low_index ] >= 0 )
                            break;
                    }
                    int high_index = i;
                    for( ; high_index < data2deriv.Length; high_index++ ) {
                        if( diff2Data[ high_index ] >= 0 )
                            break;
                    }
                    if( ( low_index < 0 ) || ( high_index >= data2deriv.Length ) ) {
                        data2deriv[ i ] = Double.NaN;
                        continue;
                    } else {
                        for( int j = low_index + 1; j < high_index; j++ ) {
                            data2deriv[ j ] = data2deriv[ low_index ] + ( j - low_index ) * ( data2deriv[ high_index ] - data2deriv[ low_index ] ) / ( high_index - low_index );
                        }
                        i = high_index;
                    }
                }

                paramControl.Set2ndControlLimits( data2deriv.Data, indata.background.units );            
                secondDerivates.Add( data2deriv );
            }
        }

        //---------------------------------------------------------------------------
        private string DefaultOutputName( int index ) {
            // With inputs present, the name is the input's name plus " (Bkg-Derivative)"; with
            // none, the current outputName is kept.
            if( Input.Count > 0 )
                return Input[ index ].Name + " (Bkg-Derivative)";

            return outputName;
        }
        //---------------------------------------------------------------------------
        private void UpdateOutputNames() {
            try {
                // With overwrite off, every output gets the same name; otherwise output i takes
                // Input[i]'s name, which needs Output in Input order. Any failure is rethrown with
                // the original as inner exception.
                if( !overwrite ) {
                    foreach( PlugInData1D newData in Output ) {
                        PlugInData1D plotData = newData;
                        plotData.Name = outputName;
                    }
                } else {
                    int i = 0;
                    foreach( PlugInData1D newData in Output ) {
                        PlugInData1D plotData = newData;
                        plotData.Name = Input[ i++ ].Name;
                    }
                }

                UpdatePlugInLabels();
            } catch( Exception ex ) {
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
        private String outputName = "Background-Derivative output";
        private ControlBackgroundDerivative paramControl = new ControlBackgroundDerivative();
        /// <summary>
        /// Filled by CalculateDerivates with one entry per input; secondDerivates below follows the
        /// same order.
        /// </summary>
        private PlugInDataCollection firstDerivates = new PlugInDataCollection();
        private PlugInDataCollection secondDerivates = new PlugInDataCollection();
    }
}
