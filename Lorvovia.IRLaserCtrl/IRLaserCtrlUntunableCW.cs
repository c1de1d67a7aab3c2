/*
 * Represents a fixed-wavelength continuous-wave source that needs no device I/O. Connecting and
 * disconnecting only flip a flag, while startup, shutdown, laser on/off and wavelength calls do
 * nothing. The mode properties report a CW-only, non-pulsed, non-tunable source.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Threading;

namespace Lorvovia.IRLaserCtrl
{
    public class IRLaserCtrlUntunableCW : IRLaserCtrl
    {
        [Serializable]
        [XmlType(TypeName = "UntunableCW")]
        public class Configuration : LaserConfig
        {
            public Configuration() : base() { }
        }

        /// <summary>
        /// Set by RunConnect and cleared by Disconnect; IsConnected reports it.
        /// </summary>
        bool m_connected = false;

        public IRLaserCtrlUntunableCW()
            : base()
        {
        }

        public override ConfigFileLaser.LaserType LaserType
        {
            get { return ConfigFileLaser.LaserType.UNTUNABLE_CW; }
        }

        protected override void RunConnect()
        {
            m_connected = true;
        }

        public override void Disconnect()
        {
            m_connected = false;
        }

        public override bool IsConnected()
        {
            return m_connected;
        }

        /// <summary>
        /// Always true, even before RunConnect, unlike IsConnected.
        /// </summary>
        public override bool TestConnection()
        {
            return true;
        }

        protected override void RunStartup(System.Threading.EventWaitHandle cxEvent = null)
        {
        }

        protected override void RunShutdown()
        {
        }

        protected override void RunStartLaser()
        {
        }

        protected override void RunStopLaser()
        {
        }

        public override bool IsPulsed
        {
            get { return false; }
        }

        public override bool IsCW
        {
            get { return true; }
        }

        public override bool IsTunable
        {
            get { return false; }
        }

        public override EmitMode GetEmitMode()
        {
            return EmitMode.CW;
        }

        /// <summary>
        /// The only mode offered, matching GetEmitMode.
        /// </summary>
        public override IEnumerable<EmitMode> SupportedEmitModes
        {
            get
            {
                yield return EmitMode.CW;
            }
        }

        /// <summary>
        /// Wavelength requests are accepted and ignored, since the source cannot be tuned.
        /// </summary>
        public override void ASyncSetWavelength(double invCm, DGMode dgMode, int m12)
        {
        }

        public override void ASyncSetWaveLengthComplete()
        {
        }
    }
}
