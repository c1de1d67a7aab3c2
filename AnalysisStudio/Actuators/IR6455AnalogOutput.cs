/*
 * Drives one analog output channel of an Ir6455Usb device as an actuator, converting between volts
 * and configured physical units and clamping every target to the configured voltage range. A
 * change no larger than the maximum step is written straight to the channel. A larger change runs
 * as a one-shot hardware sweep: clear acquisition, disable all triggers, set up, start, then poll
 * the sweep state until it ends, all under one static lock. Explicit interface implementations
 * adapt the class to IActuator, IAnalogOut and IInitializableActuator, and their callback variants
 * run the same synchronous code on the thread pool. Nested XML-serializable configuration classes
 * hold the range, the limits (stored as strings and parsed on read) and calibration data, and
 * Configuration.Create builds the actuator from a hardware container.
 */
using System;
using System.Threading;
using System.ComponentModel;
using System.Xml.Serialization;

using Lorvovia;
using Lorvovia.Metric;
using Lorvovia.Config;
using Lorvovia.Ir6455Usb;
using AnalysisStudio.Sweep;


namespace AnalysisStudio.Actuators
{
  /***********************************************/

  public class IR6455AnalogOutput : ActuatorBase, IActuator, IMeterable, IDisposable, IAnalogOut, IInitializableActuator
  {
    /// <summary>
    /// Reads the ramp limits from config once, so config must be non-null here; after this the
    /// IAnalogOut step and speed properties are independent of later changes to the configuration
    /// strings.
    /// </summary>
    public IR6455AnalogOutput (
      string  name,
      Configuration  config,
      Ir6455Usb      usb
      )
    {
      Name = name;
      Config = config;
      com = usb;
      // Copy Ramp Parameters
      ((IAnalogOut)this).MaxStepVolts = Config.MaxStepVolts;
      ((IAnalogOut)this).MaxVoltsPerSec = Config.MaxVoltsPerSec;
    }

    public string  Name   { get; private set; }
    public Configuration  Config   { get; private set; }


    /// <summary>
    /// The prefix comes from the actuatorUnits string, and falls back to UNITY when there is no
    /// config or the units are blank.
    /// </summary>
    public Prefix  UnitPrefix  {
      get  { return (Config != null) && !string.IsNullOrWhiteSpace(Config.actuatorUnits)? DataUnit.GetPrefix(Config.actuatorUnits) : Prefix.UNITY; }
    }

    public Metric  UnitMetric  {
      get  { return (Config != null) && !string.IsNullOrWhiteSpace(Config.actuatorUnits)? DataUnit.GetMetric(Config.actuatorUnits) : Metric.NONE; }
    }


    /// <summary>
    /// Range limits are in volts, not units; with no config both limits are 0.
    /// </summary>
    public double  RangeMin  {
      get  { return (Config != null)? Config.MinVolts : 0; }
    }

    public double  RangeMax  {
      get  { return (Config != null)? Config.MaxVolts : 0; }
    }

    public string DataSignal{
      get {return (Config != null)? Config.DataSignal : null; }
    }


    /// <summary>
    /// Samples the channel named by DataSignal and rounds to 3 decimals; with no device it returns
    /// 0 without touching Config.
    /// </summary>
    public double  GetVoltValue()
    {
      return  (com != null)? Math.Round(com.SampleChannel(Config.DataSignal), 3) : 0;
    }

    /// <summary>
    /// Example: with actuatorUnits set and unitsPerVolt 2.5, a reading of 1.234 V gives 3.085
    /// units, rounded again to 3 decimals.
    /// </summary>
    public double  GetUnitValue()
    {
      return  Math.Round(ToUnits(GetVoltValue()), 3);
    }


