// Stand-in for the EpicsSharp Channel Access client (CAClient, Channel<T>) and for the EPICS IOC of the NSRL free
// electron laser it talks to: process variables live in a table shared by the clients of one SearchAddress; the FEL
// reports READY once it is enabled.
using System;
using System.Collections.Generic;

namespace EpicsSharp.ChannelAccess.Client
{
    public class CAConfiguration
    {
        public string SearchAddress { get; set; }
        public int WaitTimeout { get; set; } = 5000;
        public int MaxSearchSeconds { get; set; } = 2;
    }

    public class CAClient : IDisposable
    {
        internal static readonly Dictionary<string, Dictionary<string, object>> Servers = new Dictionary<string, Dictionary<string, object>>();

        public CAConfiguration Configuration { get; } = new CAConfiguration();

        public Channel<T> CreateChannel<T>(string name)
        {
            return new Channel<T>(this, name);
        }

        internal Dictionary<string, object> Server
        {
            get
            {
                lock (Servers)
                {
                    var key = Configuration.SearchAddress ?? "";
                    if (!Servers.TryGetValue(key, out var pvs))
                    {
                        pvs = new Dictionary<string, object> { { "IRFEL:ENABLE", 0 }, { "IRFEL:READY", 0 }, { "IRFEL:MIR:WAVELENGTH", 0.0 } };
                        Servers[key] = pvs;
                    }
                    return pvs;
                }
            }
        }

        /// <summary>
        /// Does nothing here: channels made by this client keep reading and writing the shared
        /// table after Dispose, whereas the EpicsSharp client closes its channels and connections.
        /// </summary>
        public void Dispose() { }
    }

    public class Channel<T> : IDisposable
    {
        private readonly CAClient client;
        private bool connected;

        internal Channel(CAClient client, string name)
        {
            this.client = client;
            ChannelName = name;
        }

        public string ChannelName { get; }

        public void Connect()
        {
            lock (CAClient.Servers)
            {
                // The lookup is immediate and ignores WaitTimeout; MaxSearchSeconds only appears
                // in the message, while the library searches the network before giving up.
                if (!client.Server.ContainsKey(ChannelName))
                    throw new Exception($"Channel {ChannelName} not found within {client.Configuration.MaxSearchSeconds} s.");
                connected = true;
            }
        }

        public T Get()
        {
            lock (CAClient.Servers)
            {
                if (!connected) throw new Exception($"Channel {ChannelName} is not connected.");
                return (T)Convert.ChangeType(client.Server[ChannelName], typeof(T));
            }
        }

        public void Put(T value)
        {
            lock (CAClient.Servers)
            {
                if (!connected) throw new Exception($"Channel {ChannelName} is not connected.");
                var pvs = client.Server;
                pvs[ChannelName] = value;
                if (ChannelName == "IRFEL:ENABLE") pvs["IRFEL:READY"] = Convert.ToInt32(value);
            }
        }

        public void Dispose() { connected = false; }
    }
}
