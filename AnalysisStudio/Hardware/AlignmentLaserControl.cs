using Lorvovia.AXD;
using System;
using System.IO;
using System.Xml.Serialization;

namespace AnalysisStudio.Hardware
    {
    /// <summary>
    /// XmlSerializer only knows the derived configs listed here. A new subclass must be added, or
    /// serializing it through this base type fails. The XmlType names are written into stored XML,
    /// so renaming them stops existing files from loading.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(AlignmentLaserControlEBox.AlignmentLaserConfigEBox))]    
    [XmlInclude(typeof(AlignmentLaserControlEZ17IO.AlignmentLaserConfigEZ17IO))]
    [XmlType(TypeName="AlignmentLaser")]
    public abstract class AlignmentLaserConfigBase
        {
        /// <summary>
        /// XmlSerializer builds the object with its initializers, so these values apply when an
        /// element is missing from the XML.
        /// </summary>
        [XmlElement("Name")]
        public string Name = "Alignment Laser";

        [XmlElement("Color")]
        public string Color = "Red";

        [XmlElement("Enabled")]
        public bool Enabled = true;

        /// <summary>
        /// The EZ17IO control dereferences the director in its constructor, so it needs one. The
        /// EBox control accepts null but then throws in TurnOn and TurnOff.
        /// </summary>
        public abstract AlignmentLaserControlBase Create(DirectorOfRealtimeManagement realtimeDirector=null);
        }

    /// <summary>
    /// This base class provides the a standard set of control interfaces to configured alignment 
    /// lasers so that the application does not need to know the specifics of each unit.
    /// </summary>
    public abstract class AlignmentLaserControlBase
        {
        protected DirectorOfRealtimeManagement m_rtDirector;

        /// <summary>
        /// Color and Enabled are copied only once, so later edits to the config do not reach this
        /// control. Name is not kept.
        /// </summary>
        public AlignmentLaserControlBase(AlignmentLaserConfigBase config, DirectorOfRealtimeManagement realtimeDirector = null)
            {
            Color = config.Color;
            Enabled = config.Enabled;
            m_rtDirector = realtimeDirector;
            }


        public string Color
            {
            get;
            set;
            }

        public bool Enabled
            {
            get;
            set;
            }

        public abstract void TurnOn();    // Turn on laser, cycling the power when needed
        public abstract void TurnOff();    // Turn off laser, cycling the power when needed
        public abstract void Init();    // Turn on then off the laser to initialize
        }

    /// <summary>
    /// Class AlignmentLaserControlEBox
    /// </summary>
    /// <seealso cref="AnalysisStudio.Hardware.AlignmentLaserControlBase" />
    public class AlignmentLaserControlEBox : AlignmentLaserControlBase
        {
        [XmlType("AlignmentLaserEBox")]
        public class AlignmentLaserConfigEBox : AlignmentLaserConfigBase
            {
            public override AlignmentLaserControlBase Create(DirectorOfRealtimeManagement realtimeDirector=null)
                {
                return new AlignmentLaserControlEBox(this, realtimeDirector);
                }
            }

        public AlignmentLaserControlEBox(AlignmentLaserConfigEBox config, DirectorOfRealtimeManagement realtimeDirector=null) : base(config, realtimeDirector)
            {
            }


        /// <summary>
        /// Turns on. Enables both the board power of the EBox and the alignment laser 
        /// through 6455 IO (via calibration board power)
        /// </summary>
        /// <exception cref="Exception">
        /// Cannot access controller
        /// or
        /// Can only control EBox alignment laser with a 6455 controller. Check hardware configuration
        /// </exception>
        public override void TurnOn()
            {
            if (m_rtDirector == null)
                throw new Exception("Cannot access controller");

            
            // Only the IR6455 controller can switch this laser. Any other controller throws, even
            // when the laser is disabled.
            if (m_rtDirector.HardwareConfig.Controller == Lorvovia.Config.ControllerConfig.IR6455)
                {
                // Switch1 has inverted sense here: false turns the laser on, and TurnOff sets it
                // true. A disabled laser is a silent no-op.
                if (Enabled)
                    m_rtDirector.Hardware.IR6455.SetCalBoardSwitch(Lorvovia.Ir6455Usb.CalBoardSwitch.Switch1, false);

                }
            else
                {
                throw new Exception("Can only control EBox alignment laser with a 6455 controller. Check hardware configuration");
                }
            }


        /// <summary>
        /// Turns off. Disables both the board power of the EBox and the 
        /// alignment laser through 6455 IO (via calibration board power)
        /// </summary>
        /// <exception cref="Exception">
        /// Cannot access controller
        /// or
        /// Can only control the EBox alignment laser with a 6455 controller. Check hardware configuration
        /// </exception>
        public override void TurnOff()
            {
            if (m_rtDirector == null)
                throw new Exception("Cannot access controller");


            if (m_rtDirector.HardwareConfig.Controller == Lorvovia.Config.ControllerConfig.IR6455)
                { 
                if (Enabled)
                    m_rtDirector.Hardware.IR6455.SetCalBoardSwitch(Lorvovia.Ir6455Usb.CalBoardSwitch.Switch1, true);
                }
            else
                {
                throw new Exception("Can only control the EBox alignment laser with a 6455 controller. Check hardware configuration");
                }
            }


        /// <summary>
        /// Inits this instance. Turns on the alignment laser then off again when initializing the controller
        /// </summary>
        /// <exception cref="Exception">Unable to control alignment laser</exception>
        public override void Init()
            {
            try
                {
                if (Enabled)
                    {
                    // Off comes last, so the laser ends off after a successful Init. A disabled
                    // laser skips both steps. Any failure is rethrown with the cause as
                    // InnerException.
                    TurnOn();
                    TurnOff();
                    }
                }
            catch (Exception exc)
                {
                throw new Exception("Unable to control alignment laser", exc);
                }
            }
        }


    /// <summary>
    /// Class AlignmentLaserControlEZ17IO
    /// </summary>
    /// <seealso cref="AnalysisStudio.Hardware.AlignmentLaserControlBase" />
    public class AlignmentLaserControlEZ17IO : AlignmentLaserControlBase
        {
        /// <summary>
        /// The default PowerControlConfig has enabled = false. The stored configuration must enable
        /// it, or the control constructor throws.
        /// </summary>
        [XmlType("AlignmentLaserAllMotion")]
        public class AlignmentLaserConfigEZ17IO : AlignmentLaserConfigBase
            {
            public override AlignmentLaserControlBase Create(DirectorOfRealtimeManagement realtimeDirector=null)
                {
                return new AlignmentLaserControlEZ17IO(this, realtimeDirector);
                }

            // The EZ17 IO turns the alignment laser on and off 
            [XmlElement("PowerControl")]
            public Actuators.EZCTRL17IOFlipperBase.BaseConfiguration    PowerControlConfig = new Actuators.EZCTRL17IOFlipperIR6455.Configuration() { name = "Alignment Laser Power Control", cmdMove0 = "J40R", cmdMove1 = "J41R", strDefaultPos = "0", enabled = false, strIndex = "1" };
            }

        /// <summary>
        /// Left null when the created actuator is not an IFlipper. TurnOn and TurnOff then throw.
        /// </summary>
        public Actuators.IFlipper                       PowerControl;

        public AlignmentLaserControlEZ17IO(AlignmentLaserConfigEZ17IO config, DirectorOfRealtimeManagement realtimeDirector=null) : base(config, realtimeDirector)
            {
            // Checked before Create, so a disabled actuator is never built.
            if (!config.PowerControlConfig.enabled)
                {
                throw new Exception("AllMotion Alignment Laser Control disabled. Please check hardware configuration");
                }           
            PowerControl = config.PowerControlConfig.Create(m_rtDirector.Hardware) as Actuators.IFlipper;
            }


        /// <summary>
        /// Turns on. Turns on the AllMotion power for the EBox and the alignment 
        /// laser through the EZ17 controller
        /// </summary>
        /// <exception cref="Exception">Cannot access alignment laser power control</exception>
        public override void TurnOn()
            {
            if (PowerControl == null)
                throw new Exception("Cannot access alignment laser power control");

            // FlipperPosition.In means power on, and Out means power off.
            if (Enabled)
                PowerControl.MoveTo((int)Actuators.FlipperPosition.In);
            }


        /// <summary>
        /// Turns off. Turns off the AllMotion power for the EBox and the align
        /// laser through the EZ17 controller
        /// </summary>
        /// <exception cref="Exception">Cannot access alignment laser power control</exception>
        public override void TurnOff()
            {
            if (PowerControl == null)
                throw new Exception("Cannot access alignment laser power control");

            if (Enabled)
                PowerControl.MoveTo((int)Actuators.FlipperPosition.Out);
            }


        /// <summary>
        /// Inits this instance. Cycles the laser power when initializing the 
        /// controller
        /// </summary>
        /// <exception cref="Exception">Unable to control alignment laser</exception>
        public override void Init()
            {
            try
                {
                // Delegates to the flipper's own Init rather than calling TurnOn and TurnOff.
                // Errors are wrapped the same way as in the EBox Init.
                if (Enabled)
                    PowerControl.Init();
                }
            catch (Exception exc)
                {
                throw new Exception("Unable to control alignment laser", exc);
                }
            }
        }
    }
