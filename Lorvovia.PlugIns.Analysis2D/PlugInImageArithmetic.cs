/*
 * Combines two 2D images pixel by pixel into one new image, as amplitude, phase in degrees, scaled
 * ratio or difference, with the second image shifted by a whole-pixel offset. ShowDialog takes the
 * first two inputs as the images; with exactly four inputs it also cross-correlates the last two
 * and hands the result to the ratio control. It then computes a preview with Do and shows the
 * form. Each parameter update from either control reruns Do and refreshes the form. The static
 * functions share one pattern: duplicate the first image, zero it, then fill only where the
 * shifted second image overlaps it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.Metric;

namespace Lorvovia.PlugIns.Analysis2D
{
    public class PlugInImageArithmetic : PlugInModify2D
    {
        /// <summary>
        /// Picks the per-pixel operation Do applies, and with it the name, description, short name
        /// and view.
        /// </summary>
        public enum ImageType { Ratio, Amplitude, Phase, Subtract };

        /// <summary>
        /// Stored as the XML attribute "Operation"; Amplitude is used when nothing else is set.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("Operation")]
        public ImageType ImgType = ImageType.Amplitude;

        public PlugInImageArithmetic() { }

        public PlugInImageArithmetic(ImageType imgType)
        {
            ImgType = imgType;
        }

        #region Overrides
        public override string Name
        {
            get
            {
                // A value outside the four members, such as an integer cast to ImageType, throws
                // here, as in Description and ShortName.
                switch (ImgType)
                {
                    case ImageType.Amplitude: return "Image Amplitude";
                    case ImageType.Phase: return "Image Phase";
                    case ImageType.Ratio: return "Image Ratio";
                    case ImageType.Subtract: return "Image Subtraction";
                    default: throw new Exception("Unknown image arithmetic type.");
                }
            }
        }

        public override string Description
        {
            get
            {
                switch (ImgType)
                {
                    case ImageType.Amplitude: 
                        return "Calculate an Amplitude from two images";
                    case ImageType.Phase: 
                        return "Take the phase of two images";
                    case ImageType.Ratio: 
                        return "Take the ratio of two images";
                    case ImageType.Subtract: 
                        return "Take the difference of two images";
                    default: throw new Exception("Unknown image arithmetic type.");
                }
            }
        }

        public override Version Version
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

        public override PlugInControl View
        {
            get
            {
                // Only Ratio gets the ratio control; Amplitude, Phase and Subtract all show the
                // phase control.
                if (ImgType == ImageType.Ratio)
                    return m_ratioControl;
                else
                    return m_phaseControl;
            }
        }

        public override bool Overwrite
        {
            // Always false and the setter discards its value, so the result is always a new image
            // added to Output.
            get
            {
                return false;
            }
            set
            {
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

        public override bool CanDoMultipleTypes
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Clears Output and, for a known type, adds exactly one image. It needs m_imageX and
        /// m_imageY from ShowDialog; before that, Duplicate is called on null and throws.
        /// </summary>
        public override void Do()
        {
            Output.Clear();
            PlugInData2D image = null;
            // Offsets are read from the ratio control for every type. Math.Round rounds halves to
            // even, so 2.5 becomes 2 and 2.6 becomes 3.
            int offsetX = (int)Math.Round(m_ratioControl.OffsetX);
            int offsetY = (int)Math.Round(m_ratioControl.OffsetY);

            switch (ImgType)
            {
                case ImageType.Amplitude:
                    image = Amplitude(m_imageX, m_imageY, offsetX, offsetY);
                    image.SrcReference = m_imageX.Reference;
                    break;
                case ImageType.Phase:
                    image = Phase(m_imageX, m_imageY, offsetX, offsetY);
                    image.SrcReference = m_imageX.Reference;
                    break;
                case ImageType.Ratio:
                    // Invert swaps numerator and denominator. The offsets are negated because the
                    // offset places the second image relative to the first, so the same alignment
                    // seen from the other image is the opposite shift: OffsetX 2.6 gives 3, or -3
                    // when inverted.
                    bool invert = m_ratioControl.Invert;
                    PlugInData2D outImage = invert ? m_imageY : m_imageX;
                    PlugInData2D inImage = invert ? m_imageX : m_imageY;
                    offsetX = (int)Math.Round(m_ratioControl.OffsetX) * (invert ? -1 : 1);
                    offsetY = (int)Math.Round(m_ratioControl.OffsetY) * (invert ? -1 : 1);
                    double scale = m_ratioControl.Scale;
                    image = Ratio(outImage, inImage, offsetX, offsetY, scale);
                    // The source reference and the name below come from m_imageX even when the
                    // images are swapped.
                    image.SrcReference = m_imageX.Reference;
                    break;
                case ImageType.Subtract:
                    image = Subtract(m_imageX, m_imageY, offsetX, offsetY);
                    image.SrcReference = m_imageX.Reference;
                    break;
                default:
                    // Leaves Output empty, since it was cleared above.
                    return;
            }
            // Gives names such as "Sub(A, B)" for inputs named A and B.
            image.Name = string.Format("{0}({1}, {2})", ShortName, m_imageX.Name, m_imageY.Name);
            Output.Add(image);
        }
        
        public override void Undo()
        {
            throw new NotImplementedException();
        }

        public override System.Windows.Forms.DialogResult ShowDialog(System.Windows.Forms.IWin32Window owner)
        {
            // With fewer than two inputs, the images and m_correlate keep their earlier values.
            if (Input.Count >= 2)
            {
                m_imageX = (PlugInData2D)Input[0];
                m_imageY = (PlugInData2D)Input[1];
                m_correlate = false;
            }
            // Exactly four inputs enables correlation; three inputs behave like two.
            if (Input.Count == 4)
            {
                m_corrX = (PlugInData2D)Input[2];
                m_corrY = (PlugInData2D)Input[3];
                m_correlate = true;
            }

            // A new form is built on each call, bound to this plug-in.
            m_plugInForm = new FormPlugInModify2D(this);
            m_plugInForm.ZRangeIsUnsigned = true;
            m_plugInForm.ZRangeUsesOffset = true;

            // add pushvector event
            if (PushVectorEvent != null)
            {
                // ratio parameter control
                m_ratioControl.PushVectorEvent += new ControlRatio.PushVectorHandler(NotifyPushVector);
                // phase parameter control
                m_phaseControl.PushVectorEvent += new ControlPhase.PushVectorHandler(NotifyPushVector);
            }

            // Stays null when not correlating, and the ratio control receives that null.
            PlugInCrossCorrelate plugIn = null;
            if (m_correlate)
            {
                plugIn = new PlugInCrossCorrelate();
                plugIn.Input = new PlugInDataCollection(new PlugInData2D[] { m_corrX, m_corrY });
                plugIn.Do();
            }

            m_ratioControl.SetCorrelateData(plugIn);
            // Runs once before the form opens so it has a result to show at the start.
            Do();

            // Subscribed after the first Do, so only later edits trigger recomputation. The
            // finally block removes them again; delegate equality compares target and method, so
            // the new delegates match the added ones.
            m_ratioControl.UpdateParameters += new ControlParameters.UpdateParametersHandler(m_paramControl_UpdateParameters);
            m_phaseControl.UpdateParameters += new ControlParameters.UpdateParametersHandler(m_paramControl_UpdateParameters);

            try
            {
                return m_plugInForm.ShowDialog(owner);
            }
            finally
            {
                m_ratioControl.UpdateParameters -= new ControlParameters.UpdateParametersHandler(m_paramControl_UpdateParameters);
                m_phaseControl.UpdateParameters -= new ControlParameters.UpdateParametersHandler(m_paramControl_UpdateParameters);
            }
        }

        public override void Show(System.Windows.Forms.IWin32Window owner)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Recomputes the output and reloads the form's height maps on every parameter change from
        /// either control.
        /// </summary>
        private void m_paramControl_UpdateParameters(ControlParameters sender)
        {
            Do();
            m_plugInForm.AddHeightMaps();
        }
        #endregion

        #region Functions

        /// <summary>
        /// Output is sqrt(x² + y²) of paired pixels and is marked unsigned. Data is indexed
        /// [column][row]. Pixels outside the overlap stay 0.
        /// </summary>
        public static PlugInData2D Amplitude(PlugInData2D imageX, PlugInData2D imageY, int offsetX, int offsetY)
        {
            PlugInData2D image = (PlugInData2D)imageX.Duplicate();
            image.ZRangeIsUnsigned = true;

            // clear the data
            for (int x = 0; x < image.Columns; ++x)
                for (int y = 0; y < image.Rows; ++y)
                    image.Data[x][y] = 0;

            // fill in the overlapping region
            int startY = Math.Max(0, offsetY);
            // Output pixel (x, y) pairs with imageY pixel (x - offsetX, y - offsetY). With imageX
            // 100 columns, imageY 80 and offsetX 30, x runs 30 to 99 against imageY columns 0 to
            // 69. With offsetX -10, x runs 0 to 69 against columns 10 to 79.
            int endY = Math.Min(imageX.Rows, imageY.Rows + offsetY);
            int startX = Math.Max(0, offsetX);
            int endX = Math.Min(imageX.Columns, imageY.Columns + offsetX);
            for (int y = startY; y < endY; ++y)
                for (int x = startX; x < endX; ++x)
                {
                    double xData = imageX.Data[x][y];
                    double yData = imageY.Data[x - offsetX][y - offsetY];
                    image.Data[x][y] = Math.Sqrt(xData * xData + yData * yData);
                }
            return image;
        }
        /// <summary>
        /// Output is atan2(y, x) converted to degrees, so it is signed in (-180, 180]. The units
        /// are set to "deg", and Atan2(0, 0) gives 0. The overlap region is the same as in
        /// Amplitude.
        /// </summary>
        public static PlugInData2D Phase(PlugInData2D imageX, PlugInData2D imageY, int offsetX, int offsetY)
        {
            PlugInData2D image = (PlugInData2D)imageX.Duplicate();
            image.DataType = "Phase";
            image.DataTypeLabel = "Phase";
            image.ZRangeIsUnsigned = false;
            image.MetricZ = "deg";

            // clear the data
            for (int x = 0; x < image.Columns; ++x)
                for (int y = 0; y < image.Rows; ++y)
                    image.Data[x][y] = 0;

            // fill in the overlapping region
            int startY = Math.Max(0, offsetY);
            int endY = Math.Min(imageX.Rows, imageY.Rows + offsetY);
            int startX = Math.Max(0, offsetX);
            int endX = Math.Min(imageX.Columns, imageY.Columns + offsetX);
            for (int y = startY; y < endY; ++y)
                for (int x = startX; x < endX; ++x)
                {
                    image.Data[x][y] = 180.0 / Math.PI * Math.Atan2(imageY.Data[x - offsetX][y - offsetY], imageX.Data[x][y]);
                }
            return image;
        }

        /// <summary>
        /// Output is scale * A / B over the overlap. Because the arithmetic is double, a zero in
        /// imageB gives infinity or NaN instead of throwing. The output keeps imageA's size and
        /// other settings.
        /// </summary>
        public static PlugInData2D Ratio(PlugInData2D imageA, PlugInData2D imageB, int offsetX, int offsetY, double scale)
        {
            PlugInData2D image = (PlugInData2D)imageA.Duplicate();

            double scaleRatio;
            // The units take any prefix difference between the two inputs. The factor that
            // UnitsRatio leaves in scaleRatio is folded into the caller's scale.
            image.MetricZ = UnitsRatio(imageA.MetricZ, imageB.MetricZ, out scaleRatio);
            // Matching metrics give empty units and the plain label "Ratio"; otherwise the label
            // is, for example, "Ratio (unit)".
            image.DataType = string.IsNullOrWhiteSpace(image.MetricZ) ? "Ratio" : string.Format("Ratio ({0})", image.MetricZ);

            scale *= scaleRatio;

            // clear the data
            for (int x = 0; x < image.Columns; ++x)
                for (int y = 0; y < image.Rows; ++y)
                    image.Data[x][y] = 0;

            // fill in the overlapping region
            int startY = Math.Max(0, offsetY);
            int endY = Math.Min(imageA.Rows, imageB.Rows + offsetY);
            int startX = Math.Max(0, offsetX);
            int endX = Math.Min(imageA.Columns, imageB.Columns + offsetX);
            for (int y = startY; y < endY; ++y)
                for (int x = startX; x < endX; ++x)
                {
                    image.Data[x][y] = scale * imageA.Data[x][y] / imageB.Data[x - offsetX][y - offsetY];
                }
            return image;
        }


        /// <summary>
        /// Output is x - y over the overlap, marked signed since differences can be negative.
        /// </summary>
        public static PlugInData2D Subtract(PlugInData2D imageX, PlugInData2D imageY, int offsetX, int offsetY)
        {
            PlugInData2D image = (PlugInData2D)imageX.Duplicate();
            image.ZRangeIsUnsigned = false;

            // clear the data
            for (int x = 0; x < image.Columns; ++x)
                for (int y = 0; y < image.Rows; ++y)
                    image.Data[x][y] = 0;

            // fill in the overlapping region
            int startY = Math.Max(0, offsetY);
            int endY = Math.Min(imageX.Rows, imageY.Rows + offsetY);
            int startX = Math.Max(0, offsetX);
            int endX = Math.Min(imageX.Columns, imageY.Columns + offsetX);
            for (int y = startY; y < endY; ++y)
                for (int x = startX; x < endX; ++x)
                {
                    double xData = imageX.Data[x][y];
                    double yData = imageY.Data[x - offsetX][y - offsetY];
                    image.Data[x][y] = xData - yData;
                }
            return image;
        }

        /// <summary>
        /// Splits each unit string into prefix and metric. Different metrics give "prefix
        /// metric/metric"; matching metrics cancel, giving an empty string with scale set to the
        /// prefix ratio. For example, a numerator prefix scale of 1000 over a denominator of 1
        /// gives 1000. If some prefix has exactly that scale, it is written into the unit and scale
        /// is 1; otherwise the unit has no prefix and scale is 1000.
        /// </summary>
        public static string UnitsRatio(string numeratorString, string denominatorString, out double scale)
        {
            Prefix nPrefix = DataUnit.GetPrefix(numeratorString);
            Metric.Metric nMetric = DataUnit.GetMetric(numeratorString);
            double nScale = DataUnit.PrefixScale[(int)nPrefix];

            Prefix dPrefix = DataUnit.GetPrefix(denominatorString);
            Metric.Metric dMetric = DataUnit.GetMetric(denominatorString);
            double dScale = DataUnit.PrefixScale[(int)dPrefix];

            if (nMetric != dMetric)
            {
                double scaleRatio = nScale / dScale;
                Prefix ratioPrefix;
                try
                {
                    // use the prefix whose scale matches the ratio of the scales
                    ratioPrefix = Enum.GetValues(typeof(Prefix)).Cast<Prefix>().First(p => DataUnit.PrefixScale[(int)p] == scaleRatio);
                    scale = 1.0;
                }
                catch
                {
                    // no matching prefix, keep the scale in the data
                    ratioPrefix = Prefix.None;
                    scale = scaleRatio;
                }
                return string.Format("{0}{1}/{2}", DataUnit.GetPrefixString(ratioPrefix), DataUnit.GetMetricString(nMetric), DataUnit.GetMetricString(dMetric));
            }

            scale = nScale / dScale;
            return string.Empty;
        }
        #endregion

        #region Public Members
        /// <summary>
        /// Raised with the magnitude and bearing forwarded from the ratio and phase controls.
        /// </summary>
        public delegate void PushVectorHandler(double magnitude, double bearing);
        public event PushVectorHandler PushVectorEvent;
        #endregion

        #region Private Members

        /// <summary>
        /// Replaced by a new form on each ShowDialog call; AddHeightMaps is called on it after each
        /// recomputation.
        /// </summary>
        private FormPlugInModify2D m_plugInForm;

        // input for correlation
        private PlugInData2D m_corrX = null, m_corrY = null;

        // input images
        private PlugInData2D m_imageX = null, m_imageY = null;

        // is correlation can be done during ratio
        private bool m_correlate = false;

        /// <summary>
        /// Created once per plug-in, so their settings persist across dialogs. Do reads offsets,
        /// invert and scale from the ratio control.
        /// </summary>
        private ControlRatio m_ratioControl = new ControlRatio();
        private ControlPhase m_phaseControl = new ControlPhase();

        /// <summary>
        /// Prefix used in the output image name built by Do.
        /// </summary>
        private string ShortName
        {
            get
            {
                switch (ImgType)
                {
                    case ImageType.Amplitude: return "Amp";
                    case ImageType.Phase: return "Phase";
                    case ImageType.Ratio: return "Ratio";
                    case ImageType.Subtract: return "Sub";
                    default: throw new Exception("Unknown image arithmetic type.");
                }
            }
        }

        private void NotifyPushVector(double magnitude, double bearing)
        {
            // Copied to a local first so that an unsubscription between the null check and the
            // call cannot leave a null to invoke.
            PushVectorHandler handler = PushVectorEvent;
            if (handler != null)
                handler(magnitude, bearing);
        }
        #endregion
    }
}
