using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using Lorvovia.Ir6455Usb;

namespace Lorvovia.IRLaserCtrl
{
    /// <summary>
    /// Interface to a direct drive laser.
    /// </summary>
    public class IRLaserCtrlDirectDrive : IRLaserCtrl
    {
        // Internal variables
        private bool m_bConnected = false;
        private ICalibratedTransform calibration;

        /// <summary>
        /// Parameters specific to the direct drive laser.
        /// </summary>
        [XmlType(TypeName = "LaserConfigDirectDrive")]
        public class Configuration : LaserConfig
        {
            /// <summary>
            /// MotionController USB read/write time-out
            /// </summary>
            public Configuration()
            {
                // The three-minute default matches the wait in ASyncSetWaveLengthComplete.
                CommandTimeout = TimeSpan.FromMinutes(3);
            }

            /// <summary>
            /// Defines if the laser is tuneable over its full range.
            /// </summary>
            [XmlElement("IsBroadband")]
            public bool IsBroadband { get; set; }

            /// <summary>
            /// IR6455 motor controller parameters
            /// </summary>
            [XmlElement("MotorControler")]
            public IR6455LinearMotorParams MotorParameters { get; set; }

            /// <summary>
            /// O.nm & Wavenumber calibration table
            /// </summary>
            [XmlArrayItem("Entry")]
            [XmlArray("Table")]
            public List<CalPair> CalEntries { get; set; }

            /// <summary>
            /// O.nm & Wavenumber calibration table
            /// </summary>
            [XmlIgnore]
            public ICalibratedTransform CalTable
            {
                get
                {
                    // A new transform is built on every read, and a null CalEntries throws from
                    // the foreach. Callers should keep the result rather than read this
                    // repeatedly.
                    CalibratedTransform newTable = new CalibratedTransform();
                    foreach (CalPair currentEntry in CalEntries)
                        newTable.Add(currentEntry.Wavenumber, currentEntry.Position);
                    return newTable;
                }
            }

            /// <summary>
            /// All Motion Motor paramters
            /// </summary>
            public class IR6455MotorParams
            {
                /// <summary>
                /// Motor controller type
                /// </summary>
                [Category("Controller")]
                [DisplayName("Type")]
                [Description("The type of motor controller subsystem.")]
                [XmlElement("Type")]
                public string Type { get; set; }

                /// <summary>
                /// Motor controller index
                /// </summary>
                [Category("Controller")]
                [DisplayName("Index")]
                [Description("The motor controller's index.  (Set to 0 to disable.)")]
                [XmlElement("Index")]
                public string strIndex { get; set; }

                /// <summary>
                /// Home Direction 'F' parameter (0 or 1)
                /// </summary>
                [Category("Controller")]
                [DisplayName("Home Direction")]
                [Description("The AllMotion 'F' parameter (0 or 1).  The direction the motor will turn to find the home pulse.")]
                [XmlElement("HomeDirection")]
                public int HomeDirection { get; set; }

                /// <summary>
                /// Home Polarity 'f' parameter (0 or 1)
                /// </summary>
                [Category("Controller")]
                [DisplayName("Home Polarity")]
                [Description("The AllMotion 'f' parameter (0 or 1).  The expected polarity of the home pulse.")]
                [XmlElement("HomePolarity")]
                public int HomePolarity { get; set; }

                /// <summary>
                /// Micro Steps Per Step 'j' parameter
                /// </summary>
                [Category("Controller")]
                [DisplayName("Microsteps Per Step")]
                [Description("The AllMotion 'j' parameter.  The number of microsteps per full step.")]
                [XmlElement("MicrostepsPerStep")]
                public double MicrostepsPerStep { get; set; }

                /// <summary>
                /// Acceleration 'L' parameter
                /// </summary>
                [Category("Controller")]
                [DisplayName("Acceleration")]
                [Description("The AllMotion 'L' parameter.  The motor controller acceleration value.")]
                [XmlElement("Acceleration")]
                public double Acceleration { get; set; }

                /// <summary>
                /// Velocity 'V' parameter
                /// </summary>
                [Category("Controller")]
                [DisplayName("Velocity")]
                [Description("The AllMotion 'V' parameter.  The motor controller velocity value.")]
                [XmlElement("Velocity")]
                public double Velocity { get; set; }