    /// <summary>
    /// The current voltage is read before clamping so the sweep starts where the output really is.
    /// Example with the default limits: 0 V to 5 V gives dV 5 &gt; 0.01, so profileSec is 5 / 400 =
    /// 0.0125 s and the wait timeout is max(3, 0.025) = 3 s.
    /// </summary>
    public void  MoveToVoltValue(double voltValue, double maxVoltStep, double maxVoltsPerSec)
    {
      double  fromVolt = GetVoltValue();
      voltValue = Math.Min(RangeMax, Math.Max(RangeMin, voltValue));
      double  dV = Math.Abs(voltValue - fromVolt);
      if( dV > maxVoltStep )  {
        const double  marginUs = 1000;
        double  profileSec = dV / maxVoltsPerSec;
        // The lock is static, so sweeps from every instance are serialized; the wait stays inside
        // it so no other caller can reconfigure the shared sweep engine mid-move.
        lock( syncObj )  {
          Program.WriteDebugToLog("MoveToVoltValue: IR6455.sweepAcqClear");
          com.sweepAcqClear();
          // Sets every trigger from FIRE_0 up to, but not including, INVALID to DISABLED, so
          // trigger settings left by an earlier sweep do not apply to this one.
          for( SweepTrigger itrig = SweepTrigger.FIRE_0;  itrig < SweepTrigger.INVALID;  itrig++ )  {
            Program.WriteDebugToLog("MoveToVoltValue: IR6455.sweepSetTrigger");
            com.sweepSetTrigger(itrig, SweepTriggerMode.DISABLED, TriggerPolarity.RISING, string.Empty, 0);
          }
          Program.WriteDebugToLog("MoveToVoltValue: IR6455.sweepSetup");
          com.sweepSetup(
            Config.DataSignal,      // dacChannel
            marginUs,               // marginUs
            fromVolt,               // fromVolt
            voltValue,              // toVolt,
            profileSec,             // sweepSec
            false,                  // inLoop
            (int)WaveformShape.Line // shape
          );
          Program.WriteDebugToLog("MoveToVoltValue: IR6455.sweepStart");
          com.sweepStart(1);
          // A null cancel handle means only the sweep state or the timeout of twice the profile
          // time, at least 3 s, ends the wait.
          WaitMoveComplete(TimeSpan.FromSeconds(Math.Max(3.0, 2 * profileSec)), null);
        }
      }
      else  {
        Program.WriteDebugToLog("MoveToVoltValue: IR6455.nanoTASetChannel");
        // A small step is written directly, converted to single precision, with no sweep and no
        // lock.
        com.nanoTASetChannel(Config.DataSignal, System.Convert.ToSingle(voltValue));
      }
    }

    /// <summary>
    /// Converts to volts before clamping, so the range check is in volts. Example: unitsPerVolt 2
    /// and 30 units gives 15 V, clamped to 10 V with the default range.
    /// </summary>
    public void  MoveToUnitValue(double unitValue)
    {
      double  voltValue = ToVolts(unitValue);
      voltValue = Math.Min(RangeMax, Math.Max(RangeMin, voltValue));
      this.MoveToVoltValue(
        voltValue,
        ((IAnalogOut)this).MaxStepVolts,
        ((IAnalogOut)this).MaxVoltsPerSec
        );
    }

    /// <summary>
    /// Calls the device with no null check and no lock, so it can stop a sweep another thread is
    /// waiting on.
    /// </summary>
    public void  Stop()
    {
      Program.WriteDebugToLog("Stop: IR6455.sweepStop");
      com.sweepStop();
    }

    /// <summary>
    /// Polls every 50 ms and returns on whichever comes first: not busy, deadline passed, or
    /// cxEvent signaled. A timeout returns silently; an ERROR state throws out of IsBusy.
    /// </summary>
    public void  WaitMoveComplete(TimeSpan timeout, WaitHandle cxEvent)
    {
      DateTime  endBy = DateTime.Now + timeout;
      // A fresh unsignaled event stands in for null so the loop condition needs no null check.
      cxEvent = cxEvent ?? new ManualResetEvent(false);

      while( IsBusy() && DateTime.Now < endBy && !cxEvent.WaitOne(TimeSpan.FromMilliseconds(50)) )
        ;
    }

    /// <summary>
    /// Reports busy only while the sweep is STARTING or RUNNING; states not listed, and a missing
    /// device, count as idle.
    /// </summary>
    public bool  IsBusy()
    {
      if( com != null )  {
        switch( (SweepState)com.sweepGetState() )  {
        case SweepState.STARTING:  case SweepState.RUNNING:
          return true;
        case SweepState.SUSPENDED:  case SweepState.STOPPED:  case SweepState.COMPLETE:  case SweepState.TRIGGERED:
          return false;
        case SweepState.ERROR:
          throw new Exception("Analog channel control error.");
        }
      }

      return false;
    }

