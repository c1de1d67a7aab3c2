using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Xml.Serialization;

namespace AnalysisStudio
{
    static class SerializerCache
    {
        private static Dictionary<string, object> m_cache = new Dictionary<string, object>();

        /// <summary>
        /// Get a cached XmlSerializer.  This returns an object that has been constructed
        /// from the given type(s) for serialization/deserailization.  The object will be
        /// created if it does not already exist.  The lookup is based on the combination
        /// of the two types and consumes very little overhead.
        /// </summary>
        /// <param name="type">The base type</param>
        /// <param name="extraTypes">Any other types that may be serialized/deserialized</param>
        /// <returns></returns>
        public static XmlSerializer GetXmlSerializer(System.Type type, System.Type[] extraTypes)
        {
            string key = ToKey(type, extraTypes);
            object tempObject = null;
            if (m_cache.TryGetValue(key, out tempObject) && tempObject is XmlSerializer)
                return tempObject as XmlSerializer;

            // This XmlSerializer constructor builds a fresh serialization assembly on every call
            // and the framework does not reuse it, so each type combination is constructed once
            // and kept here.
            tempObject = new XmlSerializer(type, extraTypes);
            m_cache.Add(key, tempObject);
            return (tempObject as XmlSerializer);
        }

        private static string ToKey(System.Type type, System.Type[] extraTypes)
        {
            string key = type.ToString();
            // Order counts: the same extra types in another order give a new key and a new
            // serializer. A null array throws.
            foreach (System.Type extraType in extraTypes)
                key += extraType.ToString();
            return key;
        }
    }
}
