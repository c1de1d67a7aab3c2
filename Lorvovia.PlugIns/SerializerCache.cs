using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Lorvovia.PlugIns
{
    /// <summary>
    /// Keeps one XmlSerializer for each combination of root type and ordered extra-type list,
    /// creating it on first request and returning the stored instance afterwards.
    /// </summary>
    public static class SerializerCache
    {
        private static Dictionary<string, Object> m_cache = new Dictionary<string, Object>();

        public static XmlSerializer GetXmlSerializer(Type type, Type[] extraTypes)
        {
            // For example, PlugInDataChain with extra type PlugInData1D gives
            // "Lorvovia.PlugIns.PlugInDataChainLorvovia.PlugIns.PlugInData1D". The same types
            // listed in a different order get a separate entry.
            string key = ToKey(type, extraTypes);

            Object cached = null;
            if (m_cache.TryGetValue(key, out cached))
            {
                if (cached is XmlSerializer)
                    return cached as XmlSerializer;
            }

            // The XmlSerializer(Type, Type[]) constructor does not reuse its generated
            // serialization code, so keeping one instance per key avoids generating it again.
            cached = new XmlSerializer(type, extraTypes);
            m_cache.Add(key, cached);

            return cached as XmlSerializer;       
        }

        private static string ToKey(Type type, Type[] extraTypes)
        {
            string key = type.ToString();
            // extraTypes must not be null; an empty array makes the key just the root type's name.
            foreach (Type t in extraTypes)
                key += t.ToString();
            return key;
        }
    }
}
