/*
 * Extends the one-dimensional series with infrared extras: optional polarization angle and
 * attenuation, a background table, interferogram sets keyed by wavenumber, and RMS residuals. The
 * Has* properties report which extras are present. Cloning reuses the base copy for the series and
 * then assigns the extras, so a clone refers to the same background, interferogram and residual
 * objects as its source. A nested dictionary type gives the interferogram maps an XML form of
 * repeated item elements, each holding a key and a value.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lorvovia.PlugIns
{
    public class PlugInData1DIR : PlugInData1D, ICloneable
    {
        /// <summary>
        /// Null when no angle is present, and HasPolarization tests exactly that; Attenuation works
        /// the same way with HasAttenuation.
        /// </summary>
        public System.Nullable<double> PolarizationAngle;
        public System.Nullable<double> Attenuation;

        /// <summary>
        /// Null means there is no background, which is what HasBackground tests.
        /// </summary>
        public IRBackground background;
        public SNOMInterferogramData interferograms;

        public string ResidualsUnits;
        /// <summary>
        /// HasRmsResiduals treats both a null array and an empty array as absent.
        /// </summary>
        public double[] RmsResiduals;

        public class IRBackground
        {
            public double[] table;
            public string units = string.Empty;
        }

        public class SNOMInterferogramData
        {
            public double sweepStart;
            public double sweepEnd;
            public string dataSignal;
            public int acqPoints;
            public SerializableDictionary<double, double[]> TestData;   // index is wavenumber, value is interferogram value (n-signed)
            public SerializableDictionary<double, double[]> RefData;    // index is wavenumber, value is interferogram value (n-signed)
        }

        public PlugInData1DIR()
            : base()
        {
        }

        public PlugInData1DIR(int size)
            : base(size)
        {
        }

        public PlugInData1DIR(int size, double start, double resolution)
            : base(size, start, resolution)
        {
        }

        public PlugInData1DIR(double[] data)
            : base(data)
        {
        }

        public PlugInData1DIR(double[] data, double start, double resolution)
            : base(data, start, resolution)
        {
        }

        /// <summary>
        /// Because obj is a PlugInData1DIR, overload resolution picks Copy(PlugInData1DIR), so the
        /// IR extras are copied along with the series.
        /// </summary>
        public PlugInData1DIR(PlugInData1DIR obj)
            : this()
        {
            Copy(obj);
        }

        public bool HasPolarization => PolarizationAngle.HasValue;

        public bool HasAttenuation => Attenuation.HasValue;

        public bool HasBackground => background != null;
        public bool HasInterferograms => interferograms != null;
        public bool HasRmsResiduals => RmsResiduals != null && RmsResiduals.Length > 0;

        public override PlugInData Duplicate()
        {
            // Goes through Clone, so both entry points build the copy the same way.
            return this.Clone() as PlugInData;
        }

        public override object Clone()
        {
            return new PlugInData1DIR(this);
        }

        public void Copy(PlugInData1DIR obj)
        {
            obj.CopyTo(this);
        }

        public void CopyTo(PlugInData1DIR newData)
        {
            // Copies the series and its metadata first; the following lines only add the IR
            // extras.
            base.CopyTo(newData);
            newData.PolarizationAngle = this.PolarizationAngle;
            newData.Attenuation = this.Attenuation;
            // These lines assign the same objects rather than copies, so later changes to the
            // background table, the interferograms or the residual array show in both instances.
            newData.background = this.background;
            newData.interferograms = this.interferograms;
            newData.ResidualsUnits = this.ResidualsUnits;
            newData.RmsResiduals = this.RmsResiduals;
        }

        #region IXmlSerialzable class

        /// <summary>
        /// Dictionary that XmlSerializer can write, since XmlSerializer does not handle IDictionary
        /// types. Entries are written as item elements, each with a key child and a value child.
        /// </summary>
        [XmlRoot("dictionary")]
        public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
        {
            #region IXmlSerializable Members
            public System.Xml.Schema.XmlSchema GetSchema()
            {
                // No schema is supplied; XmlSerializer calls ReadXml and WriteXml directly.
                return null;
            }

            public void ReadXml(System.Xml.XmlReader reader)
            {
                XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
                XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

                // An empty element such as <dictionary/> has no end tag, so it is consumed and the
                // method returns with the dictionary unchanged.
                bool wasEmpty = reader.IsEmptyElement;
                reader.Read();

                if (wasEmpty)
                    return;

                // Reads item elements until it reaches the wrapper's end tag. Each item must hold
                // key and then value, in that order.
                while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
                {
                    reader.ReadStartElement("item");

                    reader.ReadStartElement("key");
                    TKey key = (TKey)keySerializer.Deserialize(reader);
                    reader.ReadEndElement();

                    reader.ReadStartElement("value");
                    TValue value = (TValue)valueSerializer.Deserialize(reader);
                    reader.ReadEndElement();

                    // Add throws on a duplicate key, so a stream with a repeated key fails to
                    // read.
                    this.Add(key, value);

                    reader.ReadEndElement();
                    // Skips whitespace so that the loop test sees either the next item or the
                    // closing tag.
                    reader.MoveToContent();
                }
                // Consumes the wrapper's end tag, leaving the reader just past this element.
                reader.ReadEndElement();
            }

            public void WriteXml(System.Xml.XmlWriter writer)
            {
                XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
                XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

                // Writes only the items; the enclosing element is written by the caller.
                foreach (TKey key in this.Keys)
                {
                    writer.WriteStartElement("item");

                    writer.WriteStartElement("key");
                    keySerializer.Serialize(writer, key);
                    writer.WriteEndElement();

                    writer.WriteStartElement("value");
                    TValue value = this[key];
                    valueSerializer.Serialize(writer, value);
                    writer.WriteEndElement();

                    writer.WriteEndElement();
                }
            }

            public static SerializableDictionary<TKey, TValue> DeepCopy(Dictionary<TKey, TValue> dictionary)
            {
                SerializableDictionary<TKey, TValue> copy = new SerializableDictionary<TKey, TValue>();

                // Arrays implement ICloneable, so with double[] values each value array is copied,
                // while double keys are copied by value in any case.
                bool keysCloneable = typeof(ICloneable).IsAssignableFrom(typeof(TKey));
                bool valuesCloneable = typeof(ICloneable).IsAssignableFrom(typeof(TValue));

                foreach (var pair in dictionary)
                {
                    TKey key = default(TKey);
                    TValue value = default(TValue);

                    if (keysCloneable)
                        key = (TKey)((ICloneable)pair.Key).Clone();
                    else
                        key = pair.Key;

                    // Null values stay null; keys are never null in a Dictionary.
                    if (valuesCloneable && pair.Value != null)
                        value = (TValue)((ICloneable)pair.Value).Clone();
                    else
                        value = pair.Value;

                    copy.Add(key, value);
                }

                return copy;
            }
           
            #endregion
        }
        #endregion
    }
}
