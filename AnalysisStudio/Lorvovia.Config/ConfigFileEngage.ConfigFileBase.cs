/*
 * Provides shared loading, saving and text-parsing for configuration classes, plus list-backed
 * key/value types that XmlSerializer can write, which it cannot do for Dictionary. A config class
 * derives from ConfigFile<T> with itself as T. The first use of Config runs Load, which reads the
 * file, falls back to defaults, calls Validate and then Update, and writes the file back. The
 * static Parse helpers turn user text into booleans, trigger inputs, edges and durations, and
 * throw on text they cannot interpret.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Lorvovia.Metric;
using AnalysisStudio;
using AnalysisStudio.AFM;

namespace Lorvovia.Config
{
	[Serializable]
	public class KeyValuePairSerializable<K, V>
	{
		public KeyValuePairSerializable(){}
		public KeyValuePairSerializable(K key, V value)
		{
			Key = key;
			Value = value;
		}
	
		[XmlElement("Key")]
		public K Key { get; set; }
		[XmlElement("Value")]
		public V Value { get; set; }
	}

	[Serializable]
	[XmlRoot("DictionarySerializable")]
	public class DictionarySerializable<K, V>
	{
		public DictionarySerializable()
		{
			Items = new System.Collections.Generic.List<KeyValuePairSerializable<K, V>>();
		}

		[XmlElement("Item")]
		public System.Collections.Generic.List<KeyValuePairSerializable<K, V>>
			Items { get; set; }

		[XmlIgnore]
		public V this[K index]
		{
			get
			{
				// Linear search by Key.Equals; if Add has put in duplicate keys the first match
				// wins, and a missing key throws a plain Exception rather than
				// KeyNotFoundException.
				if (Items.Any(x => x.Key.Equals(index)))
					return Items.Find(x => x.Key.Equals(index)).Value;
				throw new Exception("Key not found in serializable dictionary");
			}
		}

		public void Add(KeyValuePairSerializable<K, V> entry) { Items.Add(entry); }

		public System.Collections.Generic.List<K> GetKeys() { return Items.Select(x => x.Key).ToList(); }
		public System.Collections.Generic.List<V> GetValues() { return Items.Select(x => x.Value).ToList(); }
	}

	public abstract class ConfigFile<T> where T : ConfigFile<T>, new()
	{
		/// <summary>
		/// Initialized when ConfigFile&lt;T&gt; is first touched for a given T, so the file is read
		/// once per derived type until Reload replaces the instance.
		/// </summary>
		static T instance = Load();

		public abstract string GetFilename();

		protected static T Load()
		{
			// A throwaway instance is built only to ask for the file name, so the name comes from
			// the type's defaults, not from the loaded file.
			string filename = new T().GetFilename();
			T config = default(T);
			if (File.Exists(Program.FilePath(filename)))
			{
				try
				{
					using (FileStream stream = new FileStream(Program.FilePath(filename), FileMode.Open, FileAccess.Read))
					{
						var serializer = new XmlSerializer(typeof(T));
						config = (T)serializer.Deserialize(stream);
					}
				}
				catch (Exception e)
				{
					// GIGO: File exists but it's sucha piece of trash that we couldn't get anything valid out of it.
					// Tell the user.

					Program.ShowErrorMessage(new Exception(string.Format("Error reading '{0}'", filename), e), "Configuration Error");

					// On a parse failure the defaults are returned without Update or Serialize, so
					// the unreadable file is left on disk unchanged; if construction fails, config
					// stays null.
					try
					{
						config = new T();
						config.Validate();
					}
					catch (Exception e1)
					{
						Program.ShowErrorMessage(e1, "Oops");
					}

					return config;
				}
			}
			else config = new T();

			if (config != null)
			{
				// Validate runs before Update, and the written file then reflects both, plus
				// defaults for elements the file lacked.
				config.Validate();
				config.Update();
				config.Serialize(filename);
			}

			return config;
		}
		public static T Config { get { return instance; } }

		public static void Reload() { instance = Load(); }
		public static void Serialize() { Config.Serialize(Config.GetFilename()); }

		public void Serialize(string filename)
		{
			// The lock only orders writes made through this same instance. The XML is built in
			// name~ and then swapped in, so a failed write leaves the previous file in place; for
			// Engage.config this means Engage.config~ and a short-lived Engage.config# backup.
			lock (this)
			{
				string outf = Program.FilePath(filename);
				string bak = outf + "#";
				string tmp = outf + "~";

				try
				{
					using (var stream = new FileStream(tmp, FileMode.Create, FileAccess.Write))
					using (var serfile = new StreamWriter(stream, Encoding.Unicode))
					{
						var serializer = new XmlSerializer(GetType());
						serializer.Serialize(serfile, this);
					}

					if (File.Exists(outf)) // may not if this is the first time writing the file
						File.Replace(tmp, outf, bak);
					else // no file to back up or overwrite
						File.Move(tmp, outf);

					if (File.Exists(bak))
						File.Delete(bak);
				}
				catch (Exception e1)
				{
					Program.ShowErrorMessage(string.Format("There was a problem writing to the file, '{0}'.\n\n{1}", filename, e1.Message), "Configuration File Error");
				}
				finally
				{
					try
					{
						if (File.Exists(tmp))
							File.Delete(tmp);
					}
					catch { }
				}
			}
		}

		public virtual void Validate() { }

		public virtual void Update() { }

		public static bool ParseEnable(string strEnable)
		{
			if (string.IsNullOrWhiteSpace(strEnable))
				throw new ArgumentNullException("Enable", "Specified enable string may not be null.");

			string[] enableStrings = { "true", "enable", "enabled", "yes", "1" };
			string[] disableStrings = { "false", "disable", "disabled", "no", "0" };

			// Input is lowercased but not trimmed; "Yes" gives true, while "off" is in neither
			// list and throws ArgumentOutOfRangeException.
			string str = strEnable.ToLower();

			if (enableStrings.Contains(str))
				return true;

			if (disableStrings.Contains(str))
				return false;

			throw new ArgumentOutOfRangeException("Enable", strEnable, "Unable to interpret specified string.  Try 'true' or 'false'.");
		}

		public static TriggerIn ParseTrigger(string strTrig)
		{
			if (string.IsNullOrWhiteSpace(strTrig))
				throw new ArgumentNullException("Trigger", "Specified trigger string may not be empty.");

			string[] ttlStrings = { "ttl", "d", "trig", };
			string[] softwareStrings = { "soft", "software", "disable", "disabled", "off", "no", "none", "false" };

			string trigStr = strTrig.ToLower().Trim();

			if (softwareStrings.Contains(trigStr))
				return TriggerIn.Soft;

			int indexNumber;
			// The text from the first digit onward must parse as an int, and the part before it
			// must be empty or one of ttl, d or trig. "TTL2" splits at index 3 into "ttl" and 2,
			// giving TTL2, and "3" gives TTL3. "ttl 2" fails on its prefix and "ttl9" reaches the
			// final throw.
			if ((indexNumber = trigStr.IndexOfAny("0123456789".ToCharArray())) >= 0)
			{
				int number = int.Parse(trigStr.Substring(indexNumber));
				if (indexNumber == 0 || ttlStrings.Contains(trigStr.Substring(0, indexNumber)))
					switch (number)
					{
						case 0: return TriggerIn.TTL0;
						case 1: return TriggerIn.TTL1;
						case 2: return TriggerIn.TTL2;
						case 3: return TriggerIn.TTL3;
						case 4: return TriggerIn.TTL4;
					}
			}

			throw new ArgumentOutOfRangeException("Trigger", strTrig, "Unable to interpret specified string.");
		}

		public static TTLEdge ParseEdge(string strEdge)
		{
			if (string.IsNullOrWhiteSpace(strEdge))
				throw new ArgumentNullException("TriggerEdge", "Specified trigger-edge string may not be empty.");

			string[] risingStrings = { "rise", "rising", "hi", "high", "pos", "positive" };
			string[] fallingStrings = { "fall", "falling", "lo", "low", "neg", "negative" };
			string[] bothStrings = { "both", "any", "all" };

			bool rs = false;
			bool fs = false;

			// Tokens split on | or & are checked one by one and unrecognised tokens are ignored,
			// so "rise|fall" and "any" give Both, "low & junk" gives Falling, and only text with
			// no recognised token throws.
			foreach (string s in strEdge.Trim().ToLower()
								 .Split(new char[] { '|', '&' })
								 .Select(s => s.Trim())
								 .Where(x => !string.IsNullOrWhiteSpace(x)))
			{
				rs |= risingStrings .Contains(s);
				fs |= fallingStrings.Contains(s);

				if ((rs && fs) || bothStrings.Contains(s))
					return TTLEdge.Both;
			}

			if (rs)
				return TTLEdge.Rising;
			if (fs)
				return TTLEdge.Falling;

			throw new ArgumentOutOfRangeException("TriggerEdge", strEdge, "Unable to interpret specified string.");
		}

		public static double ParseDuration(string strDuration)
		{
			if (string.IsNullOrWhiteSpace(strDuration))
				throw new ArgumentNullException("strDuration", "Duration representation string may not be null.");

			strDuration = strDuration.Trim();
			// Text starting with PT is read as an XML Schema duration, so "PT1M30S" becomes 90
			// seconds; anything else is parsed by DataValue with a seconds template and no range
			// limit.
			if ((strDuration.Length > 2)
				&& string.Equals("PT", new string(strDuration.Take(2).ToArray()), StringComparison.InvariantCultureIgnoreCase))
				return XmlConvert.ToTimeSpan(strDuration).TotalSeconds;
			return new Lorvovia.Metric.DataValue("0 s", double.NegativeInfinity, double.PositiveInfinity) { String = strDuration }.Value;
		}

		public static TimeSpan ParseTimeSpan(string strDuration)
		{
			if (string.IsNullOrWhiteSpace(strDuration))
				throw new ArgumentNullException("strDuration", "Duration representation string may not be null.");

			strDuration = strDuration.Trim();
			if ((strDuration.Length > 2)
				&& string.Equals("PT", new string(strDuration.Take(2).ToArray()), StringComparison.InvariantCultureIgnoreCase))
				return XmlConvert.ToTimeSpan(strDuration);
			return TimeSpan.FromSeconds(new Lorvovia.Metric.DataValue("0 s", double.NegativeInfinity, double.PositiveInfinity) { String = strDuration }.Value);
		}
	}
}