    /// <summary>
    /// The scale applies only when actuatorUnits is non-blank, as unitsPerVoltSpecified tests;
    /// otherwise units equal volts.
    /// </summary>
    public double  ToUnits(double voltValue)
    {
      return (Config.unitsPerVoltSpecified)? voltValue * Config.unitsPerVolt : voltValue;
    }

    public double  ToVolts(double unitValue)
    {
      return (Config.unitsPerVoltSpecified)? unitValue / Config.unitsPerVolt : unitValue;
    }

    /// <summary>
    /// Maps the public ramp type to the device waveform; any unlisted value throws.
    /// </summary>
    private WaveformShape  Convert(RampType type)
    {
      switch( type )  {
      case RampType.LINEAR:     return WaveformShape.Line;
      case RampType.SIGMOID:    return WaveformShape.Sigmoid;
      case RampType.SINUSOID:   return WaveformShape.Sinusoid;
      default:                  throw new ArgumentOutOfRangeException(nameof(RampType));
      }
    }


    #region  IActuator Members

    string  IActuator.Name
    {
      get  { return this.Name; }
    }

    /// <summary>
    /// An actuator counts as enabled only when it has a config naming a channel.
    /// </summary>
    bool  IActuator.IsEnabled
    {
      get  { return (Config != null) && !string.IsNullOrWhiteSpace(Config.DataSignal); }
    }


    object  IActuator.Configuration
    {
      get  { return this.Config; }
    }


    /// <summary>
    /// The voltage limit is converted to units and passed with the unit prefix and metric to
    /// RangeValue.
    /// </summary>
    DataValue  IActuator.RangeMin
    {
      get  { return RangeValue(this.ToUnits(this.RangeMin), UnitPrefix, UnitMetric); }
    }

    DataValue  IActuator.RangeMax
    {
      get  { return RangeValue(this.ToUnits(this.RangeMax), UnitPrefix, UnitMetric); }
    }


    /// <summary>
    /// The rounded unit value is re-expressed from the base scale in the configured prefix; MoveTo
    /// applies the reverse conversion.
    /// </summary>
    double  IActuator.Position
    {
      get  { return DataValue.Convert(this.GetUnitValue(), Prefix.UNITY, this.UnitPrefix); }
    }
    bool  IActuator.IsMoving
    {
      // A disabled actuator reports not moving without querying the device.
      get  { return ((IActuator)this).IsEnabled? this.IsBusy() : false; }
    }

    void  IActuator.MoveTo(double position)
    {
      this.MoveToUnitValue(DataValue.Convert(position, this.UnitPrefix, Prefix.UNITY));
    }

    /// <summary>
    /// Wraps any failure, such as an ERROR sweep state from IsBusy, with the actuator name.
    /// </summary>
    void  IActuator.WaitStopped(TimeSpan timeout, WaitHandle cxEvent)
    {
      try  {
        this.WaitMoveComplete(timeout, cxEvent);
      }
      catch( Exception err )  {
        throw new Exception($"Error reading state of actuator, '{Name}'", err);
      }
    }

    void  IActuator.Stop()
    {
      try  {
        this.Stop();
      }
      catch( Exception err )  {
        throw new Exception($"Unable to stop actuator, '{Name}'", err);
      }
    }


    /// <summary>
    /// Builds a new array on each read: four decades from 1 down to 0.001 base units, expressed in
    /// the configured prefix so they add directly to Position.
    /// </summary>
    IStep[]  IActuator.StepControl
    {
      get  {
        return  new IStep[]
        {
          new Step("1", DataValue.Convert(1, Prefix.UNITY, UnitPrefix)),
          new Step("0.1", DataValue.Convert(0.1, Prefix.UNITY, UnitPrefix)),
          new Step("0.01", DataValue.Convert(0.01, Prefix.UNITY, UnitPrefix)),
          new Step("0.001", DataValue.Convert(0.001, Prefix.UNITY, UnitPrefix))
        };
      }
    }
    /// <summary>
    /// Steps relative to the sampled position, not the last commanded target, and rejects anything
    /// that is not a Step.
    /// </summary>
    void  IActuator.StepPos(IStep obj)
    {
      if( obj is Step )  {
        double  pos = ((IActuator)this).Position + (obj as Step).Value;
        ((IActuator)this).MoveTo(pos);
      }
      else  {
        throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
      }
    }