                /// <summary>
                /// Move Current 'm' parameter
                /// </summary>
                [Category("Controller")]
                [DisplayName("Move Current")]
                [Description("The AllMotion 'm' parameter.  The motor controller move current value.")]
                [XmlElement("MoveCurrent")]
                public double MoveCurrent { get; set; }

                /// <summary>
                /// Hold Current 'h' parameter
                /// </summary>
                [Category("Controller")]
                [DisplayName("Hold Current")]
                [Description("The AllMotion 'h' parameter.  The motor controller hold current value.")]
                [XmlElement("HoldCurrent")]
                public double HoldCurrent { get; set; }

                /// <summary>
                /// Motor position to move to after homing (deprecated).
                /// </summary>
                [Category("Misc.")]
                [DisplayName("Home")]
                [Description("The motor position to send the motor to after the home command. (Deprecated)")]
                [XmlElement("Home")]
                public double Home { get; set; }

                /// <summary>
                /// Special Command
                /// </summary>
                [Category("Controller")]
                [DisplayName("Special Command")]
                [Description("Extra setup characters to be sent to the motor controller.")]
                [XmlElement("SpecialCommand")]
                public string SpecialCommand { get; set; }

                /// <summary>
                /// Copy all parameters from another IR6455MotorParams object to this instance
                /// </summary>
                /// <param name="obj">Object containing parameters</param>
                public void Copy(IR6455MotorParams obj)
                {
                    Type = obj.Type;
                    strIndex = obj.strIndex;
                    HomeDirection = obj.HomeDirection;
                    HomePolarity = obj.HomePolarity;
                    MicrostepsPerStep = obj.MicrostepsPerStep;
                    Acceleration = obj.Acceleration;
                    Velocity = obj.Velocity;
                    MoveCurrent = obj.MoveCurrent;
                    HoldCurrent = obj.HoldCurrent;
                    Home = obj.Home;
                    SpecialCommand = obj.SpecialCommand;
                }

                /// <summary>
                /// Default Constructor
                /// </summary>
                public IR6455MotorParams()
                {
                    // strIndex starts null, so Index is 0 and the axis stays disabled until an
                    // index is configured.
                    Type = "EZHR17EN";
                    strIndex = null;
                    HomeDirection = 0;
                    HomePolarity = 1;
                    MicrostepsPerStep = 256;
                    Acceleration = 100;
                    Velocity = 52600;
                    MoveCurrent = 35;
                    HoldCurrent = 15;
                    Home = 0;
                    SpecialCommand = string.Empty;
                }

                /// <summary>
                /// Copy constructor
                /// </summary>
                /// <param name="obj"></param>
                public IR6455MotorParams(IR6455MotorParams obj)
                {
                    // A null obj throws NullReferenceException from Copy.
                    Copy(obj);
                }

                /// <summary>
                /// Reflect enabled/disabled state of motor controller
                /// </summary>
                [XmlIgnore]
                public bool IsEnabled
                {
                    get
                    {
                        return (Index != 0);
                    }
                }

                /// <summary>
                /// Motor controller index as an integer
                /// </summary>
                [XmlIgnore]
                public int Index
                {
                    get
                    {
                        string strIndex = this.strIndex;

                        // Null, blank or non-numeric text gives 0, which means disabled.
                        // Surrounding spaces are ignored, so " 2 " gives 2.
                        if (!string.IsNullOrWhiteSpace(strIndex))
                        {
                            int index;
                            if (Int32.TryParse(strIndex.Trim(), out index))
                                return index;
                        }

                        return 0;
                    }
                }

                /// <summary>
                /// Motor controller index as a character
                /// </summary>
                [XmlIgnore]
                public char indexChar
                {
                    get
                    {
                        // 48 is the character code of '0', so index 3 gives '3'. Only 0 to 9 map
                        // to single digits, and index 10 gives ':'.
                        return (char)(48 + Index);
                    }
                }

                /// <summary>
                /// Axis Id
                /// </summary>
                [XmlIgnore]
                public string AxisId
                {
                    get
                    {
                        var index = this.Index;

                        // IsEnabled is already Index != 0, so a disabled axis always yields an
                        // empty axis id.
                        if (IsEnabled && (index != 0))
                        {
                            return indexChar.ToString();
                        }

                        return string.Empty;
                    }
                }
            }

