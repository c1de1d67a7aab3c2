/*
 * Defines the XML-serializable IR document: a subclass of the base document with a root element
 * named Document, a fixed document kind of "IR", and one public collection per kind of content
 * (height maps, images, several spectrum kinds, channel views, backgrounds and channel lists),
 * each written as a named XML array. The plug-in types the document registers come from a static
 * builder, and the RegisteredTypes override hands back that builder's result.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

using Lorvovia.Metric;
using Lorvovia.AXD;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis;

using AnalysisStudio.Document;
using AnalysisStudio.Document.Calibration;

using NationalInstruments.UI;
using Lorvovia.Plot;

namespace AnalysisStudio
{
    [XmlRoot("Document", Namespace = "www.anasysinstruments.com", IsNullable=false)]
    public class DocumentFileAXDIR : Lorvovia.AXD.Document
    {
        /// <summary>
        /// Constant for this class and has no setter, so it identifies the document kind rather
        /// than holding loaded state.
        /// </summary>
        [XmlAttribute]
        public override string DocType
        {
            get { return "IR"; }
        }

        /// <summary>
        /// Builds a new array on every call from a fixed list of nineteen plug-in types: the base,
        /// modify, view and data families first, then the concrete processing steps. Being static,
        /// it can be called without a document instance, and a type left out here is also absent
        /// from what RegisteredTypes returns.
        /// </summary>
        public static Type[] CreateRegisteredTypesList()
        {
            List<Type> returnTypes = new List<Type>()
            {
                typeof(PlugIn),
                typeof(PlugInModify),
                typeof(PlugInModify1D),
                typeof(PlugInView),
                typeof(PlugInView1D),
                typeof(PlugInData),
                typeof(PlugInDataValue),
                typeof(PlugInData1D),
                typeof(PlugInDataChain),
                typeof(PlugInGaussianWindow),
                typeof(PlugInFFT),
                typeof(PlugInGaussianPeakFind),
                typeof(PlugInGaussianPeakFindAmplitude),
                typeof(PlugInPeakToPeak),
                typeof(PlugInOffsetConstant),
                typeof(PlugInIntegral),
                typeof(PlugInAverageValue),
                typeof(PlugInRMSAmplitude),
                typeof(PlugInCutSegment)
            };

            return returnTypes.ToArray();
        }

        /// <summary>
        /// Delegates to the static builder, so instance and static callers get the same list of
        /// types.
        /// </summary>
        public override Type[] RegisteredTypes()
        {
            return DocumentFileAXDIR.CreateRegisteredTypesList();
        }

        /// <summary>
        /// Every collection is created by its field initializer, so a new document starts with
        /// empty collections rather than null ones. The XmlArray name sets the element name and may
        /// differ from the field name, for example PointSpectra is stored under SNOMSpectra and
        /// OpusSpectra under OPUSSpectra.
        /// </summary>
        [XmlArray("HeightMaps")]
        public AXDCollection<HeightMap> HeightMaps = new AXDCollection<HeightMap>();

        [XmlArray("Images")]
        public AXDCollection<Image> Images = new AXDCollection<Image>();

        [XmlArray("Spectra")]
        public AXDCollection<IRSpectra> Spectra = new AXDCollection<IRSpectra>();

        [XmlArray("RenderedSpectra")]
        public AXDCollection<IRRenderedSpectra> RenderedSpectra = new AXDCollection<IRRenderedSpectra>();

        [XmlArray("SNOMSpectra")]
        public AXDCollection<AXDSNOMSpectrum> PointSpectra = new AXDCollection<AXDSNOMSpectrum>();

        [XmlArray("OPUSSpectra")]
        public AXDCollection<AXDOpusFtirSpectrum> OpusSpectra = new AXDCollection<AXDOpusFtirSpectrum>();

        [XmlArray("SpectraChannelViews")]
        public AXDCollection<IRSpectraChannelView> SpectraChannelViews = new AXDCollection<IRSpectraChannelView>();

        [XmlArray("Backgrounds")]
        public AXDCollection<AnalysisStudio.Document.Calibration.IRBackground> Backgrounds = new AXDCollection<AnalysisStudio.Document.Calibration.IRBackground>();

        [XmlArray("AFMChannelViews")]
        public AXDCollection<AFMChannelView> AFMChannelViews = new AXDCollection<AFMChannelView>();

        [XmlArray("AFMUIhannels")]
        public AXDCollection<AFMUIChannel> AFMUIChannels = new AXDCollection<AFMUIChannel>();

        [XmlArray("AFMMarkerChannels")]
        public AXDCollection<AFMUIChannel> AFMMarkerChannels = new AXDCollection<AFMUIChannel>();


        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the object when
        /// reading; the field initializers above do all the setup.
        /// </summary>
        public DocumentFileAXDIR()
        {
            
        }
    }
}