    void  IActuator.StepNeg(IStep obj)
    {
      if( obj is Step )  {
        double  pos = ((IActuator)this).Position - (obj as Step).Value;
        ((IActuator)this).MoveTo(pos);
      }
      else  {
        throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
      }
    }

    #endregion


    #region  IAnalogOut Members

    double  IAnalogOut.MinVolts
    {
      get  { return this.RangeMin; }
    }

    double  IAnalogOut.MaxVolts
    {
      get  { return this.RangeMax; }
    }

    /// <summary>
    /// True only with a config whose ExerciseEnable string parses as enabled.
    /// </summary>
    bool  IAnalogOut.ExerciseOnInit
    {
      get  { return (Config != null) && Config.ExerciseEnable; }
    }

    /// <summary>
    /// Set from the config in the constructor; MoveToUnitValue, Value and Ramp read these rather
    /// than the config.
    /// </summary>
    double  IAnalogOut.MaxStepVolts
    { get; set; }

    double  IAnalogOut.MaxVoltsPerSec
    { get; set; }


    double  IAnalogOut.Value
    {
      get  { return this.GetVoltValue(); }
      // Clamps and moves with the stored limits; reading back returns the sampled voltage, which
      // may lag a move still in progress.
      set  {
        value = Math.Min(RangeMax, Math.Max(RangeMin, value));
        this.MoveToVoltValue(
          value,
          ((IAnalogOut)this).MaxStepVolts,
          ((IAnalogOut)this).MaxVoltsPerSec
          );
      }
    }

    /// <summary>
    /// With a null callback this runs synchronously. If the output is more than one max step away
    /// from startVolts, it first ramps there with a recursive call, then sweeps start to end. Sweep
    /// time is distance divided by MaxVoltsPerSec, e.g. 0 V to 5 V at 400 V/s takes 0.0125 s.
    /// </summary>
    void  IAnalogOut.Ramp(double startVolts, double endVolts, TimeSpan duration, RampType type, Action<double, Exception> callback)
    {
      if( callback == null )  {
        startVolts = Math.Min(RangeMax, Math.Max(RangeMin, startVolts));
        endVolts = Math.Min(RangeMax, Math.Max(RangeMin, endVolts));
        double  fromVolts = this.GetVoltValue();
        if( Math.Abs(fromVolts - startVolts) > ((IAnalogOut)this).MaxStepVolts )  {
          ((IAnalogOut)this).Ramp(fromVolts, startVolts,
            TimeSpan.FromSeconds(Math.Abs(fromVolts - startVolts) / ((IAnalogOut)this).MaxVoltsPerSec), type, null);
        }
        double  ramptSec = Math.Abs(endVolts - startVolts) / ((IAnalogOut)this).MaxVoltsPerSec;
        // Same static lock as MoveToVoltValue, so a ramp and a move on any instance never
        // interleave their sweep setup.
        lock( syncObj )  {
          Program.WriteDebugToLog("Ramp: IR6455.sweepAcqClear");
          com.sweepAcqClear();
          for( SweepTrigger itrig = SweepTrigger.FIRE_0;  itrig < SweepTrigger.INVALID;  itrig++ )  {
            Program.WriteDebugToLog("Ramp: IR6455.sweepSetTrigger");
            com.sweepSetTrigger(itrig, SweepTriggerMode.DISABLED, TriggerPolarity.RISING, string.Empty, 0);
          }
          Program.WriteDebugToLog("Ramp: IR6455.sweepSetup");
          com.sweepSetup(
            Config.DataSignal,      // dacChannel
            1000,                   // marginUs
            startVolts,             // fromVolt
            endVolts,               // toVolt
            ramptSec,               // sweepSec
            false,                  // inLoop
            (int)Convert(type)      // shape
          );
          Program.WriteDebugToLog("Ramp: IR6455.sweepStart");
          com.sweepStart(1);
          WaitMoveComplete(TimeSpan.FromSeconds(Math.Max(3.0, 2 * ramptSec)), null);
        }
      }
      else if( !ThreadPool.QueueUserWorkItem((_) =>  {
        // With a callback, the synchronous path runs on a thread-pool thread, and any exception is
        // captured and handed to the callback instead of thrown.
        Exception  err = null;
        try  {
          ((IAnalogOut)this).Ramp(startVolts, endVolts, duration, type, null);
        }
        catch( Exception cxPt )  {
          err = cxPt;
        }
        finally  {
          try  {
            // The reported value is sampled after the ramp, even when it failed; callback
            // exceptions are printed to the console, as there is no caller on this thread to
            // receive them.
            callback.Invoke(((IAnalogOut)this).Value, err);
          }
          catch( Exception cxPt )  {
            Console.WriteLine(cxPt);
          }
        }
      })
      )  {
       // Reached when QueueUserWorkItem returns false, so the callback is never called.
       throw new Exception("Insufficient system resources.");
      }
    }

