/*
 * Controls a free-electron laser through EPICS Channel Access. RunConnect builds a CAClient from
 * the configured address, port and command timeout, then opens the enable, ready and wavelength
 * channels. Starting and stopping put 1 or 0 on the enable channel, and a wavelength request puts
 * the value on the wavelength channel. Completion is found by polling the ready channel, and
 * connection status is whether a ready-channel read succeeds.
 */
using System;
using EpicsSharp.ChannelAccess.Client;
using System.Xml.Serialization;
using System.Net;

namespace Lorvovia.IRLaserCtrl
{
    public class IRLaserCtrlNSRL_FEL : IRLaserCtrl
    {
        /// <summary>
        /// Client and channels stay null until RunConnect runs.
        /// </summary>
        CAClient _epicsClient;
        Channel<int> _channelEnabled;
        Channel<int> _channelReady;
        Channel<double> _channelWavelength;

        [Serializable]
        [XmlType(TypeName = "NSRL_FEL")]
        public class Configuration : LaserConfig, INetCom
        {
            public Configuration() : base() { }

            [XmlElement("IPAddress")]
            public string IPAddressStr { get; set; }

            [XmlElement("Port")]
            public int Port { get; set; }

            [XmlIgnore]
            public IPAddress IPAddress
            {
                get { return IPAddress.Parse(this.IPAddressStr); }
                // Setter stores the text form; the getter parses it again on each read.
                set { this.IPAddressStr = value.ToString(); }
            }
        }

        Configuration m_config;
        /// <summary>
        /// Milliseconds that ASyncSetWaveLengthComplete waits for the ready channel.
        /// </summary>
        int _setWavelengthTimeout = 5000;

        public IRLaserCtrlNSRL_FEL() : base() { }

        public override ConfigFileLaser.LaserType LaserType
        {
            get { return ConfigFileLaser.LaserType.NSRL_FEL; }
        }

        /// <summary>
        /// Disposes the channels and drops them. Any error, including null channels before a
        /// connect, is swallowed.
        /// </summary>
        public override void Disconnect()
        {
            try
            {
                _channelEnabled.Dispose();
                _channelReady.Dispose();
                _channelWavelength.Dispose();
                _channelEnabled = _channelReady = null;
                _channelWavelength = null;
            }
            catch (Exception)
            {
                //ignore;
            }
        }

        public override bool IsConnected()
        {
            return TestConnection();
        }

        /// <summary>
        /// Any exception from the ready read counts as not connected, including a null channel
        /// before RunConnect.
        /// </summary>
        public override bool TestConnection()
        {
            try
            {
                var readyState = _channelReady.Get();
                return true;
            }
            catch (Exception)
            {
                //ignore;
            }
            return false;
        }

        public override void ASyncSetWavelength(double invCm, DGMode dgMode, int m12)
        {
            try
            {
                // invCm is written to the channel unchanged; dgMode and m12 are not used.
                _channelWavelength.Put(invCm);
            }
            catch (Exception ex)
            {
                // Only the message of the original error is carried into the new exception.
                throw new Exception("Error setting wavelength: " + ex.Message);
            }
        }

        public override void ASyncSetWaveLengthComplete()
        {
            WaitForReady(_setWavelengthTimeout);
        }

        protected override void RunConnect()
        {
            m_config = m_fileLaserConfig.Laser as Configuration;
            if (m_config == null)
                throw new Exception("Laser improperly configured.");

            _epicsClient = new CAClient();
            // The search address is built as the configured address and port joined by a colon.
            _epicsClient.Configuration.SearchAddress = m_config.IPAddress + ":" + m_config.Port;
            // Both client timeouts come from CommandTimeout, in milliseconds and whole seconds.
            _epicsClient.Configuration.WaitTimeout = (int)m_config.CommandTimeout.TotalMilliseconds;
            _epicsClient.Configuration.MaxSearchSeconds = (int)m_config.CommandTimeout.TotalSeconds;
            
            _channelEnabled = _epicsClient.CreateChannel<int>("IRFEL:ENABLE");
            _channelReady = _epicsClient.CreateChannel<int>("IRFEL:READY");
            _channelWavelength = _epicsClient.CreateChannel<double>("IRFEL:MIR:WAVELENGTH");

            try
            {
                _channelEnabled.Connect();
                _channelReady.Connect();
                _channelWavelength.Connect();
            }
            catch (Exception ex)
            {
                throw new Exception("Error Connecting to EPICS server: " + ex.Message);
            }
        }

        protected override void RunStartup(System.Threading.EventWaitHandle cxEvent = null)
        {
        }

        protected override void RunShutdown()
        {
        }

        protected override void RunStartLaser()
        {
            _channelEnabled.Put(1);
        }

        protected override void RunStopLaser()
        {
            _channelEnabled.Put(0);
        }

        /// <summary>
        /// Discards one read, then polls every 10 ms until the ready value is above 0. It throws
        /// once more than timeoutMS has passed; with 5000 that is roughly 500 polls at most.
        /// </summary>
        protected void WaitForReady(int timeoutMS)
        {
            var startTime = DateTime.Now;
            _channelReady.Get(); // Clear backlog of data
            while (_channelReady.Get() <= 0)
            {
                if ((DateTime.Now - startTime).TotalMilliseconds > timeoutMS)
                {
                    throw new Exception("System timed out waiting for ready state");
                }
                System.Threading.Thread.Sleep(10);
            }
        }
    }
}
