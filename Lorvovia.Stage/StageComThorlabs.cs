/*
 * Talks to a Thorlabs APT controller over a serial port: it frames messages, sends them, and reads
 * back replies. Connect opens the named port at 115200 baud with RTS handshaking, or uses a port
 * that was already supplied; Disconnect closes only a port this class created. SendCommand builds
 * a header-only or data packet and passes it to Write. SendAndReceive sends a request and reads
 * packets through ReadPacket and ReadExactly until the expected reply arrives or the deadline
 * passes. The TDI methods are thin wrappers that send register and engine messages to the
 * motherboard for the axis in TDIAxis, which must be set before they are used.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using Lorvovia.Stage.Thorlabs;

namespace Lorvovia.Stage
{
    /// <summary>
    /// Thorlabs APT controller (stage axes in the bays of one controller) on its virtual serial port.
    /// A packet is a 6-byte header (message id, two parameters or the data length, destination, source)
    /// followed, when the destination has bit 7 set, by the data.
    /// </summary>
    public class StageComThorlabs : StageCom
    {
        public class Packet
        {
            public Packet(byte[] rawBytes)
            {
                RawBytes = rawBytes;
            }

            public byte[] RawBytes { get; private set; }

            /// <summary>
            /// The message id is taken from the first two header bytes.
            /// </summary>
            public MGMSG Message { get { return (MGMSG)BitConverter.ToUInt16(RawBytes, 0); } }
        }

        private const int HeaderLength = 6;
        private const byte LongMessage = 0x80;
        /// <summary>
        /// True only when Connect created the port. It keeps Disconnect from closing a port
        /// supplied from outside.
        /// </summary>
        private bool m_ownsPort;

        public string SerialNumber { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Name of the controller's serial port; used when no open port is given.
        /// </summary>
        public string PortName { get; set; }
        /// <summary>
        /// A port can be assigned before Connect to share one port. It then stays open after
        /// Disconnect.
        /// </summary>
        public SerialPort Port { get; set; }

        /// <summary>
        /// The axis whose encoder feeds the TDI trigger engine.
        /// </summary>
        public DetectionAxis TDIAxis { get; set; }

        public override void Dispose()
        {
            Disconnect();
        }

        public override bool Connect()
        {
            try
            {
                if (Port == null)
                {
                    if (string.IsNullOrWhiteSpace(PortName))
                    {
                        m_lastError = string.Format("No serial port for Thorlabs controller '{0}'.", SerialNumber ?? Description ?? "<none>");
                        return false;
                    }
                    // Uses the APT link settings: 115200 baud, 8 data bits, no parity, one stop
                    // bit and RTS handshake.
                    Port = new SerialPort(PortName, 115200, Parity.None, 8, StopBits.One) { Handshake = Handshake.RequestToSend };
                    m_ownsPort = true;
                }
                if (!Port.IsOpen)
                {
                    Port.Open();
                }
                return true;
            }
            catch (Exception ex)
            {
                m_lastError = ex.Message;
                return false;
            }
        }

        public override bool Disconnect()
        {
            if (m_ownsPort && Port != null)
            {
                Port.Close();
                Port = null;
                m_ownsPort = false;
            }
            return true;
        }

        public override bool IsConnected()
        {
            return Port != null && Port.IsOpen;
        }

        #region APT messages

        /// <summary>
        /// Sends a header-only message with its two parameter bytes.
        /// </summary>
        public void SendCommand(MGMSG smReq, Target targ, byte param1, byte param2)
        {
            var id = (ushort)smReq;
            Write(new byte[] { (byte)id, (byte)(id >> 8), param1, param2, (byte)targ, (byte)Target.Host });
        }

        /// <summary>
        /// Sends a message with data: the parameters are packed little-endian in the given order.
        /// </summary>
        public void SendCommand(MGMSG smReq, Target targ, object[] parameters)
        {
            var data = new List<byte>();
            foreach (var p in parameters)
            {
                data.AddRange(ToBytes(p));
            }
            var id = (ushort)smReq;
            // The data length goes in header bytes 2–3, and the destination gets bit 7 to mark a
            // long message. For example, a register write with ushort, ushort and uint parameters
            // has 8 data bytes, so the header carries 8, 0.
            var packet = new List<byte> { (byte)id, (byte)(id >> 8), (byte)data.Count, (byte)(data.Count >> 8), (byte)((byte)targ | LongMessage), (byte)Target.Host };
            packet.AddRange(data);
            Write(packet.ToArray());
        }

        /// <summary>
        /// Sends a request (with its two parameter bytes) and waits for the reply message,
        /// discarding other messages (e.g. move completed) received meanwhile.
        /// </summary>
        public Packet SendAndReceive(MGMSG smReq, MGMSG acReply, Target targ, TimeSpan ts, byte countRead, byte discardRead)
        {
            if (!IsConnected())
            {
                throw new InvalidOperationException("Thorlabs controller is not connected.");
            }
            // Holding the port lock for the whole exchange keeps other writes out until the reply
            // is read. Write takes the same lock again on this thread, which is allowed because
            // lock is reentrant.
            lock (Port)
            {
                // Old bytes are discarded before sending, so a stale message is not read as the
                // reply.
                Port.DiscardInBuffer();
                SendCommand(smReq, targ, countRead, discardRead);
                var deadline = DateTime.Now + ts;
                while (true)
                {
                    // Replies with other ids are dropped. If the reply never comes, ReadPacket
                    // throws TimeoutException once the deadline passes.
                    var packet = ReadPacket(deadline);
                    if (packet.Message == acReply)
                    {
                        return packet;
                    }
                }
            }
        }

        #endregion

        #region TDI trigger engine

        private enum TDIRegister : ushort
        {
            QCR1 = 1,
            QCR2 = 2,
            QCR3 = 3,
            TDIControl = 4,
            PositionCounter = 5,
            Integration = 6,
            FrameStep = 7,
            FrameStart = 8,
            FrameBack = 9,
            FrameCount = 10,
        }

        /// <summary>
        /// Sets the width (nearest available) and polarity of the pulses the TDI engine emits for an axis.
        /// </summary>
        public void SetTDIPulseParams(int axisIndex, double pulseWidth_us, Pulse.Edge edge)
        {
            SendCommand(MGMSG.MGMSG_MOT_SET_TDIPULSEPARAMS, Target.Motherboard, new object[] {
                Convert.ToUInt16(Math.Max(1, axisIndex)), (ushort)Pulse.GetNearestPulseWidth(pulseWidth_us).Number, (ushort)edge });
        }

        public void UpdateQCR1(uint value) { WriteTDIRegister(TDIRegister.QCR1, value); }
        public void UpdateQCR2(uint value) { WriteTDIRegister(TDIRegister.QCR2, value); }
        public void UpdateQCR3(uint value) { WriteTDIRegister(TDIRegister.QCR3, value); }
        public void UpdateTDIControlRegister(uint value) { WriteTDIRegister(TDIRegister.TDIControl, value); }
        public void UpdatePositionCounterRegister(uint value) { WriteTDIRegister(TDIRegister.PositionCounter, value); }
        public void UpdateIntegrationRegister(uint value) { WriteTDIRegister(TDIRegister.Integration, value); }
        public void UpdateFrameStepRegister(uint value) { WriteTDIRegister(TDIRegister.FrameStep, value); }
        public void UpdateFrameStartRegister(uint value) { WriteTDIRegister(TDIRegister.FrameStart, value); }
        public void UpdateFrameBackRegister(uint value) { WriteTDIRegister(TDIRegister.FrameBack, value); }
        public void UpdateFrameCountRegister(uint value) { WriteTDIRegister(TDIRegister.FrameCount, value); }

        public void StartTDIEngine()
        {
            SendCommand(MGMSG.MGMSG_MOT_START_TDIENGINE, Target.Motherboard, (byte)TDIAxis, 0);
        }

        public void StopTDIEngine()
        {
            SendCommand(MGMSG.MGMSG_MOT_STOP_TDIENGINE, Target.Motherboard, (byte)TDIAxis, 0);
        }

        private void WriteTDIRegister(TDIRegister register, uint value)
        {
            // Data is the axis and register as 16-bit values, then the 32-bit value, 8 bytes in
            // all.
            SendCommand(MGMSG.MGMSG_MOT_SET_TDIREGISTER, Target.Motherboard, new object[] { (ushort)TDIAxis, (ushort)register, value });
        }

        #endregion

        #region Packet I/O

        private static byte[] ToBytes(object p)
        {
            if (p is byte) return new byte[] { (byte)p };
            if (p is ushort) return BitConverter.GetBytes((ushort)p);
            if (p is short) return BitConverter.GetBytes((short)p);
            if (p is uint) return BitConverter.GetBytes((uint)p);
            if (p is int) return BitConverter.GetBytes((int)p);
            // Other types, and null, throw before anything is sent, because SendCommand builds all
            // the data before Write.
            throw new ArgumentException(string.Format("Unsupported APT parameter type '{0}'.", p == null ? "<null>" : p.GetType().Name));
        }

        private void Write(byte[] packet)
        {
            if (!IsConnected())
            {
                throw new InvalidOperationException("Thorlabs controller is not connected.");
            }
            lock (Port)
            {
                Port.Write(packet, 0, packet.Length);
            }
        }

        private Packet ReadPacket(DateTime deadline)
        {
            var header = new byte[HeaderLength];
            ReadExactly(header, 0, HeaderLength, deadline);
            if (0 == (header[4] & LongMessage))
            {
                return new Packet(header);
            }
            // The total length is the 6 header bytes plus the data length in bytes 2–3. For
            // example, a length of 12 gives an 18-byte buffer, and 12 more bytes are read.
            var raw = new byte[HeaderLength + BitConverter.ToUInt16(header, 2)];
            Array.Copy(header, raw, HeaderLength);
            ReadExactly(raw, HeaderLength, raw.Length - HeaderLength, deadline);
            return new Packet(raw);
        }

        private void ReadExactly(byte[] buffer, int offset, int count, DateTime deadline)
        {
            while (count > 0)
            {
                var remaining = deadline - DateTime.Now;
                if (remaining <= TimeSpan.Zero)
                {
                    throw new TimeoutException("No reply from the Thorlabs controller.");
                }
                // The read timeout shrinks to the time left, with a minimum of 1 ms, so a single
                // read cannot run far past the deadline.
                Port.ReadTimeout = Math.Max(1, (int)remaining.TotalMilliseconds);
                int n;
                try
                {
                    n = Port.Read(buffer, offset, count);
                }
                catch (TimeoutException)
                {
                    // A read that times out is retried. The check at the top of the loop then
                    // throws once the deadline has passed.
                    continue;
                }
                // Port.Read may return fewer bytes than asked for, so the offset and count move
                // forward until the full count has arrived.
                offset += n;
                count -= n;
            }
        }

        #endregion
    }
}