    #endregion


    #region  IInitializableActuator Members

    /// <summary>
    /// When cxEvent is already signaled, initialization is skipped. Otherwise the move to
    /// NominalPosition happens only if the config implements ILinearAdjustmentActuatorConfig, which
    /// the tilt-mirror and adjustment-axis configs do; plain Configuration and LinearAdjustActuator
    /// do nothing.
    /// </summary>
    public void  Initialize(WaitHandle cxEvent, Action<Exception> callback)
    {
      cxEvent = cxEvent ?? new ManualResetEvent(false);

      if( callback == null )  {
        if( cxEvent.WaitOne(0) )
          return;
        var  tip = Config as ILinearAdjustmentActuatorConfig;
        if( tip != null )  {
          ((IActuator)this).MoveTo(tip.NominalPosition);
        }
      }
      else if( !ThreadPool.QueueUserWorkItem((_) =>  {
        // Unlike Ramp, an exception thrown by this callback is not caught and propagates on the
        // pool thread.
        Exception  err = null;
        try  {
          this.Initialize(cxEvent, null);
        }
        catch( Exception cxPt )  {
          err = cxPt;
        }
        finally  {
          callback.Invoke(err);
        }
      }))  {
        throw new Exception("Insufficient system resources.");
      }
    }

    #endregion


    #region  IDisposable Members

    /// <summary>
    /// Moves the output to position 0 in units, clamped to the range, and releases nothing.
    /// </summary>
    public void  Dispose()
    {
      ((IActuator)this).MoveTo(0);
    }

    #endregion


    /// <summary>
    /// Falls back from Name to the channel name to the default type name.
    /// </summary>
    public override string  ToString()
    {
      return (!string.IsNullOrWhiteSpace(Name))? Name
        : (Config != null && !string.IsNullOrWhiteSpace(Config.DataSignal))? Config.DataSignal : base.ToString();
    }


    /// <summary>
    /// Serialized by XmlSerializer; the step, speed and exercise settings are kept as strings and
    /// parsed by the properties below.
    /// </summary>
    [Serializable, XmlType(TypeName = "IR6455AnalogOutput")]
    public class Configuration : ActuatorConfig, IEquatable<Configuration>, ICloneable
    {
      [Category("Analog Out")]
      [DisplayName("DSP Channel")]
      [Description("IR6455 Controller channel identifier.")]
      [XmlElement("DataSignal")]
      public string  DataSignal  { get; set; }

      [Category("Analog Out")]
      [DisplayName("Min Volts")]
      [Description("Minimum channel output voltage.")]
      [XmlElement("MinVolts")]
      public double  MinVolts  { get; set; }

      [Category("Analog Out")]
      [DisplayName("Max Volts")]
      [Description("Maximum channel output voltage.")]
      [XmlElement("MaxVolts")]
      public double  MaxVolts  { get; set; }

      [XmlElement("ExerciseEnable")]
      public string  strExerciseEnable  { get; set; }

      [XmlElement("MaxStep")]
      public string  strMaxStepVolts  { get; set; }

      [XmlElement("MaxRampSpeed")]
      public string  strMaxVoltsPerSec  { get; set; }

      [Category("Linear Calibration")]
      [DisplayName("\"Units\" Per Volt")]
      [Description("Actuator units per volt.")]
      [XmlElement("unitsPerVolt")]
      public double  unitsPerVolt  { get; set; }