            /// <summary>
            /// All Motion Motor paramters
            /// </summary>
            public class IR6455LinearMotorParams : IR6455MotorParams
            {
                /// <summary>
                /// Range Min
                /// </summary>
                [Category("Linear Calibration")]
                [DisplayName("Range Min (μm)")]
                [Description("Defines the lower limit of the actuator range (at the home position) in microns.")]
                [XmlElement("RangeMin")]
                public double RangeMin { get; set; }

                /// <summary>
                /// Range Max
                /// </summary>
                [Category("Linear Calibration")]
                [DisplayName("Range Max (μm)")]
                [Description("Defines the upper limit of the actuator range in microns.")]
                [XmlElement("RangeMax")]
                public double RangeMax { get; set; }

                /// <summary>
                /// Microns Per Step
                /// </summary>
                [Category("Linear Calibration")]
                [DisplayName("Microns Per Step")]
                [Description("Microns per full step.")]
                [XmlElement("UmPerStep")]
                public double UmPerStep { get; set; }

                /// <summary>
                /// Copy all parameters from another IR6455LinearMotorParams object to this instance
                /// </summary>
                /// <param name="obj">Object containing parameters</param>
                public void Copy(IR6455LinearMotorParams obj)
                {
                    // Base fields are copied first, then the linear range and scale.
                    base.Copy(obj);
                    RangeMin = obj.RangeMin;
                    RangeMax = obj.RangeMax;
                    UmPerStep = obj.UmPerStep;
                }

                /// <summary>
                /// Default Constructor
                /// </summary>
                public IR6455LinearMotorParams()
                {
                    RangeMin = 0;
                    RangeMax = 1000;
                    UmPerStep = 1;
                }

                /// <summary>
                /// Copy constructor
                /// </summary>
                /// <param name="obj"></param>
                public IR6455LinearMotorParams(IR6455LinearMotorParams obj)
                {
                    // Resolves to the linear overload of Copy, which copies the base fields too.
                    // The fields set by the default constructor are overwritten. A null obj throws
                    // NullReferenceException.
                    this.Copy(obj);
                }
            }

            /// <summary>
            /// A single key-value entry in the wavenumber calibration table
            /// </summary>
            public class CalPair
            {
                /// <summary>
                /// Key: Wavenumber
                /// </summary>
                public double Wavenumber { get; set; }

                /// <summary>
                /// Value: laser position
                /// </summary>
                public double Position { get; set; }
            }
        }

        /// <summary>
        /// Local access to Configuration
        /// </summary>
        Configuration Config { get; set; }

        /// <summary>
        /// Constructor.
        /// 
        /// Note: Due to software in the factory, broadband laser is unsupported.
        /// </summary>
        public IRLaserCtrlDirectDrive()
        {
            // GetBandwidth loads Config from the file settings here. A broadband configuration is
            // refused at construction.
            if (GetBandwidth() == Bandwidth.Broadband)
                throw new Exception("Direct Drive broadband currently not supported, please contact Garvodor software team.");
        }

        /// <summary>
        /// Handle to the USB motor controller object.
        /// </summary>
        public Lorvovia.Ir6455Usb.Ir6455Usb IR6455 { private get; set; }

        /// <summary>
        /// Moves laser grating actuator drive motor to the specified absolute position.
        /// </summary>
        /// <param name="pos">absolute motor position, corresponding to [0, 1000]</param>
        void MoveDriveMotor(double pos)
        {
            // Returns as soon as the move is commanded. Arrival is observed by
            // ASyncSetWaveLengthComplete.
            IR6455.motorMoveAbsolute(Config.MotorParameters.AxisId, pos, false);
        }

        /// <summary>
        /// Stops the laser grating actuator drive motor.
        /// </summary>
        void StopDriveMotor()
        {
            IR6455.motorStop(Config.MotorParameters.AxisId);
        }

        /// <summary>
        /// Checks whether laser grating actuator drive motor is currently in motion.
        /// </summary>
        /// <returns>True if drive motor is in motion, false otherwise</returns>
        bool DriveMotorIsMoving()
        {
            return IR6455.motorIsMoving(Config.MotorParameters.AxisId);
        }

