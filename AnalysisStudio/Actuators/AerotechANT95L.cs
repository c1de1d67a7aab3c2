/*
 * Controls one axis of an Aerotech Ensemble motion controller as a pluggable actuator. The nested
 * Configuration class stores ranges and velocities as unit-bearing strings for XML, and its Create
 * method builds an actuator that keeps that same Configuration object. Initialize must run before
 * any motion member, because it sets the controller handle and cached axis unit that every later
 * call uses. It can run directly or on the thread pool with a callback. Moves, jogs and continuous
 * moves all go through MoveToRealPos, which halts running motion, can fire a sync pulse, and sends
 * an absolute move with retries, while IsBusy and GetRealPosition poll the diagnostics packet.
 * Distance sync programs the PSO to pulse at a fixed travel distance, and Deinitialize or Dispose
 * stops, resets, disables and disconnects.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Xml.Serialization;

using Lorvovia.Metric;

using Aerotech.Ensemble;
using Aerotech.Ensemble.Commands;
using Aerotech.Ensemble.Status;
using Aerotech.Common.Collections;
using Aerotech.Ensemble.Parameters;

namespace AnalysisStudio.Actuators
{
    /// <summary>
    /// Implements most interface members explicitly and forwards them to the public IsBusy,
    /// GetRealPosition, MoveToRealPos, Stop and WaitMoveComplete methods. Each failure is wrapped
    /// in a new exception that names the actuator, so callers see a chain of messages down to the
    /// controller error.
    /// </summary>
    public class AerotechANT95L : ActuatorBase, IActuator, IInitializableActuator, IActuatorContinuousMove, IContinuousVelocity, IDistanceSync
    {
        #region Module Configuration
        /// <summary>
        /// Serializable settings for one axis. Ranges and velocities stay as text for XML and are
        /// parsed into DataValue objects on every property read, so an edited string takes effect
        /// at the next read.
        /// </summary>
        [Serializable]
        [XmlType("AerotechANT95L")]
        public class Configuration : Lorvovia.Config.ActuatorConfig, IEquatable<Configuration>
        {
            #region Properties
            /// <summary>
            /// Key used to look the controller up in Controller.ConnectedControllers during
            /// Initialize and IsConnected; a blank name makes IsConnected false.
            /// </summary>
            [XmlElement("controllerName")]
            public string    controllerName = "TestController";

            /// <summary>
            /// Axis name passed to every motion command, diagnostics lookup and PSO call.
            /// </summary>
            [XmlElement("axisName")]
            public string    axisName = "X";

            [XmlElement("rangeMin")]
            public string    rangeMinStr = "-12.5 mm";
            /// <summary>
            /// Parsed afresh from rangeMinStr on every read; a blank string throws rather than
            /// yielding a default.
            /// </summary>
            [XmlIgnore]
            public DataValue RangeMin
            {
                get
                {
                    if( string.IsNullOrWhiteSpace(this.rangeMinStr ) )
                        throw new Exception( "Aerotech minimum range parameter is not defined." );

                    // Don't set range on DataValue here - if we want the range to transition with changes that require a
                    // range without significant slop, then we break the logic that allows the user to change prefix (e.g.,
                    // mm -> um or nm).
                    return new DataValue( this.rangeMinStr, double.NegativeInfinity, double.PositiveInfinity );
                }
            }

            [XmlElement("rangeMax")]
            public string    rangeMaxStr = "12.5 mm";
            /// <summary>
            /// Parsed afresh from rangeMaxStr on every read; StepPos and MovePos use it as the
            /// upper target limit.
            /// </summary>
            [XmlIgnore]
            public DataValue RangeMax
            {
                get
                {
                    if( string.IsNullOrWhiteSpace(this.rangeMaxStr ) )
                        throw new Exception( "Aerotech maximum range parameter is not defined." );

                    // Don't set range on DataValue here - if we want the range to transition with changes that require a
                    // range without significant slop, then we break the logic that allows the user to change prefix (e.g.,
                    // mm -> um or nm).
                    return new DataValue( this.rangeMaxStr, double.NegativeInfinity, double.PositiveInfinity );
                }
            }

            [XmlElement("velocityMin")]
            public string    velocityMinStr = "0.01 mm/s";
            /// <summary>
            /// Both velocity bound getters check that the min and max strings resolve to the same
            /// metric, so either read can throw on a mismatch.
            /// </summary>
            [XmlIgnore]
            public DataValue VelocityMin
            {
                get
                {
                    if( string.IsNullOrWhiteSpace(this.velocityMinStr ) )
                        throw new Exception( "Aerotech minimum velocity parameter is not defined." );
                    // Compared on every read of either bound, so a mismatch also surfaces through
                    // the velocity getter and setter, which read both bounds.
                    if( DataUnit.GetMetric(this.velocityMinStr) != DataUnit.GetMetric(this.velocityMaxStr) )
                        throw new Exception( "Aerotech min/max velocity parameters have inconsistent units." );

                    // Don't set range on DataValue here - if we want the range to transition with changes that require a
                    // range without significant slop, then we break the logic that allows the user to change prefix (e.g.,
                    // mm -> um or nm).
                    return new DataValue( this.velocityMinStr, double.NegativeInfinity, double.PositiveInfinity );
                }
            }

            [XmlElement("velocityMax")]
            public string velocityMaxStr = "10 mm/s";
            [XmlIgnore]
            public DataValue VelocityMax
            {
                get
                {
                    if( string.IsNullOrWhiteSpace(this.velocityMaxStr ) )
                        throw new Exception( "Aerotech maximum velocity is not defined." );
                    if( DataUnit.GetMetric(this.velocityMinStr) != DataUnit.GetMetric(this.velocityMaxStr) )
                        throw new Exception( "Aerotech min/max velocity parameters have inconsistent units." );

                    // Don't set range on DataValue here - if we want the range to transition with changes that require a
                    // range without significant slop, then we break the logic that allows the user to change prefix (e.g.,
                    // mm -> um or nm).
                    return new DataValue( this.velocityMaxStr, double.NegativeInfinity, double.PositiveInfinity );
                }
            }

            /// <summary>
            /// Working velocity that MoveToRealPos sends with every absolute move.
            /// </summary>
            [XmlElement("velocity")]
            public string    velocityStr = "1 mm/s";
            [XmlIgnore]
            public double    velocity
            {
                get
                {
                    if( string.IsNullOrWhiteSpace(this.velocityStr) )
                        throw new Exception( "Aerotech velocity parameter is not defined." );

                    // The parsed value is built with VelocityMin and VelocityMax as its bounds, so
                    // reading it also runs both bound checks and can throw.
                    return new DataValue( this.velocityStr, this.VelocityMin.Value, this.VelocityMax.Value ).Value;
                }
                set
                {
                    // The value is formatted through a DataValue seeded from velocityMinStr, so
                    // velocityStr is rewritten in that string's unit form rather than its previous
                    // one.
                    DataValue temp = new DataValue( this.velocityMinStr, this.VelocityMin.Value, this.VelocityMax.Value );
                    temp.Value = value;
                    this.velocityStr = temp.String;
                }
            }

            /// <summary>
            /// Pulse timing that AddTTL passes to PSO.Pulse. AddTTL raises either value below 0.04
            /// to 0.04 and caps pulseWidth at pulseStart, writing the result back into these
            /// fields.
            /// </summary>
            [XmlElement("pulseStart")]
            public double pulseStart = 200;

            [XmlElement("pulseWidth")]
            public double pulseWidth = 100;

            #endregion
            #region Construction

            public Configuration()
                : base( ) { }

            public Configuration( Configuration obj )
                : base(obj) { this.Copy( obj ); }

            #endregion
            #region Interface Methods

            #region IEquatable<Configuration>

            /// <summary>
            /// Value equality over the base settings plus every field of this class. Strings are
            /// compared exactly, so "1 mm/s" and "1.0 mm/s" count as different even if they parse
            /// alike.
            /// </summary>
            public bool Equals(Configuration obj)
            {
                // this compare is interface-specific, do not use to test for reference equality, wiser to use ReferenceEquals
                if( System.Object.ReferenceEquals(obj, null) )  return false; // null != null
                if( System.Object.ReferenceEquals(this, obj) )  return true;
                if( !base.Equals(obj) )                         return false;

                return  string.Equals(this.controllerName, obj.controllerName) &&
                        string.Equals(this.axisName, obj.axisName) &&
                        string.Equals(this.rangeMinStr, obj.rangeMinStr) &&
                        string.Equals(this.rangeMaxStr, obj.rangeMaxStr) &&
                        string.Equals(this.velocityMinStr, obj.velocityMinStr) &&
                        string.Equals(this.velocityMaxStr, obj.velocityMaxStr) &&
                        string.Equals(this.velocityStr, obj.velocityStr) &&
                        object.Equals(this.pulseStart, obj.pulseStart) &&
                        object.Equals(this.pulseWidth, obj.pulseWidth);
            }

            #endregion
            #region ActuatorConfig

            /// <summary>
            /// Returns a new Configuration filled by the copy constructor, so edits to the clone's
            /// fields of this class leave this instance unchanged.
            /// </summary>
            public override object Clone()
            {
                return new Configuration( this );
            }

            /// <summary>
            /// Copies the base settings first and then each field declared here. Equals compares
            /// the same set of fields, so a field added to one method and not the other would make
            /// clones compare unequal or let changes go unnoticed.
            /// </summary>
            public void Copy( Configuration obj )
            {
                base.Copy(obj);

                this.controllerName = obj.controllerName;
                this.axisName       = obj.axisName;
                this.rangeMinStr    = obj.rangeMinStr;
                this.rangeMaxStr    = obj.rangeMaxStr;
                this.velocityMinStr = obj.velocityMinStr;
                this.velocityMaxStr = obj.velocityMaxStr;
                this.velocityStr    = obj.velocityStr;
                this.pulseStart     = obj.pulseStart;
                this.pulseWidth     = obj.pulseWidth;
            }

            /// <summary>
            /// The actuator keeps this exact Configuration rather than a clone. The Velocity setter
            /// and AddTTL's pulse clamping therefore change this object.
            /// </summary>
            public override IActuator Create( HardwareContainer hardware )
            {
                return new AerotechANT95L( this );
            }

            #endregion

            #endregion
        }
        #endregion
        #region Local Data Members

        /// <summary>
        /// Shared with the Configuration that created this actuator. Only the range and velocity
        /// getters and IsConnected test it for null; other members use it directly.
        /// </summary>
        private Configuration   m_config;

        // Aerotech Ensemble Objects
        private Controller      m_ctrl;
        /// <summary>
        /// Axis unit read once in Initialize. Its Prefix drives every conversion between caller
        /// values and the controller's base values, so GetRealPosition, MoveToRealPos and AddTTL
        /// depend on Initialize having run.
        /// </summary>
        private DataUnit        m_ctrlUnits;

        #endregion
        #region TTL Data Members

        /// <summary>
        /// Set by SetDistanceSync; while true, MoveToRealPos fires one PSO pulse before each move.
        /// </summary>
        private bool _isSyncEnabled;
        /// <summary>
        /// Last interval given to SetDistanceSync, reported back through
        /// IDistanceSync.PulseInterval.
        /// </summary>
        private double _pulseInterval;

        #endregion
        #region Construction

        /// <summary>
        /// Only stores the configuration; no controller work happens until Initialize.
        /// </summary>
        public AerotechANT95L( Configuration config )
        {
            m_config = config;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Falls back from name to guid to the type's full name, so it never returns null or blank.
        /// </summary>
        public string Name
        {
            get
            {
                if( !string.IsNullOrWhiteSpace(m_config.name) )
                    return m_config.name;

                if( !string.IsNullOrWhiteSpace(m_config.guid) )
                    return m_config.guid;

                return typeof(AerotechANT95L).ToString();
            }
        }

        public bool                         IsEnabled
        {
            get
            {
                return m_config.enabled;
            }
        }

        public Configuration                Config
        {
            get
            {
                return m_config;
            }
        }

        /// <summary>
        /// Returns 0 without a configuration; otherwise rangeMinStr is parsed on each call, so
        /// StepNeg's clamp follows the current string.
        /// </summary>
        public double RangeMin
        {
            get { return (m_config == null) ? 0 : m_config.RangeMin.Value; }
        }

        public double RangeMax
        {
            get { return (m_config == null) ? 0 : m_config.RangeMax.Value; }
        }

        public double VelocityMin
        {
            get { return ( m_config == null) ? 0 : m_config.VelocityMin.Value; }
        }

        public double VelocityMax
        {
            get { return ( m_config == null) ? 0 : m_config.VelocityMax.Value; }
        }

        /// <summary>
        /// Setting runs the Configuration velocity setter, which rewrites velocityStr in the shared
        /// configuration, so the next MoveToRealPos uses the new speed.
        /// </summary>
        public double Velocity
        {
            get { return ( m_config == null) ? 0 : m_config.velocity; }
            set { m_config.velocity = value; }
        }

        #endregion
        #region Interface Overrides

        /// <summary>
        /// With a null callback, runs synchronously and throws a wrapped exception at the first
        /// failing step. With a callback, queues the same synchronous path on the thread pool and
        /// reports the outcome through the callback, passing null on success.
        /// </summary>
        public void Initialize( WaitHandle cxEvent, Action<Exception> callback )
        {
            if(callback == null)
            {
                cxEvent = cxEvent ?? new ManualResetEvent(false);

                // Establish a connection to the Ensemble.
                try
                {
                    Controller.Connect();
                }
                catch( Exception exc )
                {
                    throw new Exception( "Aerotech Connection failed", exc );
                }

                // Locate the specified Ensemble controller by name.
                m_ctrl = Controller.ConnectedControllers[this.Config.controllerName];
                // A missing controller name fails here, before any axis command is sent.
                if( m_ctrl == null )
                    throw new Exception( string.Format( "No Aerotech controller with the name '{0}' was found.", this.Config.controllerName ) );

                // Check if a named axis exists (by name) on the controller.
                if( m_ctrl.Parameters.Axes[this.Config.axisName] == null )
                    throw new Exception( string.Format( "There was no Aerotech axis named '{0}' found on controller '{1}'.", this.Config.axisName, m_config.controllerName ) );

                // Cache controller's units of distance (e.g., cm, mm, inch, etc...)
                try
                {
                    // The axis units name is cached once; a later change on the controller is not
                    // seen until Initialize runs again.
                    m_ctrlUnits = new DataUnit( m_ctrl.Parameters.Axes[this.Config.axisName].Units.UnitsName.Value );
                }
                catch( Exception exc )
                {
                    throw new Exception( "Aerotech read axis unit failed.", exc );
                }

                // Move through necessary steps to start movements…
                try
                {
                    // The axis is enabled before homing. NoWait is set last, after Home, so later
                    // moves return at once and callers poll IsBusy for completion.
                    m_ctrl.Commands.Axes[this.Config.axisName].Motion.Enable();
                }
                catch( Exception exc )
                {
                    throw new Exception( "Aerotech axis enable failed.", exc );
                }

                // Ensure trigger (i.e., 'DistanceSync') is reset.
                try
                {
                    m_ctrl.Commands.PSO.Control( this.Config.axisName, PsoMode.Reset );
                }
                catch( Exception exc )
                {
                    throw new Exception( "Aerotech pso control setup failed.", exc );
                }

                // Ensure stage is referenced to known starting point.
                try
                {
                    m_ctrl.Commands.Axes[this.Config.axisName].Motion.Home();
                }
                catch( Exception exc )
                {
                    throw new Exception( "Aerotech home command failed.", exc );
                }

                // Motions will not wait (i.e., block) for completion.
                try
                {
                    m_ctrl.Commands.Motion.WaitMode( WaitType.NoWait );
                }
                catch( Exception exc )
                {
                    throw new Exception( "Aerotech wait mode setup failed.", exc );
                }
            }
            else
            {
                // QueueUserWorkItem returns false when the work item cannot be queued. In that
                // case no callback would ever run, so the caller gets an exception instead.
                if( !ThreadPool.QueueUserWorkItem( delegate( object o )
                {
                    Exception exc = null;
                    try
                    {
                        // The recursive call passes a null callback and so takes the synchronous
                        // branch on the pool thread.
                        this.Initialize(cxEvent, null);
                    }
                    catch(Exception e)
                    {
                        exc = e;
                    }
                    finally
                    {
                        // Because this is in finally, the callback runs once per queued
                        // initialization, with either null or the caught exception.
                        callback( exc );
                    }

                } ) )
                    throw new Exception( "Insufficient system resources." );
            }
        }

        /// <summary>
        /// Shuts down in the order stop, PSO reset, axis disable. The inner finally disconnects
        /// even when one of those steps throws, and any failure is rethrown wrapped with the
        /// actuator name.
        /// </summary>
        public void Deinitialize()
        {
            try
            {
                try
                {
                    // Halt the stage if moving.
                    try
                    {
                        // Waits only one second for the halt. A move still active after that makes
                        // WaitMoveComplete throw, which skips the PSO reset and axis disable and
                        // goes straight to the disconnect.
                        if( this.IsBusy() )
                        {
                            this.Stop();
                            this.WaitMoveComplete( TimeSpan.FromSeconds(1) );
                        }
                    }
                    catch( Exception exc )
                    {
                        throw new Exception( "Failed to halt Aeotech stage.", exc );
                    }

                    // Ensure trigger (i.e., 'DistanceSync') is reset.
                    try
                    {
                        m_ctrl.Commands.PSO.Control( this.Config.axisName, PsoMode.Reset );
                    }
                    catch( Exception exc )
                    {
                        throw new Exception( "Failed to disable Aerotech PSO.", exc );
                    }

                    // Disable axes (disable axes after PSO has been turned off).
                    try
                    {
                        m_ctrl.Commands.Axes[this.Config.axisName].Motion.Disable();
                    }
                    catch( Exception exc )
                    {
                        throw new Exception( "Failed to disable Aerotech axis.", exc );
                    }
                }
                // Close connection to the Ensemble.
                // Disconnect API to the Ensemble controller.
                // Controller.Disconnect() will disconnect ALL instances of connected controllers.
                finally
                {
                    Controller.Disconnect();
                }
            }
            catch( Exception exc )
            {
                throw new Exception( string.Format("Error deinitializing actuator '{0}'", this.Name), exc );
            }
        }

        #endregion
        #region Private Properties

        /// <summary>
        /// False without a configuration or controller name; otherwise reports the named
        /// controller's live connection state. IsBusy, Stop and every motion member check this
        /// before touching m_ctrl.
        /// </summary>
        private bool                        IsConnected
        {
            get
            {
                return  m_config == null ? false :
                        string.IsNullOrWhiteSpace( m_config.controllerName ) ? false :
                        Controller.ConnectedControllers[m_config.controllerName].IsConnected;
            }
        }

        #endregion
        #region Interface Implementations

        #region IActuator Requirements

        string IActuator.Name
        {
            get
            {
                return this.Name;
            }
        }

        bool IActuator.IsEnabled
        {
            get
            {
                return this.IsEnabled;
            }
        }

        object IActuator.Configuration
        {
            get
            {
                return m_config;
            }
        }

        DataValue IActuator.RangeMin
        {
            get
            {
                // The config getter already builds a new DataValue per read; this copy is then set
                // to three significant digits for display.
                DataValue tmp = m_config.RangeMin.Clone();
                tmp.SignificantDigits = 3;
                return tmp;
            }
        }

        DataValue IActuator.RangeMax
        {
            get
            {
                DataValue tmp = m_config.RangeMax.Clone();
                tmp.SignificantDigits = 3;
                return tmp;
            }
        }

        /// <summary>
        /// Checks enabled and connected state, then reads the commanded position through
        /// GetRealPosition; each failure is wrapped again with the actuator name.
        /// </summary>
        double IActuator.Position
        {
            get
            {
                try
                {
                    if( !this.IsEnabled )       throw new Exception("Actuator is not enabled.");
                    if( !this.IsConnected )     throw new Exception( "Actuator controller is not connected." );

                    return this.GetRealPosition();
                }
                catch( Exception exc )
                {
                    throw new Exception( string.Format( "Unable to read position of actuator, '{0}'", this.Name ?? "<null>" ), exc );
                }
            }
        }

        bool IActuator.IsMoving
        {
            get
            {
                return this.IsBusy();
            }
        }

        void IActuator.MoveTo( double position )
        {
            try
            {
                // The state checks run before any controller call, so a disabled actuator fails
                // here without a command being sent.
                if( !this.IsEnabled )       throw new Exception("Actuator is not enabled.");
                if( !this.IsConnected )     throw new Exception( "Actuator controller is not connected." );

                this.MoveToRealPos( position );
            }
            catch( Exception exc )
            {
                throw new Exception( string.Format( "Unable to set position of actuator, '{0}'", this.Name ?? "<null>" ), exc );
            }
        }

        /// <summary>
        /// Polls IsBusy every 5 ms until the axis settles, the timeout passes or cxEvent is
        /// signalled. Unlike WaitMoveComplete, it returns silently on timeout and when the actuator
        /// is disabled or disconnected.
        /// </summary>
        void IActuator.WaitStopped( TimeSpan timeout, WaitHandle cxEvent )
        {
            try
            {
                if( !this.IsEnabled ) return;
                if( !this.IsConnected ) return;
                // A fresh event that is never signalled means the wait then ends only on the busy
                // state or the timeout.
                cxEvent = cxEvent ?? new ManualResetEvent( false );

                // Example: a 2 s timeout on a busy axis allows at most about 400 polls of 5 ms
                // before the loop gives up.
                DateTime timeUp = DateTime.Now + timeout;
                while( this.IsBusy() && DateTime.Now < timeUp && !cxEvent.WaitOne( TimeSpan.FromMilliseconds( 5 ) ) );
            }
            catch( Exception exc )
            {
                throw new Exception( string.Format( "Error reading state of actuator, '{0}'", this.Name ?? "<null>" ), exc );
            }
        }

        void IActuator.Stop()
        {
            try
            {
                this.Stop();
            }
            catch( Exception exc )
            {
                throw new Exception( string.Format( "Unable to stop actuator, '{0}'", this.Name ?? "<null>" ), exc );
            }
        }

        #endregion
        #region IActuatorSteps

        /// <summary>
        /// Jog increment used by StepPos and StepNeg; Value is added to or subtracted from the
        /// current commanded position.
        /// </summary>
        public class Step : IStep, IComparable
        {
            public Step() { }
            public Step( string label, double value )   { this.Label = label; this.Value = value; }

            public string Label { get; private set; }
            public double Value { get; private set; }

            string IStep.Label { get { return this.Label; } }
            /// <summary>
            /// Orders steps by Value. Any Step compares greater than null, and a non-Step argument
            /// throws ArgumentException.
            /// </summary>
            int IComparable.CompareTo( object obj )
            {
                if( obj == null ) return 1;

                Step temp = obj as Step;
                if( temp != null )
                    return this.Value.CompareTo( temp.Value );
                else
                    throw new ArgumentException( "Parameter object does not define an actuator 'Step'." );
            }
        }

        /// <summary>
        /// Builds a new array on each read. Each Value is the labelled length written in
        /// micrometres and divided by 1,000,000; for example, 100/1000000.0 = 0.0001 for "100 um"
        /// and 1000/1000000.0 = 0.001 for "1 mm".
        /// </summary>
        IStep[] IActuator.StepControl
        {
            get
            {
                return new IStep[]
                {
                    new Step( "1 mm", 1000 / 1000000.0 ),
                    new Step( "100 um", 100 / 1000000.0 ),
                    new Step( "10 um", 10 / 1000000.0 ),
                    new Step( "0.1 um", 0.1 / 1000000.0 ),
                };
            }
        }

        /// <summary>
        /// Moves one step in the positive direction, clamped to RangeMax. For example, with
        /// RangeMax 5 and position 4.5, a step of 1 targets Math.Min(5, 5.5) = 5. The move goes
        /// through MoveToRealPos, so any running motion is halted first.
        /// </summary>
        void IActuator.StepPos( IStep obj )
        {
            try
            {
                Step step = obj as Step;

                if( step != null )
                    this.MoveToRealPos( Math.Min( this.RangeMax, this.GetRealPosition() + step.Value ) );
                else
                    throw new ArgumentException( "Parameter object does not define an actuator 'Step'." );
            }
            catch( Exception exc )
            {
                throw new Exception( string.Format( "Unable to move actuator, '{0}'", this.Name ?? "<null>" ), exc );
            }
        }

        /// <summary>
        /// Mirror of StepPos: subtracts the step and clamps with Math.Max, so with RangeMin -5 and
        /// position -4.5, a step of 1 targets -5.
        /// </summary>
        void IActuator.StepNeg( IStep obj )
        {
            try
            {
                Step step = obj as Step;

                if( step != null )
                    this.MoveToRealPos( Math.Max( this.RangeMin, this.GetRealPosition() - step.Value ) );
                else
                    throw new ArgumentException( "Parameter object does not define an actuator 'Step'." );
            }
            catch( Exception exc )
            {
                throw new Exception( string.Format( "Unable to move actuator, '{0}'", this.Name ?? "<null>" ), exc );
            }
        }

        #endregion
        #region IActuatorContinuousMove

        /// <summary>
        /// Continuous jog is an absolute move to the configured range end at the working velocity.
        /// It ends only when the end is reached or a Stop call aborts it.
        /// </summary>
        void IActuatorContinuousMove.MovePos()
        {
            try
            {
                this.MoveToRealPos(m_config.RangeMax.Value);
            }
            catch( Exception exc )
            {
                throw new Exception( string.Format( "Unable to move actuator, '{0}'", this.Name ), exc );
            }
        }

        void IActuatorContinuousMove.MoveNeg()
        {
            try
            {
                this.MoveToRealPos(m_config.RangeMin.Value);
            }
            catch( Exception exc )
            {
                throw new Exception( string.Format( "Unable to move actuator, '{0}'", this.Name), exc );
            }
        }

        void IActuatorContinuousMove.Stop()
        {
            try
            {
                this.Stop();
            }
            catch( Exception exc )
            {
                throw new Exception( string.Format( "Unable to stop actuator, '{0}'", this.Name), exc );
            }
        }

        #endregion
        #region IContinuousVelocity

        /// <summary>
        /// Returns clones of freshly parsed limits; both getters throw if the min and max strings
        /// resolve to different metrics.
        /// </summary>
        DataValue IContinuousVelocity.VelocityMin
        {
            get { return m_config.VelocityMin.Clone(); }
        }

        DataValue IContinuousVelocity.VelocityMax
        {
            get { return m_config.VelocityMax.Clone(); }
        }

        /// <summary>
        /// Reads and writes go to the shared configuration. A new value applies from the next
        /// MoveToRealPos, not to a move already running.
        /// </summary>
        double IContinuousVelocity.Velocity
        {
            get
            {
                try
                {
                    return this.Velocity;
                }
                catch( Exception exc )
                {
                    throw new Exception( string.Format( "Unable to get velocity of actuator, '{0}'", this.Name ), exc );
                }
            }
            set
            {
                try
                {
                    this.Velocity = value;
                }
                catch( Exception exc )
                {
                    throw new Exception( string.Format( "Unable to set velocity of actuator, '{0}'", this.Name), exc );
                }
            }
        }

        #endregion
        #region IDistanceSync

        /// <summary>
        /// Records the settings for the IDistanceSync getters, then programs the PSO or switches it
        /// off through AddTTL.
        /// </summary>
        void IDistanceSync.SetDistanceSync( bool isEnabled, double pulseInterval )
        {
            _isSyncEnabled = isEnabled;
            _pulseInterval = pulseInterval;

            this.AddTTL( isEnabled, pulseInterval );
        }

        /// <summary>
        /// Fires one PSO pulse on demand, then arms again so the PSO is left armed, as AddTTL
        /// leaves it.
        /// </summary>
        void IDistanceSync.GenerateSinglePulse()
        {
            m_ctrl.Commands.PSO.Control( this.Config.axisName, PsoMode.Fire );
            m_ctrl.Commands.PSO.Control( this.Config.axisName, PsoMode.Arm );
        }

        bool IDistanceSync.IsEnabled
        {
            get { return _isSyncEnabled; }
        }

        double IDistanceSync.PulseInterval
        {
            get { return _pulseInterval; }
        }

        #endregion

        #endregion
        #region Interface Requirements

        /// <summary>
        /// Reads a fresh diagnostics packet on each call. The axis counts as busy while a move is
        /// active or while it is not yet in position. Returns false when disabled or disconnected,
        /// so the polling loops end at once in that state.
        /// </summary>
        public bool IsBusy()
        {
            if( this.IsEnabled && this.IsConnected )
            {
                ControllerDiagPacket diag = m_ctrl.DataCollection.RetrieveDiagnostics(true);
                return  diag[this.Config.axisName].AxisStatus.MoveActive ||
                        !diag[this.Config.axisName].AxisStatus.InPosition;
            }

            return false;
        }

        /// <summary>
        /// Returns PositionCommand from the diagnostics packet, the commanded position rather than
        /// a feedback reading. It is converted from Prefix.Base to the cached unit's prefix, the
        /// reverse of the conversion MoveToRealPos applies.
        /// </summary>
        public double GetRealPosition()
        {
            try
            {
                if( !this.IsEnabled ) throw new Exception("Actuator is not enabled.");
                if( !this.IsConnected ) throw new Exception( "Actuator controller is not connected." );

                ControllerDiagPacket diag = m_ctrl.DataCollection.RetrieveDiagnostics(true);
                return DataValue.Convert( diag[this.Config.axisName].PositionCommand, Prefix.Base, m_ctrlUnits.Prefix );
            }
            catch( Exception exc )
            {
                throw new Exception( string.Format( "Failed to determine actuator '{0}' encoder position.", this.Name ?? "<null>" ), exc );
            }
        }

        /// <summary>
        /// Each move checks state, halts any running motion for up to 5 s, and fires one sync pulse
        /// if distance sync is on. It then reasserts NoWait and sends MoveAbs with up to three
        /// attempts, returning without waiting for arrival.
        /// </summary>
        public void MoveToRealPos( double position )
        {
            try
            {
                if( !this.IsEnabled ) throw new Exception("Actuator is not enabled.");
                if( !this.IsConnected ) throw new Exception( "Actuator controller is not connected." );

                try
                {
                    // A running move is aborted rather than blended, so a new target always starts
                    // from rest. If the axis is still busy after 5 s, this throws and no new move
                    // is sent.
                    if( this.IsBusy() )
                    {
                        this.Stop();
                        this.WaitMoveComplete( TimeSpan.FromSeconds(5) );
                    }
                }
                catch( Exception exc )
                {
                    throw new Exception( "Unable to halt existing movement.", exc );
                }

                // Send a single sync pulse for best timing alignment with Aerotech axis move commands.
                try
                {
                    if( this != null && ((IDistanceSync)this).IsEnabled ) ((IDistanceSync)this).GenerateSinglePulse();
                }
                catch( Exception exc )
                {
                    throw new Exception( "'Distance Sync' pulse error.", exc );
                }

                try
                {
                    // Set again on every move rather than relying on the setting made in
                    // Initialize.
                    m_ctrl.Commands.Motion.WaitMode( WaitType.NoWait );
                }
                catch( Exception exc )
                {
                    throw new Exception( "Error configuring 'Wait Mode'.", exc );
                }

                try
                {
                    // The canister controller introduces sporadic jitter.  Retry algorithm masks sporadic failure until
                    // we resolve the issue at lower level.
                    int retryMax = 3;
                    // Trace: retryMax 3 passes the test and becomes 2, 2 becomes 1, and 1 becomes
                    // 0, giving three MoveAbs attempts. After each of the first two failures the
                    // axis is aborted and 50 ms pass; the third failure is rethrown.
                    while( retryMax-- > 0 )
                    {
                        List<Exception> exceptions = new List<Exception>();
                        try
                        {
                            // Position and velocity are converted with the same prefix pair, so
                            // both reach the controller in matching base units.
                            m_ctrl.Commands.Motion.MoveAbs( this.Config.axisName, DataValue.Convert( position, m_ctrlUnits.Prefix, Prefix.Base ), DataValue.Convert( this.Velocity, m_ctrlUnits.Prefix, Prefix.Base ) );
                            break;
                        }
                        catch( Exception eTimeOut )
                        {
                            exceptions.Add( eTimeOut );
                            // Every failed attempt is logged, including ones that a later retry
                            // recovers from.
                            Program.WriteToErrorLog( new Exception( "First chance exception: Aerotech stage.", eTimeOut ) );

                            if( retryMax > 0 )
                            {
                                m_ctrl.Commands.Motion.Abort( this.Config.axisName );
                                Thread.Sleep( TimeSpan.FromMilliseconds(50) );
                                continue;
                            }
                            else
                            {
                                // The last failure goes to the outer handler, which wraps it as a
                                // failure to initiate the move.
                                throw exceptions.Count > 1 ? new AggregateException( exceptions ) : eTimeOut;
                            }
                        }
                    }
                }
                catch( Exception exc )
                {
                    throw new Exception( "Unable to initiate actuator move.", exc );
                }
            }
            catch( Exception exc )
            {
                throw new Exception( string.Format( "Failed to move actuator '{0}' to encoder position '{1}'.", this.Name ?? "<null>", position ), exc );
            }
        }

        /// <summary>
        /// Aborts motion on the axis and then sleeps 50 ms. It does nothing when disabled or
        /// disconnected, so callers cannot tell that case from a successful stop.
        /// </summary>
        public void Stop()
        {
            try
            {
                if( this.IsEnabled && this.IsConnected )
                {
                    m_ctrl.Commands.Motion.Abort(this.Config.axisName);
                    Thread.Sleep( TimeSpan.FromMilliseconds(50) );
                }
            }
            catch( Exception exc )
            {
                throw new Exception( string.Format( "Unable to stop actuator '{0}'", this.Name ?? "<null>" ), exc );
            }
        }

        /// <summary>
        /// A stricter WaitStopped: throws when disabled or disconnected, and throws
        /// TimeoutException if the axis is still busy after the loop, whether the time ran out or
        /// cxEvent was signalled.
        /// </summary>
        public void WaitMoveComplete( TimeSpan timeout, WaitHandle cxEvent=null )
        {
            try
            {
                if( !this.IsEnabled )   throw new Exception("Actuator is not enabled.");
                if( !this.IsConnected ) throw new Exception( "Actuator controller is not connected." );
                cxEvent = cxEvent ?? new ManualResetEvent( false );

                DateTime timeUp = DateTime.Now + timeout;
                while( this.IsBusy() && DateTime.Now < timeUp && !cxEvent.WaitOne( TimeSpan.FromMilliseconds(5) ) );
                // IsBusy is read once more after the loop, so an axis that settles just as the
                // time runs out is not reported as a timeout.
                if( this.IsBusy() )
                    throw new TimeoutException();
            }
            catch( Exception exc )
            {
                throw new Exception( string.Format( "Unable to wait for actuator '{0}' to halt.", this.Name ?? "<null>" ), exc );
            }
        }

        /// <summary>
        /// Programs fixed-distance pulse output. fireDistance is converted to base units and
        /// multiplied by CountsPerUnit; for example, 2,000 counts per unit and a converted distance
        /// of 0.5 give 1,000 counts. The PSO is reset before reprogramming and armed last.
        /// </summary>
        private void AddTTL( bool isEnabled, double fireDistance )
        {
            if( isEnabled )
            {
                double fireCounts = m_ctrl.Parameters.Axes[this.Config.axisName].Units.CountsPerUnit.Value * DataValue.Convert(fireDistance, m_ctrlUnits.Prefix, Prefix.Base);

                m_ctrl.Commands.PSO.Control( this.Config.axisName, PsoMode.Reset );
                m_ctrl.Commands.PSO.TrackInput( this.Config.axisName, 3 );
                m_ctrl.Commands.PSO.DistanceFixed( this.Config.axisName, fireCounts );

                // Enforce a minimum fixed distance pulse width and pulse start values.
                if( this.Config.pulseStart < 0.04 ) this.Config.pulseStart = 0.04;
                if( this.Config.pulseWidth < 0.04 ) this.Config.pulseWidth = 0.04;
                // Clamp example: pulseStart 200 and pulseWidth 100 stay unchanged, while
                // pulseStart 0.01 and pulseWidth 1 become 0.04 and 0.04 because the width is
                // capped at the start. The clamped values persist in the shared configuration and
                // so affect Equals.
                if( this.Config.pulseWidth > this.Config.pulseStart ) this.Config.pulseWidth = this.Config.pulseStart;

                // Pulse timing and output selection are sent before Arm, so the PSO starts firing
                // with the final settings.
                m_ctrl.Commands.PSO.Pulse( this.Config.axisName, this.Config.pulseStart, this.Config.pulseWidth );
                m_ctrl.Commands.PSO.OutputPulse( this.Config.axisName );
                m_ctrl.Commands.PSO.Control( this.Config.axisName, PsoMode.Arm );
            }
            else
            {
                // Disabling only switches the PSO off. The enable path resets and reprograms
                // everything, so no state from a previous setting carries over.
                m_ctrl.Commands.PSO.Control( this.Config.axisName, PsoMode.Off );
            }
        }

        #endregion

        #region Dispose Infrastructure

        //
        // Implement deterministic finalization, outlined by MSDN, 'Using an Object that Implements IDisposable':
        //  https://msdn.microsoft.com/en-us/library/b1yfkh5e.aspx
        // Disposing releases the connection to the Aerotech controller through Deinitialize().
        //
        private bool disposed = false;                          // To detect redundant calls

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// If Deinitialize throws, the exception still leaves Dispose, but the flag is already set,
        /// so a second Dispose call does not try to stop or disconnect again.
        /// </summary>
        protected virtual void Dispose( bool disposing )
        {
            if( !this.disposed )                                // Ensure we only try to dispose once.
            {
                try
                {
                    if (disposing)                              // Dispose only managed resources, while valid to call from finalizer.
                    {
                        this.Deinitialize();                    // Release our managed resources (i.e., our connection to Aerotech server).
                    }
                }
                finally
                {
                    this.disposed = true;                       // Even in the face of disaster, resources never need to be disposed twice.
                }
            }
        }

        //
        // Overridden Methods from Object Class
        //
        public override string ToString()
        {
            // Check if name object exists.
            if( !string.IsNullOrWhiteSpace(this.Name) ) return this.Name;

            // Without a Plugin-assigned name, iterate the hardware configuration instead...
            if( m_config != null )
            {
                // Try name then guid.
                if( !string.IsNullOrWhiteSpace(m_config.name))  return m_config.name;
                if( !string.IsNullOrWhiteSpace(m_config.guid))  return m_config.guid;
            }

            // Nothing?  Default to base meta description.
            return base.ToString();
        }

        #endregion
    }
}