      /// <summary>
      /// Depends on actuatorUnits, not on unitsPerVolt; by XmlSerializer's Specified convention,
      /// unitsPerVolt is written only when this is true.
      /// </summary>
      [XmlIgnore]
      public bool  unitsPerVoltSpecified  { get  { return !string.IsNullOrWhiteSpace(actuatorUnits); } }

      [Category("Linear Calibration")]
      [DisplayName("Actuator Units")]
      [Description("Physical units used for this actuator.")]
      [XmlElement("actuatorUnits")]
      public string  actuatorUnits  { get; set; }


      /// <summary>
      /// Defaults give a ±10 V range, 0.01 V max step and 400 V/s; actuatorUnits stays null, so
      /// ToUnits and ToVolts pass values unchanged.
      /// </summary>
      public Configuration() : base()
      {
        DataSignal = String.Empty;
        MinVolts = -10.0;
        MaxVolts = 10.0;
        this.strExerciseEnable = string.Empty;
        this.strMaxStepVolts = "0.01 V";  // Default max step is 10 mV
        this.strMaxVoltsPerSec = "400 V/s";  // Default ramp speed is 400V/s
      }

      public Configuration(Configuration obj)
        : base(obj)
      {
        Copy(obj);
      }


      /// <summary>
      /// A blank string means disabled; anything else goes through the shared enable parser.
      /// </summary>
      public bool ExerciseEnable
      {
        get  { if (string.IsNullOrWhiteSpace(this.strExerciseEnable)) return (false);  return (ConfigFile<ConfigFileActuators>.ParseEnable(this.strExerciseEnable)); }
      }

      /// <summary>
      /// A blank string gives 0.7 V, which differs from the 0.01 V the constructor stores;
      /// otherwise the string is parsed into a DataValue bounded from 0 to infinity.
      /// </summary>
      public DataValue MaxStep
      {
        get  { return (string.IsNullOrWhiteSpace(strMaxStepVolts))? new DataValue("0.7 V", 0.0, Double.PositiveInfinity)
          : new DataValue("0 V", 0.0, Double.PositiveInfinity) { String = strMaxStepVolts }; }
      }
      public DataValue MaxRampSpeed
      {
        get  { return (string.IsNullOrWhiteSpace(strMaxVoltsPerSec))? new DataValue("400 V/s", 0.0, Double.PositiveInfinity)
          : new DataValue("0 V/s", 0.0, Double.PositiveInfinity) { String = strMaxVoltsPerSec }; }
      }
      /// <summary>
      /// Parses the string again on every read.
      /// </summary>
      public double  MaxStepVolts
      {
        get { return this.MaxStep.Value; }
      }
      public double MaxVoltsPerSec
      {
        get { return this.MaxRampSpeed.Value; }
      }



      /// <summary>
      /// Copies the base fields first, then every field declared here; Equals compares the same
      /// set.
      /// </summary>
      public void  Copy(Configuration other)
      {
        base.Copy(other);
        DataSignal = other.DataSignal;
        MinVolts = other.MinVolts;
        MaxVolts = other.MaxVolts;
        strExerciseEnable = other.strExerciseEnable;
        strMaxStepVolts = other.strMaxStepVolts;
        strMaxVoltsPerSec = other.strMaxVoltsPerSec;
        unitsPerVolt = other.unitsPerVolt;
        actuatorUnits = other.actuatorUnits;
      }


      public override object  Clone()
      {
        return (new Configuration(this));
      }

      /// <summary>
      /// Doubles are compared through object.Equals, so two NaN values count as equal.
      /// </summary>
      public bool  Equals(Configuration obj)
      {
        if( obj == null )
          return (false);
        if( ReferenceEquals(this, obj) )
          return (true);
        return  base.Equals(obj)
          && string.Equals(DataSignal, obj.DataSignal)
          && object.Equals(MinVolts, obj.MinVolts)
          && object.Equals(MaxVolts, obj.MaxVolts)
          && string.Equals(strExerciseEnable, obj.strExerciseEnable)
          && string.Equals(strMaxStepVolts, obj.strMaxStepVolts)
          && string.Equals(strMaxVoltsPerSec, obj.strMaxVoltsPerSec)
          && object.Equals(unitsPerVolt, obj.unitsPerVolt)
          && string.Equals(actuatorUnits, obj.actuatorUnits)
          ;
      }


