/*
 * A Dictionary that XmlSerializer can read and write: each entry becomes an item element holding
 * key and value elements, whose contents come from separate XmlSerializers for the key and value
 * types. ReadXml consumes the same layout and adds entries to whatever the dictionary already
 * holds. DeepCopy builds a new instance, cloning the keys and values that implement ICloneable.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Lorvovia.Utilities
{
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

      // Checked before Read, because for a self-closing element Read moves past it and there is no
      // end tag to consume.
      bool wasEmpty = reader.IsEmptyElement;
      reader.Read();

      if (wasEmpty)
      {
        return;
      }

      // Stops at the wrapper's end tag. MoveToContent skips whitespace between items, so this
      // check sees the next element or the end tag.
      while (reader.NodeType != XmlNodeType.EndElement)
      {
        reader.ReadStartElement("item");

        reader.ReadStartElement("key");
        TKey key = (TKey)keySerializer.Deserialize(reader);
        reader.ReadEndElement();
        reader.ReadStartElement("value");
        TValue value = (TValue)valueSerializer.Deserialize(reader);
        reader.ReadEndElement();
        // Add throws on a duplicate key, so a repeated key in the XML aborts the read.
        this.Add(key, value);

        reader.ReadEndElement();
        reader.MoveToContent();
      }
      reader.ReadEndElement();
    }

    public void WriteXml(XmlWriter writer)
    {
      XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
      XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

      // No wrapper element is written here, because XmlSerializer writes the outer element itself
      // around WriteXml.
      foreach (TKey key in this.Keys)
      {
        writer.WriteStartElement("item");

        writer.WriteStartElement("key");
        keySerializer.Serialize(writer, key);
        writer.WriteEndElement();

        writer.WriteStartElement("value");
       //this[key] is the value
        TValue value = this[key];

        valueSerializer.Serialize(writer, value);
        writer.WriteEndElement();

        writer.WriteEndElement();
      }
    }

    public static SerializableDictionary<TKey, TValue> DeepCopy(Dictionary<TKey, TValue> dictionary)
    {
      SerializableDictionary<TKey, TValue> newDict = new SerializableDictionary<TKey, TValue>();
      bool keyIsCloneable = typeof(ICloneable).IsAssignableFrom(typeof(TKey));
      bool valueIsCloneable = typeof(ICloneable).IsAssignableFrom(typeof(TValue));

      foreach (var kvp in dictionary)
      {
        TKey newKey = default(TKey);
        TValue newVal = default(TValue);

        // Keys are cloned with no null check. Values are cloned only when non-null and are
        // otherwise copied as they are. Keys and values that are not cloneable are shared with the
        // source dictionary.
        if (keyIsCloneable)
          newKey = (TKey)((ICloneable)kvp.Key).Clone();
        else
          newKey = kvp.Key;
        if (valueIsCloneable && kvp.Value != null)
          newVal = (TValue)((ICloneable)kvp.Value).Clone();
        else
          newVal = kvp.Value;

        newDict.Add(newKey, newVal);
      }
      return newDict;
    }
  }
}
