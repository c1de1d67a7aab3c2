using System;
using System.Linq;
using Lorvovia.Ir6455Usb;
using Lorvovia.IRLaserCtrl;
using AnalysisStudio.Actuators;

namespace AnalysisStudio.SNOM
{
    /// \brief Set the acquisition system for either spectroscopy or imaging.
    public class SNOMModeManager
    {
        public ReferenceMirrorMotorManager ReferenceMirrorMotorManager { get; set; }
        public IRLaserCtrl IRLaserCtrl { get; set; }

        /// <summary>
        /// Does not call Update; after setting both properties, the caller must call Update to
        /// apply a mode.
        /// </summary>
        public SNOMModeManager()
        { }

        /// <summary>
        /// Update runs at once, so construction can switch hardware modes or throw the wrapped
        /// exceptions from SetToSpectroscope or SetToImaging.
        /// </summary>
        public SNOMModeManager(ReferenceMirrorMotorManager rmmm, IRLaserCtrl irLaserCtrl)
        {
            ReferenceMirrorMotorManager = rmmm;
            IRLaserCtrl = irLaserCtrl;
            Update();
        }


        /// <summary>
        /// The &amp;&amp; order makes each null check run before that object's members are used.
        /// </summary>
        private bool IsInitialized
        {
            get
            {
                return null != ReferenceMirrorMotorManager
                    && ReferenceMirrorMotorManager.IsInitialized
                    && null != IRLaserCtrl
                    && IRLaserCtrl.IsConnected();
            }
        }

        /// <summary>
        /// Checks to see if the conditions for preforming narrowband imaging are present.
        /// </summary>
        public bool IsNarrowbandImagingSupported
        {
            get
            {
                if (!IsInitialized)
                {
                    return false;
                }

                return ReferenceMirrorMotorManager.SupportedModes.Contains(ReferenceMirrorMotorScale.Fine)
                    && IRLaserCtrl.SupportedBandwidths.Contains(Bandwidth.Narrowband);
            }
        }

        /// <summary>
        /// Checks to see if the conditions for preforming broadband imaging are present.
        /// </summary>
        public bool IsBroadbandImagingSupported
        {
            get
            {
                // Always false, so IsImagingReady depends only on IsNarrowbandImagingReady.
                return false;
            }
        }

        /// <summary>
        /// Checks to see if the conditions for preforming broadband spectroscopy are present.
        /// </summary>
        public bool IsBroadbandSpectraSupported
        {
            get
            {
                if (!IsInitialized)
                {
                    return false;
                }

                return ReferenceMirrorMotorManager.SupportedModes.Contains(ReferenceMirrorMotorScale.Coarse)
                    && IRLaserCtrl.SupportedBandwidths.Contains(Bandwidth.Broadband);
            }
        }


        /// <summary>
        /// Checks to see if the conditions for preforming narrowband spectroscopy are present.
        /// </summary>
        public bool IsPointSpectraSupported
        {
            get
            {
                if (!IsInitialized)
                {
                    return false;
                }

                // Point spectra is offered only when broadband spectra is not, so broadband takes
                // precedence, matching the branch order in SetToSpectroscope.
                return !IsBroadbandSpectraSupported
                    && IRLaserCtrl.IsTunable
                    && ReferenceMirrorMotorManager.SupportedModes.Contains(ReferenceMirrorMotorScale.Fine)
                    && IRLaserCtrl.SupportedBandwidths.Contains(Bandwidth.Narrowband);
            }
        }


        /// <summary>
        /// Checks to see if the conditions for preforming narrowband or broadband imaging are present. 
        /// </summary>
        public bool IsImagingReady
        {
            get
            {
                return IsNarrowbandImagingReady
                    || IsBroadbandImagingReady;
            }
        }


        /// <summary>
        /// Checks to see if the conditions for preforming narrowband imaging are present.
        /// </summary>
        public bool IsNarrowbandImagingReady
        {
            get
            {
                if (!IsInitialized)
                {
                    return false;
                }

                return ReferenceMirrorMotorManager.IsInterferometerFine
                    && IRLaserCtrl.IsNarrowband;
            }
        }

        /// <summary>
        /// Checks to see if the conditions for preforming broadband imaging are present.
        /// </summary>
        public bool IsBroadbandImagingReady
        {
            get
            {
                return false;
            }
        }


        /// <summary>
        /// Checks to see if the conditions for preforming broadband or narrowband spectroscopy are present.
        /// </summary>
        public bool IsSpectraReady
        {
            get
            {
                return IsBroadbandSpectraReady
                    || IsPointSpectraReady;
            }
        }