      /// <summary>
      /// Binds the actuator to the container's IR6455 device under the inherited name.
      /// </summary>
      public override IActuator  Create(HardwareContainer hardware)
      {
        return (new IR6455AnalogOutput(name, this, hardware.IR6455));
      }
    }  //***** End of Inner class Configuration *****//


    [Serializable, XmlType(TypeName = "IR6455AnalogLinearAdjustActuator")]
    public class LinearAdjustActuator : Configuration
    {
      [Category("Calibration")]
      [DisplayName("μm/V (Tip)")]
      [Description("Microns of spot travel per Volt at probe-tip.")]
      [XmlElement("UmPerVoltAtTip")]
      public double  UmPerVoltAtTip  { get; set; }

      [Category("Calibration")]
      [DisplayName("Nominal Position (V)")]
      [Description("'Normal' actuator position.  Fine adjustments are deviations from this value.")]
      [XmlElement("NominalVolts")]
      public double  NominalVolts  { get; set; }

      [Category("Calibration")]
      [DisplayName("Optimize Resolution")]
      [Description("Width of smallest optimize range.")]
      [XmlElement("OptimizeRes")]
      public string OptimizeResStr { get; set; }


      public LinearAdjustActuator() : base()
      {
        UmPerVoltAtTip = 1.0;
        NominalVolts = 0.0;
      }

      /// <summary>
      /// The parameterless base constructor runs first, so its defaults are set and then
      /// overwritten by Copy.
      /// </summary>
      public LinearAdjustActuator(LinearAdjustActuator obj)
      {
        Copy(obj);
      }


      /// <summary>
      /// A blank string gives 50; otherwise the string is parsed with a micron template and
      /// converted to the micro prefix.
      /// </summary>
      [XmlIgnore]
      public double  OptimizeResUm
      {
        get  { return (string.IsNullOrWhiteSpace(OptimizeResStr)? 50.0 : new DataValue("50 um", 0.0, Double.PositiveInfinity) { String = OptimizeResStr }.ConvertValue(Prefix.MICRO)); }
      }


      public void  Copy(LinearAdjustActuator obj)
      {
        base.Copy(obj);
        UmPerVoltAtTip = obj.UmPerVoltAtTip;
        NominalVolts = obj.NominalVolts;
        OptimizeResStr = obj.OptimizeResStr;
      }

      public override object  Clone()
      {
        return (new LinearAdjustActuator(this));
      }
    }  //***** End of Inner class LinearAdjustActuator *****//


    /// <summary>
    /// Exposes calibration through the adjustment interfaces; its positions, including the
    /// beam-block output, are in volts, as Units reports.
    /// </summary>
    [Serializable, XmlType(TypeName = "IR6455AnalogTiltMirror")]
    public class TiltMirror : LinearAdjustActuator, ITiltMirrorConfig, IAdjustmentAxisConfig, ILinearAdjustmentActuatorConfig
    {
      [Category("Calibration")]
      [DisplayName("Axis Correction (deg)")]
      [Description("Degrees (clockwse) from the ideal axis.")]
      [XmlElement("AxisCorrectionDeg")]
      public double  AxisCorrectionDeg  { get; set; }

      [Category("Beam Steering")]
      [DisplayName("Beam Block Voltage")]
      [Description("Output voltage for blocking the IR beam.")]
      [XmlElement("BeamBlockVoltage")]
      public double  BeamBlockVoltage  { get; set; }


      public TiltMirror() : base()
      {
        AxisCorrectionDeg = 0.0;
        BeamBlockVoltage = -5.0;
      }

      public TiltMirror(TiltMirror obj)
      {
        Copy(obj);
      }
      public void  Copy(TiltMirror obj)
      {
        base.Copy(obj);
        AxisCorrectionDeg = obj.AxisCorrectionDeg;
        BeamBlockVoltage = obj.BeamBlockVoltage;
      }

      public override object  Clone()
      {
        return (new TiltMirror(this));
      }