        /// <summary>
        /// Wait for the laser controller actuator drive motion to complete.
        /// </summary>
        /// <param name="timeout">Time to wait for termination of the deive motion</param>
        /// <returns>true if stopped; false otherwise (e.g. timed-out)</returns>
        bool WaitDriveMotorStopped(TimeSpan timeout)
        {
            DateTime dtEnd = DateTime.Now + timeout;

            // Each test queries the controller.
            while (DriveMotorIsMoving() && DateTime.Now < dtEnd)
            {
                Thread.Sleep(TimeSpan.FromMilliseconds(50));
            }

            // The result comes from a fresh query, so a motor that stops just after the deadline
            // still reports as stopped.
            return !DriveMotorIsMoving();
        }

        /// <summary>
        /// Refer to documentation for IRLaseCtrl.LaserType.
        /// </summary>
        public override ConfigFileLaser.LaserType LaserType
        {
            get
            {
                return ConfigFileLaser.LaserType.DIRECTDRIVE;
            }
        }


        /// <summary>
        /// Execute connection operation.
        /// </summary>
        protected override void RunConnect()
        {
            // The same lock guards this flag in Disconnect and IsConnected.
            lock (this)
            {
                // No hardware is contacted here. IR6455 must be assigned before RunStartup uses
                // it.
                m_bConnected = true;
            }
        }

        /// <summary>
        /// Terminate the connection with laser hardware and invalidate m_bConnected flag.
        /// </summary>
        public override void Disconnect()
        {
            lock (this)
                m_bConnected = false;
        }

        /// <summary>
        /// Refer to documentation for IRLaseCtrl.IsConnected().
        /// </summary>
        public override bool IsConnected()
        {
            lock (this)
                return m_bConnected;
        }

