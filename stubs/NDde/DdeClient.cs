// Stand-in for NDde.Client.DdeClient (NDde library). DDE needs Windows, so a conversation here is a TCP
// connection on this machine: a DDE server registers its service/topic in the name file DdeNameService.FileOf
// gives (the address it listens on, 127.0.0.1, and its port), as a DDE server registers its service name, and
// each transaction goes to it as a frame: [kind byte][format int32][length int32][item, UTF-8]; the server
// answers [0 = ack, 1 = not processed][length int32][data].
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace NDde.Client
{
    public class DdeClient : IDisposable
    {
        internal const byte Request = 1, AdviseStart = 2, AdviseStop = 3;
        private const int RequestTimeout = 60000;

        private readonly string _service;
        private readonly string _topic;
        private readonly object _lock = new object();
        private TcpClient _conversation;

        public DdeClient(string service, string topic)
        {
            _service = service;
            _topic = topic;
        }

        public event EventHandler<DdeDisconnectedEventArgs> Disconnected;

        public bool IsConnected => _conversation != null;

        /// <summary>Starts the conversation; 0 on success, else a non-zero error code.</summary>
        public int TryConnect()
        {
            if (IsConnected) return 0;
            try
            {
                string[] address = File.ReadAllText(DdeNameService.FileOf(_service, _topic)).Split(' ');
                var client = new TcpClient();
                client.Connect(address[0], int.Parse(address[1]));
                client.NoDelay = true;
                _conversation = client;
                return 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        public void Disconnect()
        {
            Close(false);
        }

        public void StartAdvise(string item, int format, bool hot, int timeout)
        {
            Transact(AdviseStart, item, format, timeout);
        }

        public void StopAdvise(string item, int timeout)
        {
            // A fixed format of 1 goes into the frame because the call takes none.
            Transact(AdviseStop, item, 1, timeout);
        }

        public IAsyncResult BeginRequest(string item, int format, AsyncCallback callback, object state)
        {
            var task = Task.Factory.StartNew(s => Transact(Request, item, format, RequestTimeout), state);
            if (callback != null) task.ContinueWith(t => callback(t));
            return task;
        }

        public byte[] EndRequest(IAsyncResult asyncResult)
        {
            return ((Task<byte[]>)asyncResult).GetAwaiter().GetResult();
        }

        public void Dispose()
        {
            Close(false);
        }

        private byte[] Transact(byte kind, string item, int format, int timeout)
        {
            lock (_lock)
            {
                if (_conversation == null) throw new InvalidOperationException("The client is not connected.");
                try
                {
                    _conversation.ReceiveTimeout = timeout;
                    var writer = new BinaryWriter(_conversation.GetStream());
                    byte[] name = Encoding.UTF8.GetBytes(item);
                    writer.Write(kind);
                    writer.Write(format);
                    writer.Write(name.Length);
                    writer.Write(name);
                    writer.Flush();
                    var reader = new BinaryReader(_conversation.GetStream());
                    byte status = reader.ReadByte();
                    byte[] data = reader.ReadBytes(reader.ReadInt32());
                    // Failed transactions raise InvalidOperationException here, where NDde throws
                    // DdeException.
                    if (status != 0) throw new InvalidOperationException($"The server did not process the transaction '{item}'.");
                    return data;
                }
                catch (EndOfStreamException)
                {
                    Close(true);
                    // In NDde this would also be a DdeException; here the conversation is closed
                    // first, raising Disconnected as server-initiated.
                    throw new InvalidOperationException("The server ended the conversation.");
                }
            }
        }

        private void Close(bool serverInitiated)
        {
            TcpClient conversation = _conversation;
            if (conversation == null) return;
            _conversation = null;
            conversation.Close();
            Disconnected?.Invoke(this, new DdeDisconnectedEventArgs(serverInitiated));
        }
    }

    public class DdeDisconnectedEventArgs : EventArgs
    {
        internal DdeDisconnectedEventArgs(bool isServerInitiated)
        {
            IsServerInitiated = isServerInitiated;
        }

        public bool IsServerInitiated { get; }
    }

    /// <summary>Where a server registers a service/topic pair (the stand-in's DDE name service).</summary>
    public static class DdeNameService
    {
        public static string FileOf(string service, string topic)
        {
            return Path.Combine(Path.GetTempPath(), "NDde", (service + "." + topic).ToUpperInvariant());
        }
    }
}