      /// <summary>
      /// Falls back to 0.0 when no align-laser position is set.
      /// </summary>
      double  ITiltMirrorConfig.AlignLaserPosition
      {
        get  { return HasAlignLaserPos? this.AlignLaserPos : 0.0; }
      }
      double  ITiltMirrorConfig.BeamBlockPosition
      {
        get  { return this.BeamBlockVoltage; }
      }

      double  IAdjustmentAxisConfig.AxisCorrectionDeg
      {
        get  { return this.AxisCorrectionDeg; }
      }

      double  ILinearAdjustmentActuatorConfig.UmPerUnit
      {
        get  { return this.UmPerVoltAtTip; }
      }
      /// <summary>
      /// Initialize reads this; the setter writes NominalVolts, so a new nominal is saved with the
      /// config.
      /// </summary>
      double  ILinearAdjustmentActuatorConfig.NominalPosition
      {
        get  { return this.NominalVolts; }
        set  { this.NominalVolts = value; }
      }
      double  ILinearAdjustmentActuatorConfig.OptimizeResolutionUm
      {
        get  { return this.OptimizeResUm; }
      }
      string  ILinearAdjustmentActuatorConfig.Units
      {
        get  { return "V"; }
      }
    }  //***** End of Inner class TiltMirror *****//


    /// <summary>
    /// Same calibration as TiltMirror, without the beam-block and align-laser settings.
    /// </summary>
    [Serializable, XmlType(TypeName = "IR6455AnalogAdjustAxis")]
    public class AdjustmentAxis : LinearAdjustActuator, IAdjustmentAxisConfig, ILinearAdjustmentActuatorConfig
    {
      [Category("Calibration")]
      [DisplayName("Axis Correction (deg)")]
      [Description("Degrees (clockwse) from the ideal axis.")]
      [XmlElement("AxisCorrectionDeg")]
      public double  AxisCorrectionDeg  { get; set; }


      public AdjustmentAxis() : base()
      {
        AxisCorrectionDeg = 0.0;
      }

      public AdjustmentAxis(AdjustmentAxis obj)
      {
        Copy(obj);
      }
      public void  Copy(AdjustmentAxis obj)
      {
        base.Copy(obj);
        AxisCorrectionDeg = obj.AxisCorrectionDeg;
      }

      public override object  Clone()
      {
        return (new AdjustmentAxis(this));
      }


      double  IAdjustmentAxisConfig.AxisCorrectionDeg
      {
        get  { return this.AxisCorrectionDeg; }
      }

      double  ILinearAdjustmentActuatorConfig.UmPerUnit
      {
        get  { return this.UmPerVoltAtTip; }
      }
      double  ILinearAdjustmentActuatorConfig.NominalPosition
      {
        get  { return this.NominalVolts; }
        set  { this.NominalVolts = value; }
      }
      double  ILinearAdjustmentActuatorConfig.OptimizeResolutionUm
      {
        get  { return this.OptimizeResUm; }
      }
      string  ILinearAdjustmentActuatorConfig.Units
      {
        get  { return "V"; }
      }
    }  //***** End of Inner class AdjustAxis *****//


    /// <summary>
    /// Label and increment for one jog size; Value is in the actuator's prefixed units.
    /// </summary>
    public class  Step : IStep, IComparable
    {
      public string  Label { get; private set; }
      public double  Value { get; private set; }

      public Step()
      {
      }

      public Step(string label, double value)
      {
        Label = label;
        Value = value;
      }

      string  IStep.Label
      {
        get  { return Label; }
      }

      /// <summary>
      /// Null sorts before any Step; Steps order by Value; any other type throws.
      /// </summary>
      int IComparable.CompareTo(object obj)
      {
        if( obj == null )  {
          return 1;
        }

        if( obj is Step )  {
          Step  step = obj as Step;
          return this.Value.CompareTo(step.Value);
        }

        throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
      }
    }  //***** End of Inner class Step *****//


    /// <summary>
    /// Static, so sweeps on different channels and devices still run one at a time.
    /// </summary>
    private static object syncObj = new object();
    private ManualResetEvent ready = new ManualResetEvent(true);
    /// <summary>
    /// May be null for reads, which then return 0, but the move and stop methods call it directly.
    /// </summary>
    private Ir6455Usb com = null;


  }  //***** End of Class IR6455AnalogOutput *****//

}  //***** End of Namespace AnalysisStudio.Actuators *****//