        /// <summary>
        /// Refer to documentation for IRLaseCtrl.TestConnection().
        /// </summary>
        /// <returns></returns>
        public override bool TestConnection()
        {
            // Reflects only the flag, since connecting does not talk to the hardware.
            if (!IsConnected())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Refer to documentation for IRLaseCtrl.RunStartup.
        /// </summary>
        protected override void RunStartup(EventWaitHandle cxEvent = null)
        {
            try
            {
                // Reloaded on every startup, so configuration edits take effect at the next
                // startup.
                Config = m_fileLaserConfig.Laser as Configuration;

                if (Config != null)
                {
                    // The calibration is fixed for the session. Later changes to CalEntries are
                    // not seen by ASyncSetWavelength until the next startup.
                    calibration = Config.CalTable;
                }

                // Sequence of setup calls arranged to avoid
                // reseting axis parameters...
                
                IR6455.motorSetup(Config.MotorParameters.AxisId, Config.MotorParameters.Type, Config.MotorParameters.HomeDirection, Config.MotorParameters.HomePolarity, Config.MotorParameters.MicrostepsPerStep, Config.MotorParameters.UmPerStep, Config.MotorParameters.SpecialCommand);
                IR6455.motorSetVelocity(Config.MotorParameters.AxisId, Config.MotorParameters.Velocity);
                IR6455.motorSetAcceleration(Config.MotorParameters.AxisId, Config.MotorParameters.Acceleration);
                // Range limits are in microns, matched to the UmPerStep scale given to motorSetup.
                IR6455.motorSetRange(Config.MotorParameters.AxisId, Config.MotorParameters.RangeMin, Config.MotorParameters.RangeMax);

                // Reset the "virtual home" position as config changes may have changed range limits.
                // Thus the hard position of 0 may have moved.
                IR6455.motorSetRangeOffset(Config.MotorParameters.AxisId, 0);

                // Make sure we drive away from home.
                IR6455.motorSetDirection(Config.MotorParameters.AxisId, 1);

                IR6455.motorSetCurrents(Config.MotorParameters.AxisId, Config.MotorParameters.MoveCurrent, Config.MotorParameters.HoldCurrent);
                // Sent after every axis value above has been set.
                IR6455.motorConfigure(Config.MotorParameters.AxisId);

                int retry = 10;
                cxEvent = cxEvent ?? new ManualResetEvent(false); // no cancel handle: wait as with one never signalled

                while (retry-- > 0)
                {
                    IR6455.motorHome(Config.MotorParameters.AxisId);

                    // Gives the motor time to start before polling. Without this pause the next
                    // loop could see it still idle and treat homing as done at once. A signalled
                    // cancel handle returns at once.
                    cxEvent.WaitOne(TimeSpan.FromMilliseconds(100));

                    // Polls every 50 ms until the motor stops or cancel is signalled.
                    while (DriveMotorIsMoving() && !cxEvent.WaitOne(TimeSpan.FromMilliseconds(50))) { }

                    if (cxEvent.WaitOne(0))
                    {
                        // cancelling...
                        StopDriveMotor();
                    }

                    break;
                }
            }
            catch (Exception ex)
            {
                // Any setup or homing failure is wrapped with the cause as inner exception. A
                // cancel stops the motor and returns normally without throwing.
                throw new Exception("Failed to initialize laser drive actuator.", ex);
            }
        }

        /// <summary>
        /// Refer to documentation for IRLaseCtrl.ShutDown().
        /// </summary>
        protected override void RunShutdown()
        {

        }

        /// <summary>
        /// RunStartLaser() is not implemented for direct drive laser.
        /// </summary>
        protected override void RunStartLaser()
        {

        }

        /// <summary>
        /// Stops the laser drive actuator.
        /// </summary>
        protected override void RunStopLaser()
        {
            try
            {
                StopDriveMotor();
            }
            catch (Exception ex)
            {
                throw new Exception("Error stopping laser drive actuator.", ex);
            }
        }

        /// <summary>
        /// Refer to documentation for IRLaseCtrl.GetBandwidth().
        /// </summary>
        /// <returns></returns>
        public override Bandwidth GetBandwidth()
        {
            if (Config == null)
                Config = m_fileLaserConfig.Laser as Configuration;

            // When IsBroadband is false the laser reports as narrowband.
            if (!Config.IsBroadband)
                return Bandwidth.Narrowband;

            return Bandwidth.Broadband;
        }

        /// <summary>
        /// Configures the wavelength of laser output, in cm-1.
        /// Upon return from the call, if no exception is thrown, the laser output in the requested configuration
        /// is assured.
        /// Implementations will consult the file config to determine ho
        /// </summary>
        /// <param name="invCm">desired wavelength in inverse centimeters</param>
        public override void ASyncSetWavelength(double invCm, DGMode dgMode)
        {
            // dgMode is not used by this laser.
            ASyncSetWavelength(invCm);
        }

        /// <summary>
        /// Configures the wavelength of laser output, in cm-1, and the mode multiplier applied by the DG, if one.
        /// Upon return from the call, if no exception is thrown, the laser output in the requested configuration
        /// is assured.
        /// Implementations will consult the file config to determine ho
        /// </summary>
        /// <param name="invCm">desired wavelength in inverse centimeters</param>
        public override void ASyncSetWavelength(double invCm, DGMode dgMode, int m12)
        {
            // dgMode and m12 are not used by this laser.
            ASyncSetWavelength(invCm);
        }

        /// <summary>
        /// Configures the wavelength of laser output, in cm-1.
        /// Upon return from the call, if no exception is thrown, the laser output in the requested configuration
        /// is assured.
        /// Implementation will consult the file config to determine when the process is completed.
        /// </summary>
        /// <param name="invCm"></param>
        public override void ASyncSetWavelength(double invCm)
        {
            try
            {
                // Convert the wavelength to a position
                MoveDriveMotor(calibration.GetValue(invCm));
                // Fires once the move is commanded, not when the motor arrives.
                FireWavelengthUpdatedEvent(invCm);
            }
            catch (Exception ex)
            {
                throw new Exception("Error setting laser wavelength", ex);
            }
        }

        /// <summary>
        /// Called by WavelengthUpdater::AsyncWaveLengthComplete until returns true.
        /// This method should be overridden for child class with some ASync activity
        /// Implementation will consult the file config to determine when the process is completed.
        /// </summary>
        public override void ASyncSetWaveLengthComplete()
        {
            try
            {
                // A false result becomes a TimeoutException, wrapped below with the same message
                // as a failed move, so callers see the timeout as the inner exception.
                if (!WaitDriveMotorStopped(TimeSpan.FromMinutes(3)))
                    throw new TimeoutException("Laser drive actuator did not complete within 3 minutes.");
            }
            catch (Exception ex)
            {
                throw new Exception("Error setting laser wavelength", ex);
            }
        }
    }
}