        /// <summary>
        /// Checks to see if the conditions for preforming narrowband spectroscopy are present.
        /// </summary>
        public bool IsPointSpectraReady
        {
            get
            {
                if (!IsInitialized)
                {
                    return false;
                }

                // This tests broadband support, not readiness: hardware that supports broadband is
                // never point-spectra ready, even while in narrowband mode.
                return !IsBroadbandSpectraSupported
                    && IRLaserCtrl.IsTunable
                    && ReferenceMirrorMotorManager.IsInterferometerFine
                    && IRLaserCtrl.IsNarrowband;
            }
        }


        /// <summary>
        /// Checks to see if the conditions for preforming broadband spectroscopy are present.
        /// </summary>
        public bool IsBroadbandSpectraReady
        {
            get
            {
                if (!IsInitialized)
                {
                    return false;
                }

                return ReferenceMirrorMotorManager.IsInterferometerCoarse
                    && IRLaserCtrl.IsBroadband;
            }
        }


        /// <summary>
        /// Update the current mode based upon the current configuration of the hardware.
        /// </summary>
        public void Update()
        {
            // If the hardware is not fully connected, no mode is applied and nothing is thrown.
            if (!IsInitialized)
            {
                return;
            }

            var bandwidth = Bandwidth.Narrowband;

            if (null != IRLaserCtrl)
            {
                bandwidth = IRLaserCtrl.GetBandwidth();
            }
            
            // Set the current mode based upon the current attribute of the laser controller.
            if (bandwidth == Bandwidth.Broadband
                || !IsNarrowbandImagingSupported)
            {
                SetToSpectroscope();
            }
            else
            {
                SetToImaging();
            }
        }


        /// <summary>
        /// Sets whether the instrument is set up to use spectroscopy or to record
        /// spectroscopic images.  This changes whether the IR laser controller is 
        /// set to tunable or broadband mode, and whether the interferometer is using 
        /// coarse/fine mode.
        /// \return true if a change was made, false otherwise.
        /// </summary>
        public bool SetToSpectroscope()
        {
            if (!IsInitialized)
            {
                // Thrown outside the try, so this exception is not wrapped.
                throw new Exception("Unable to configure system for spectroscopy.");
            }

            bool didChange = false;
            // One exception instance serves both branches; the catch below wraps it as the inner
            // exception.
            var stageModeException = new Exception("Failed to set stage mode.");

            try
            {
                if (IsBroadbandSpectraSupported)
                {
                    // The laser bandwidth is set before the mirror mode. If SetMode fails, the
                    // laser stays switched.
                    IRLaserCtrl.SetBandwidth(Bandwidth.Broadband);
                    if (!ReferenceMirrorMotorManager.SetMode(ReferenceMirrorMotorScale.Coarse))
                    {
                        throw stageModeException;
                    }
                    // True whenever a supported branch runs, even if the hardware was already in
                    // that mode. False only when neither mode is supported.
                    didChange = true;
                }
                else if (IsPointSpectraSupported)
                {
                    IRLaserCtrl.SetBandwidth(Bandwidth.Narrowband);
                    if (!ReferenceMirrorMotorManager.SetMode(ReferenceMirrorMotorScale.Fine))
                    {
                        throw stageModeException;
                    }
                    didChange = true;
                }
            }
            catch (Exception error)
            {
                // Every failure is wrapped here, including those from SetBandwidth.
                throw new Exception("Failed to prepare system for spectra acquisition.", error);
            }

            return didChange;
        }


        /// <summary>
        /// Sets whether the instrument is set up to use spectroscopy or to record
        /// spectroscopic images.  This changes whether the IR laser controller is 
        /// set to tunable or broadband mode, and whether the interferometer is using 
        /// coarse/fine mode.
        /// \return true if a change was made, false otherwise.
        /// </summary>
        public bool SetToImaging()
        {
            if (!IsInitialized)
            {
                throw new Exception("Unable to configure system for imaging.");
            }

            bool didChange = false;

            try
            {
                // If narrowband imaging is unsupported, nothing changes and false is returned
                // without an exception.
                if (IsNarrowbandImagingSupported)
                {
                    IRLaserCtrl.SetBandwidth(Bandwidth.Narrowband);
                    if (!ReferenceMirrorMotorManager.SetMode(ReferenceMirrorMotorScale.Fine))
                    {
                        throw new Exception("Failed to set stage mode.");
                    }

                    didChange = true;
                }

            }
            catch (Exception error)
            {
                throw new Exception("Failed to prepare system for imaging.", error);
            }

            return didChange;
        }
    }
}
