/*
 * Collects demodulator samples from the hardware API into buffers kept per signal. Callers
 * register channels with a trigger and an optional rate. StreamStart then fixes the distinct node
 * paths, saves the current settings, applies the stream settings, subscribes, drains stale data
 * and starts a background thread. That thread polls the API and appends values under the pending
 * lock, and consumers read or discard them by signal name. StreamStop ends the thread and
 * unsubscribes, writing back saved rates and setting overridden triggers to Continuous. A
 * disconnect event stops streaming and drops the API object.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace AnalysisStudio.Sweep
{
	internal class ZurichDataStream
	{
		/// <summary>
		/// Values are read from and written to each node's TRIGGER setting as integers; they are
		/// bit flags.
		/// </summary>
		public enum Trigger
		{
			Continuous = 0,
			DIO0_Rising = 0x1,
			DIO0_Falling = 0x2,
			DIO1_Rising = 0x4,
			DIO1_Falling = 0x8,
			DIO0_High = 0x10,
			DIO0_Low = 0x20,
			DIO1_High = 0x40,
			DIO1_Low = 0x80,
			DIO16_Rising = 0x100,
			DIO17_Rising = 0x400
		}

		private Lorvovia.Zurich.ZurichAPI zi = null;

		private List<Lorvovia.Data.ZIChannel> dataChannels = new List<Lorvovia.Data.ZIChannel>();
		private List<string> dataPaths = new List<string>();

		/// <summary>
		/// Triggers to apply while streaming, keyed by uppercased node path; restoreTriggers marks
		/// the paths whose trigger was read before subscribing.
		/// </summary>
		private Dictionary<string, Trigger> streamTriggers = new Dictionary<string, Trigger>();
		private Dictionary<string, Trigger> restoreTriggers = new Dictionary<string, Trigger>();

		/// <summary>
		/// Requested rates per path; paths without an entry keep the device rate, and restoreRates
		/// holds the rate read just before each override.
		/// </summary>
		private Dictionary<string, double> streamRates = new Dictionary<string, double>();
		private Dictionary<string, double> restoreRates = new Dictionary<string, double>();

		/// <summary>
		/// Raw values keyed by uppercased DataSignal rather than by node path, since several
		/// channels can share one node. Every access locks this dictionary because the stream
		/// thread writes while callers read.
		/// </summary>
		private Dictionary<string, List<double>> pending = new Dictionary<string, List<double>>();

		private Dictionary<string, TimestampHistory> tsHistory = new Dictionary<string, TimestampHistory>();

		private Thread streamThread = null;


		public ZurichDataStream()
		{
			zi = null;
			IsStreaming = false;
		}


		public ZurichDataStream(Lorvovia.Zurich.ZurichAPI zi)
			: this()
		{
			LoadHardware(zi);
		}


		/// <summary>
		/// Becomes false once zi_Disconnected clears zi.
		/// </summary>
		public bool IsActive
		{
			get { return (zi != null); }
		}


		public bool IsStreaming
		{
			get;
			private set;
		}


		/// <summary>
		/// Only paths ending in SAMPLE, in any case, have a trigger: A/B/SAMPLE is read as
		/// A/B/TRIGGER by replacing the last segment. Any failure, including the unsupported-path
		/// case, is rethrown wrapped with the path.
		/// </summary>
		private Trigger GetTrigger(string path)
		{
			if (zi == null)
			{
				throw new Exception("Zurich Instruments hardware not found.");
			}
			try
			{
				if (path.EndsWith("SAMPLE", true, CultureInfo.InvariantCulture))
				{
					int loc = path.LastIndexOf('/');
					string anode = path.Substring(0, loc) + "/TRIGGER";

					return (Trigger)zi.GetValueI(anode);
				}
				else
				{
					throw new ArgumentException("Node does not support triggers.");
				}
			}
			catch (Exception ex)
			{
				throw new Exception(string.Format("Failed to get trigger value for node, '{0}'", path), ex);
			}
		}


		private void SetTrigger(string path, Trigger trig)
		{
			if (zi == null)
			{
				throw new Exception("Zurich Instruments hardware not found.");
			}
			try
			{
				if (path.EndsWith("SAMPLE", true, CultureInfo.InvariantCulture))
				{
					int loc = path.LastIndexOf('/');
					string anode = path.Substring(0, loc) + "/TRIGGER";

					zi.SetValueI(anode, (long)trig, false);
				}
				else
				{
					throw new ArgumentException("Node does not support triggers.");
				}
			}
			catch (Exception ex)
			{
				throw new Exception(string.Format("Failed to set trigger = '{0}' for node, '{1}'", trig, path), ex);
			}
		}


		/// <summary>
		/// Reads the sibling RATE node, found by the same last-segment replacement as GetTrigger.
		/// </summary>
		private double GetDataRate(string path)
		{
			if (zi == null)
			{
				throw new Exception("Zurich Instruments hardware not found.");
			}
			try
			{
				if (path.EndsWith("SAMPLE", true, CultureInfo.InvariantCulture))
				{
					int loc = path.LastIndexOf('/');
					string anode = path.Substring(0, loc) + "/RATE";

					return zi.GetValueD(anode);
				}
				else
				{
					throw new ArgumentException("Node does not support data rate.");
				}
			}
			catch (Exception ex)
			{
				throw new Exception(string.Format("Failed to get data rate value for node, '{0}'", path), ex);
			}
		}


		private void SetDataRate(string path, double rate)
		{
			if (zi == null)
			{
				throw new Exception("Zurich Instruments hardware not found.");
			}
			try
			{
				if (path.EndsWith("SAMPLE", true, CultureInfo.InvariantCulture))
				{
					int loc = path.LastIndexOf('/');
					string anode = path.Substring(0, loc) + "/RATE";

					zi.SetValueD(anode, rate, false);
				}
				else
				{
					throw new ArgumentException("Node does not support data rate.");
				}
			}
			catch (Exception ex)
			{
				throw new Exception(string.Format("Failed to set data rate = '{0}' for node, '{1}'", rate, path), ex);
			}
		}


		// Precondition: zi != null
		private void ProcessRegisteredChannels()
		{
			// Node paths are deduplicated case-insensitively. The new list replaces dataPaths only
			// when not streaming, so the running stream's paths stay in place until StreamStop
			// unsubscribes them.
			List<string> subPaths = dataChannels.Select(ziCh => FormatKey(ziCh.Path)).Distinct().ToList();

			if (IsStreaming)
			{
				throw new Exception("Cannot register ZI channel while streaming ZI data.");
			}
			else
			{
				dataPaths = subPaths;
			}
		}


		// Precondition: zi != null
		private void PathSubscribe(string path)
		{
			if (zi == null)
			{
				throw new Exception("Zurich Instruments hardware not found.");
			}
			string dpath = FormatKey(path);

			try
			{
				if (streamTriggers.ContainsKey(dpath))
				{
					SetTrigger(dpath, streamTriggers[dpath]);
				}
			}
			catch (Exception ex)
			{
				// Stream off this path, backup measures to mitigate exception reaching here.
				try
				{
					// Dropping the entry means a later subscribe of this path applies no trigger.
					if (streamTriggers.ContainsKey(dpath))
					{
						streamTriggers.Remove(dpath);
					}
				}
				catch
				{

				}
				throw ex;
			}
			try
			{
				if (streamRates.ContainsKey(dpath))
				{
					// The current rate is saved before the override so that PathUnsubscribe can
					// write it back.
					restoreRates[dpath] = GetDataRate(dpath);
					SetDataRate(dpath, streamRates[dpath]);
				}
			}
			catch (Exception ex)
			{
				// Stream off this path, backup measures to mitigate exception reaching here.
				try
				{
					if (streamRates.ContainsKey(dpath))
					{
						streamRates.Remove(dpath);
					}
				}
				catch
				{

				}
				throw ex;
			}
			// Subscribing happens only after the trigger and rate steps succeed; a failure above
			// leaves the path unsubscribed.
			zi.Subscribe(dpath);

		}


		// Precondition: zi != null
		private void PathUnsubscribe(string path)
		{
			if (zi == null)
			{
				throw new Exception("Zurich Instruments hardware not found.");
			}
			string dpath = FormatKey(path);

			zi.Unsubscribe(dpath);

			// Settings are restored only for paths with restore entries; other paths keep what
			// they have.
			if (restoreRates.ContainsKey(dpath))
			{
				SetDataRate(dpath, restoreRates[dpath]);
				restoreRates.Remove(dpath);
			}
			if (restoreTriggers.ContainsKey(dpath))
			{
				// Sets Continuous rather than the value stored in restoreTriggers.
				SetTrigger(dpath, Trigger.Continuous);
				restoreTriggers.Remove(dpath);
			}


		}


		// Precondition: zi != null
		private void SubscribeAllInputs()
		{
			// All triggers are read in a first pass, so the saved values come from before any path
			// in this stream is changed.
			foreach (string path in dataPaths)
			{
				string dpath = FormatKey(path);
				if (streamTriggers.ContainsKey(dpath))
				{
					restoreTriggers[dpath] = GetTrigger(dpath);
				}
			}
			foreach (string path in dataPaths)
			{
				PathSubscribe(path);
			}
		}


		// Precondition: zi != null
		private void UnsubscribeAllInputs()
		{
			foreach (string path in dataPaths)
			{
				PathUnsubscribe(path);
			}
		}


		// Precondition: zi != null
		private void ClearPendingData()
		{
			try
			{
				zi.Synchronize();

				// If any path is Continuous, the drain uses a 100 ms timeout and its errors are
				// ignored; if all paths are triggered, it uses 3 s and failures propagate.
				if (dataPaths.Select(path => GetTrigger(FormatKey(path))).Contains(Trigger.Continuous))
				{
					try
					{
						zi.DrainDataQueue(50, TimeSpan.FromMilliseconds(100D));
					}
					catch
					{

					}
				}
				else
				{
					zi.DrainDataQueue(50, TimeSpan.FromSeconds(3D));
				}

				// Buffers are emptied after the drain, so no data from before this start remains.
				tsHistory.Clear();
				lock (pending)
				{
					pending.Clear();
				}
			}
			catch (Exception ex)
			{
				throw new Exception("Unable to clear pending data.", ex);
			}
		}


		// Precondition: zi != null
		private void PullAvailableData()
		{
			PullAvailableData(0);
		}


		// Precondition: zi != null
		private void PullAvailableData(TimeSpan timeout)
		{
			PullAvailableData((int)timeout.TotalMilliseconds);
		}


		// Precondition: zi != null
		private void PullAvailableData(int timeoutMsec)
		{
			if (zi == null)
			{
				throw new Exception("Zurich Instruments device is not available as a data source.");
			}

			Lorvovia.Zurich.DataEvent data = zi.PollData(timeoutMsec);

			lock (pending)
			{
				// Polls until the API returns null or an Unknown event. Each sample index goes
				// through every channel on the event's path, so an event with 4 samples and 2
				// matching channels appends 4 values to each of 2 buffers.
				while (data != null && data.Type != Lorvovia.Zurich.DataEvent.DataType.Unknown)
				{
					Lorvovia.Data.ZIChannel[] subChannels = dataChannels.Where(ch => data.Path.Equals(ch.Path, StringComparison.InvariantCultureIgnoreCase)).ToArray();
					for (int i = 0; i < data.Count; i++)
					{
						foreach (Lorvovia.Data.ZIChannel subCh in subChannels)
						{
							PushData(subCh.Value(data, i), subCh.DataChannel.DataSignal);
						}
					}

					data = zi.PollData(timeoutMsec);
				}
			}
		}


		/// <summary>
		/// Creates the buffer on the first value; the lock is re-entrant, so callers already
		/// holding pending can call this.
		/// </summary>
		private void PushData(double value, string dataSignal)
		{
			string pendKey = FormatKey(dataSignal);
			lock (pending)
			{
				if (!pending.ContainsKey(pendKey))
				{
					pending[pendKey] = new List<double>();
				}
				pending[pendKey].Add(value);
			}
		}

		private void StartStreamThread()
		{
			try
			{
				if (zi == null)
				{
					throw new Exception("Zurich Instruments device is not available as a data source.");
				}

				// The loop checks IsStreaming after each 50 ms poll; an exception ends the thread
				// after showing an error.
				streamThread = new Thread((object dataArg) =>
				{
					try
					{
						while (IsStreaming)
						{
							Lorvovia.Zurich.DataEvent data = zi.PollData(50);
							// Empty events are skipped, and a whole event is appended under one
							// lock, so readers never see part of an event.
							if (data != null &&
								data.Type != Lorvovia.Zurich.DataEvent.DataType.Unknown &&
								data.Count > 0)
							{
								Lorvovia.Data.ZIChannel[] subChannels = dataChannels.Where(ch => data.Path.Equals(ch.Path, StringComparison.InvariantCultureIgnoreCase)).ToArray();
								lock (pending)
								{
									for (int i = 0; i < data.Count; i++)
									{
										foreach (Lorvovia.Data.ZIChannel subCh in subChannels)
										{
											PushData(subCh.Value(data, i), subCh.DataChannel.DataSignal);
										}
									}
								}
							}
						}
					}
					catch (Exception ex)
					{
						Program.ShowErrorMessage(ex, "Zurich Data Error");
					}
				});
				// The flag is set before Start; otherwise the loop could find it false on its
				// first check and exit at once.
				IsStreaming = true;
				streamThread.Start();

				while (!streamThread.IsAlive)
				{
					Thread.Sleep(50);
				}
			}
			catch (Exception ex)
			{
				IsStreaming = false;
				throw new Exception("Error starting Zurich streaming thread.", ex);
			}
		}


		private void StopStreamThread()
		{
			try
			{
				// Clearing the flag lets the loop exit; if the thread has not ended after one
				// second, it is aborted and given half a second more.
				IsStreaming = false;
				if (streamThread != null)
				{
					if (streamThread.IsAlive)
					{
						if (!streamThread.Join(TimeSpan.FromSeconds(1.0)))
						{
							streamThread.Abort();
							Thread.Sleep(TimeSpan.FromSeconds(0.5));
						}
					}
				}
			}
			catch (Exception ex)
			{
				throw new Exception("Error stopping Zurich streaming thread.", ex);
			}
		}


		/// <summary>
		/// Every dictionary key passes through here, which makes path and signal lookups
		/// case-insensitive.
		/// </summary>
		private static string FormatKey(string path)
		{
			return path.ToUpperInvariant();
		}


		public void LoadHardware(Lorvovia.Zurich.ZurichAPI zi)
		{
			this.zi = zi;
			if (this.zi != null)
			{
				this.zi.Disconnecting += zi_Disconnecting;
				this.zi.Disconnected += zi_Disconnected;
			}
		}


		/// <summary>
		/// Replaces all registrations: the input is copied first, then every channel gets
		/// DIO0_Rising and no rate override.
		/// </summary>
		public void RegisterChannels(IEnumerable<Lorvovia.Data.DataChannel> enChannels)
		{
			Lorvovia.Data.DataChannel[] channels = enChannels.ToArray();
			UnregisterAllChannels();
			foreach (Lorvovia.Data.DataChannel channel in channels)
			{
				RegisterChannel(channel, Trigger.DIO0_Rising);
			}
		}


		public void RegisterChannel(Lorvovia.Data.DataChannel channel, Trigger trigger)
		{
			// Channels are matched by DataSignal, ignoring case; a repeat registration reuses the
			// entry and only updates its path's settings.
			Lorvovia.Data.ZIChannel guard = dataChannels.Find(ch => channel.DataSignal.Equals(ch.DataChannel.DataSignal, StringComparison.InvariantCultureIgnoreCase));
			if (guard == null)
			{
				guard = new Lorvovia.Data.ZIChannel(channel);
				dataChannels.Add(guard);
			}

			string dataPath = FormatKey(guard.Path);
			// Settings are keyed by node path, so channels that share a path share the last
			// trigger set.
			streamTriggers[dataPath] = trigger;
			// Removing the override makes this path keep the device rate.
			if (streamRates.ContainsKey(dataPath))
			{
				streamRates.Remove(dataPath);
			}
		}


		public void RegisterChannel(Lorvovia.Data.DataChannel channel, Trigger trigger, double dataRate)
		{
			Lorvovia.Data.ZIChannel guard = dataChannels.Find(ch => channel.DataSignal.Equals(ch.DataChannel.DataSignal, StringComparison.InvariantCultureIgnoreCase));
			if (guard == null)
			{
				guard = new Lorvovia.Data.ZIChannel(channel);
				dataChannels.Add(guard);
			}

			string dataPath = FormatKey(guard.Path);
			streamTriggers[dataPath] = trigger;
			streamRates[dataPath] = dataRate;
		}


		/// <summary>
		/// Leaves buffers and any active subscription alone; changes take effect at the next
		/// StreamStart.
		/// </summary>
		public void UnregisterAllChannels()
		{
			dataChannels.Clear();
			streamTriggers.Clear();
			restoreTriggers.Clear();
			streamRates.Clear();
			restoreRates.Clear();
		}


		public void StreamStart()
		{
			try
			{
				// Order matters: paths are fixed, settings are saved and applied, stale data is
				// drained, then the thread starts. On failure the thread is stopped and every path
				// is unsubscribed, with each cleanup ignoring its own errors.
				ProcessRegisteredChannels();
				SubscribeAllInputs();
				ClearPendingData();
				StartStreamThread();
			}
			catch (Exception ex)
			{
				try
				{
					StopStreamThread();
				}
				catch
				{

				}
				try
				{
					UnsubscribeAllInputs();
				}
				catch
				{

				}
				throw new Exception("Error starting Zurich data stream.", ex);
			}
		}


		public void StreamStop()
		{
			try
			{
				// Polling ends before unsubscribing; if stopping fails, unsubscribing is still
				// attempted.
				StopStreamThread();
				UnsubscribeAllInputs();
			}
			catch (Exception ex)
			{
				try
				{
					UnsubscribeAllInputs();
				}
				catch
				{

				}
				throw new Exception("Error stopping Zurich data stream.", ex);
			}
		}


		public int DataCount(Lorvovia.Data.DataChannel channel)
		{
			lock (pending)
			{
				string pendKey = FormatKey(channel.DataSignal);
				if (pending.ContainsKey(pendKey))
				{
					return pending[pendKey].Count;
				}
			}
			return 0;
		}


		/// <summary>
		/// Removes and returns up to count of the oldest values, scaled by the channel: asking for
		/// 5 with 3 buffered returns 3 and empties the buffer. The finally block removes them even
		/// if scaling throws.
		/// </summary>
		public double[] PullData(Lorvovia.Data.DataChannel channel, int count)
		{
			lock (pending)
			{
				string pendKey = channel.DataSignal.ToUpperInvariant();
				if (pending.ContainsKey(pendKey) && pending[pendKey].Count > 0)
				{
					try
					{
						List<double> data = pending[pendKey];
						count = Math.Min(count, data.Count);
						double[] result = new double[count];
						for (int i = 0; i < result.Length; i++)
						{
							result[i] = channel.ScaleAndOffset(data[i]);
						}
						return result;
					}
					finally
					{
						pending[pendKey].RemoveRange(0, count);
					}
				}
			}
			return new double[0];
		}


		/// <summary>
		/// Discards the oldest values without scaling; asking for more than are buffered throws and
		/// removes nothing, while a missing or empty buffer is ignored.
		/// </summary>
		public void DumpData(Lorvovia.Data.DataChannel channel, int count)
		{
			lock (pending)
			{
				string pendKey = channel.DataSignal.ToUpperInvariant();
				if (pending.ContainsKey(pendKey) && pending[pendKey].Count > 0)
				{
					List<double> data = pending[pendKey];
					if (count > data.Count)
					{
						throw new Exception("Zurich data buffer does not contain number of samples specified.");
					}
					pending[pendKey].RemoveRange(0, count);
				}
			}
		}


		#region " Event Handling Methods "

		/// <summary>
		/// Stops streaming only while the API still reports a connection; errors are shown rather
		/// than passed back to the event source.
		/// </summary>
		private void zi_Disconnecting()
		{
			try
			{
				if (zi != null)
				{
					if (zi.IsConnected)
					{
						StreamStop();
					}
				}
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(new Exception("Error processing 'Disconnecting' message from Zurich API.", ex));
			}
		}


		/// <summary>
		/// Detaches both handlers, and the finally block clears zi even if detaching throws.
		/// </summary>
		private void zi_Disconnected()
		{
			try
			{
				if (zi != null)
				{
					zi.Disconnecting -= zi_Disconnecting;
					zi.Disconnected -= zi_Disconnected;
				}
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(new Exception("Error processing 'Disconnected' message from Zurich API.", ex));
			}
			finally
			{
				zi = null;
			}
		}


		#endregion
	}
}
