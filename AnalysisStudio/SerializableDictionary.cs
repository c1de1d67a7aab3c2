/*
 * Lets a generic Dictionary pass through XmlSerializer by implementing IXmlSerializable: each
 * entry becomes an item element holding key and value elements, whose contents come from nested
 * XmlSerializers for TKey and TValue. ReadXml parses exactly that layout back, and DeepCopy builds
 * a separate instance, cloning ICloneable keys and values.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace AnalysisStudio
{
    /// <summary>
    /// Dictionary that can be written to and read from XML as a list of key/value items.
    /// </summary>
    [XmlRoot("dictionary")]
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            // The flag has to be read before Read moves past the start tag; a self-closed
            // dictionary element has no end tag, so the method returns without consuming one.
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();

            if (wasEmpty)
                return;

            // Each pass consumes one whole item, then MoveToContent skips whitespace so this check
            // sees either the next item or the wrapper's end tag.
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.ReadStartElement("item");

                reader.ReadStartElement("key");
                TKey key = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();

                reader.ReadStartElement("value");
                TValue value = (TValue)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();

                // Dictionary.Add throws on a key already read, so duplicate keys in the XML fail
                // the load.
                this.Add(key, value);

                reader.ReadEndElement();
                reader.MoveToContent();
            }
            reader.ReadEndElement();
        }

        /// <summary>
        /// Writes only the items; the surrounding element comes from the caller. With string keys
        /// and int values, an entry "a" to 1 becomes an item whose key holds a string element with
        /// a and whose value holds an int element with 1.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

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

        /// <summary>
        /// Creates a copy of the passed in dictionary, cloning keys and values where they support it.
        /// </summary>
        public static SerializableDictionary<TKey, TValue> DeepCopy(Dictionary<TKey, TValue> dictionary)
        {
            SerializableDictionary<TKey, TValue> copy = new SerializableDictionary<TKey, TValue>();
            // Cloning depends on the declared type parameters, not on runtime types, and the copy
            // uses the default key comparer whatever the source used.
            bool cloneKeys = typeof(ICloneable).IsAssignableFrom(typeof(TKey));
            bool cloneValues = typeof(ICloneable).IsAssignableFrom(typeof(TValue));

            foreach (KeyValuePair<TKey, TValue> pair in dictionary)
            {
                TKey key;
                TValue value;

                if (cloneKeys)
                    key = (TKey)((ICloneable)pair.Key).Clone();
                else
                    key = pair.Key;

                // Null values are copied as null rather than cloned.
                if (cloneValues && pair.Value != null)
                    value = (TValue)((ICloneable)pair.Value).Clone();
                else
                    value = pair.Value;

                copy.Add(key, value);
            }
            return copy;
        }
    }
}
