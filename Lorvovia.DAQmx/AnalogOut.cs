using System;
using System.Linq;
using System.Threading;

namespace Lorvovia.DAQmx
{
    using DAQmx = NationalInstruments.DAQmx;

    /// <summary> Manages an analog output channel. </summary>
    public class AnalogOut : IDisposable
    {
        /// <summary> Options for ramping analog output levels. </summary>
        public enum RampType { LINEAR, SINUSOID, SIGMOID }

        private static object syncRoot = new object();

        private DAQmx.Task waveformTask;

        /// <summary> Initializes a new instance of the <see cref="AnalogOut"/> class with default properties.</summary>
        public AnalogOut()
        {
            MinVolts = -10; MaxVolts = 10;
            MaxStepVolts = .7;
            MaxVoltsPerSec = 400;
        }

        /// <summary> Initializes a new instance of the <see cref="AnalogOut"/> class with the specified properties.</summary>
        /// <param name="physicalChannel">Name of the physical output channel.</param>
        /// <param name="minVolts">Minimum allowable voltage.</param>
        /// <param name="maxVolts">Maximum allowable voltage.</param>
        public AnalogOut(string physicalChannel, double minVolts, double maxVolts) : this()
        {
            (PhysicalChannel, MinVolts, MaxVolts) = (physicalChannel, minVolts, maxVolts);
        }

        /// <summary> Indicates whether an AO task has been initialized and configured. </summary>
        public bool IsInitialized { get; private set; }

        /// <summary> Indicates whether a waveform is running. </summary>
        public bool IsWaveformRunning { get { return null != waveformTask; } }

        /// <summary> The full physical identifier for the analog output channel. </summary>
        public string PhysicalChannel { get; set; }

        /// <summary> The full physical identifier for a virtual analog input channel that represents this AO channel. </summary>
        public string VirtualAIChannel
        {
            get
            {
                var result = string.Empty; var matchfound = false;
                foreach(var pathpart in PhysicalChannel.Split('/', '\\'))
                {
                    if(!string.IsNullOrEmpty(result)) { result += "/"; }
                    if(pathpart.StartsWith("ao", StringComparison.InvariantCultureIgnoreCase))
                    {
                        result += $"_{pathpart}_vs_aognd";
                        matchfound = true;
                    }
                    else
                    {
                        result += pathpart;
                    }
                }

                if(matchfound) { return result; }
                else { throw new Exception($"Unable to make virtual analog input from specified physical channel, '{PhysicalChannel}'."); }
            }
        }

        /// <summary> Minimum allowable voltage that can be applied across the channel. </summary>
        public double MinVolts { get; set; }

        /// <summary> Maximum allowable voltage that can be applied across the channel. </summary>
        public double MaxVolts { get; set; }

        /// <summary> The maximum absolute voltage step that "Ramp" accepts without first ramping to the start level.</summary>
        public double MaxStepVolts { get; set; }

        /// <summary> The rate used when ramping to the start level before a "Ramp". </summary>
        public double MaxVoltsPerSec { get; set; }

        /// <summary> Lock object shared by all analog output operations. </summary>
        public static object SyncRoot { get { return syncRoot; } }

        /// <summary> Initializes the output channel, setting it's level to 0V. </summary>
        /// <exception cref="DAQmx.DaqException">A DAQmx-specific error occurred.</exception>
        public void Initialize()
        {
            try
            {
                Deinitialize();
                Write(0);

                IsInitialized = true;
            }
            catch (DAQmx.DaqException e)
            {
                Deinitialize();
                throw e;
            }
        }

        /// <summary> Marks the channel as not initialized. </summary>
        public void Deinitialize()
        {
            try { IsInitialized = false; }
            catch { }
        }

        private double value;
        /// <summary> Gets/Sets the output value using "Write". </summary>
        public double Value
        {
            get { return value; }
            set { Write(value); }
        }

        /// <summary> Sets the output value. </summary>
        /// <param name="aoVolts">Output voltage level.</param>
        /// <exception cref="DAQmx.DaqException">An error has been detected in the data. Error and errorChannel may contain additional error information.</exception>
        public void Write(double aoVolts)
        {
            lock(SyncRoot)
            {
                if(IsWaveformRunning) { throw new Exception("Cannot set the voltage while a waveform is running."); }
                try
                {
                    using(var testTask = new DAQmx.Task($"aoWrite{Guid.NewGuid().ToString()}"))
                    {
                        testTask.AOChannels.CreateVoltageChannel(PhysicalChannel, string.Empty, MinVolts, MaxVolts, DAQmx.AOVoltageUnits.Volts);
                        testTask.Control(DAQmx.TaskAction.Verify);
                        new DAQmx.AnalogSingleChannelWriter(testTask.Stream).WriteSingleSample(true, aoVolts);
                        testTask.WaitUntilDone();
                    }
                }
                catch(Exception e)
                {
                    Console.WriteLine(e);
                    throw e;
                }
                finally { value = aoVolts; } // Even if an exception was thrown, it may have been written.
            }
        }

        /// <summary> Returns a reading for the voltage across the channel. </summary>
        /// <exception cref="DAQmx.DaqException">Channel does not have a valid virtual AI channel. Not all systems support reading back from AO channels.</exception>
        public double ReadbackVoltage()
        {
            lock(AnalogInput.SyncRoot)
            {
                try
                {
                    using(var testTask = new DAQmx.Task($"aoReadback{Guid.NewGuid().ToString()}"))
                    {
                        testTask.AIChannels.CreateVoltageChannel(VirtualAIChannel, string.Empty, DAQmx.AITerminalConfiguration.Default, MinVolts, MaxVolts, DAQmx.AIVoltageUnits.Volts);
                        DAQmx.AnalogSingleChannelReader reader = new DAQmx.AnalogSingleChannelReader(testTask.Stream);
                        testTask.Control(DAQmx.TaskAction.Verify);
                        return reader.ReadSingleSample();
                    }
                }
                catch(Exception e) { throw new Exception("Unable to read output voltage from device.", e); }
            }
        }

        /// <summary> Ramps output level from one level to another depending on <see cref="RampType"/>. </summary>
        /// <param name="startVolts">Ramp starting level.</param>
        /// <param name="endVolts">Ramp ending level.</param>
        /// <param name="duration">Ramp time period.</param>
        /// <param name="type"><see cref="RampType"/> to use when transitioning between levels.</param>
        /// <param name="callback">Optional action to call when ramp is completed.  Takes two arguments: the value of the level reached by the ramp, and an internal exception if ramp failed.</param>
        /// <exception cref="DAQmx.DaqException">An error has been detected in the data. Error and errorChannel may contain additional error information.</exception>
        /// <exception cref="NotSupportedException">The specified <see cref="RampType"/> is not supported.</exception>
        public void Ramp(double startVolts, double endVolts, TimeSpan duration, RampType type, Action<double, Exception> callback = null)
        {
            if(null == callback) // Do the ramp synchronously.
            {
                Action<double, double, TimeSpan> rampWithoutChecks = (startV, endV, period) => //Used to avoid recursion when checking step sizes in Ramp.
                {
                    using(var rampTask = new DAQmx.Task($"aoRamp{Guid.NewGuid().ToString()}"))
                    {
                        //1. Create an output channel.
                        rampTask.AOChannels.CreateVoltageChannel(PhysicalChannel, string.Empty, MinVolts, MaxVolts, DAQmx.AOVoltageUnits.Volts);

                        //2. Verify that the wavegen was configured.
                        rampTask.Control(DAQmx.TaskAction.Verify);

                        //3. Set up sample rate. Calculate the number of samples according to maxRate and period, then calculate a new rate based on the real time estimated from those samples.
                        int nMaxSamples = (int)Math.Truncate(rampTask.Timing.SampleClockMaximumRate * period.TotalSeconds);
                        int rampSampleCount = Math.Max(2, Math.Min(nMaxSamples, 512));
                        double rampSampleRate = Math.Max(1, Math.Min(rampTask.Timing.SampleClockMaximumRate, period.TotalSeconds > 0 ? rampSampleCount / period.TotalSeconds : rampTask.Timing.SampleClockMaximumRate));
                        if(DAQmx.SampleTimingType.OnDemand == rampTask.Timing.SampleTimingType)
                        { rampTask.Timing.SampleTimingType = DAQmx.SampleTimingType.SampleClock; }
                        rampTask.Timing.SampleClockRate = rampSampleRate;
                        rampTask.Timing.ConfigureSampleClock(
                            string.Empty,
                            rampTask.Timing.SampleClockRate,
                            DAQmx.SampleClockActiveEdge.Rising,
                            DAQmx.SampleQuantityMode.FiniteSamples,
                            rampSampleCount);

                        //4. initialize the waveform writer.
                        DAQmx.AnalogSingleChannelWriter ramp = new DAQmx.AnalogSingleChannelWriter(rampTask.Stream);

                        //5. Compute the output data in the volatile memory.
                        double[] rampSamples = new double[rampSampleCount];
                        for(int i = 0; i < rampSampleCount; ++i)
                        {
                            if(0 == i) { rampSamples[i] = startV; }
                            else if((rampSampleCount - 1) == i) { rampSamples[i] = endV; }
                            else
                            {
                                var x = Math.Min(1, Math.Max(0, (double)i / (rampSampleCount - 1)));
                                switch(type)
                                {
                                    case RampType.LINEAR: { break; }
                                    case RampType.SINUSOID: { rampSamples[i] = startV + (endV - startV) * Math.Sin(x * Math.PI / 2); continue; }
                                    case RampType.SIGMOID: { throw new NotSupportedException(); }
                                }

                                rampSamples[i] = startV + (endV - startV) * x;
                            }
                        }

                        //6. Set the WaveForm to the volatile memory.
                        ramp.WriteMultiSample(false, rampSamples);

                        //7. Run the generation.
                        rampTask.Start();
                        while(!rampTask.IsDone) { System.Threading.Thread.Sleep(TimeSpan.FromMilliseconds(50)); }
                        value = endV;
                    }
                };
                lock(SyncRoot) // Locking could be more fine-grained if we were considering the possibility of different levels simultaneously.
                {
                    try
                    {
                        if(IsWaveformRunning) { throw new Exception("Cannot start a voltage ramp while a waveform is running."); }

                        if(Math.Abs(value - startVolts) > MaxStepVolts)
                        {
                            rampWithoutChecks?.Invoke(value, startVolts, TimeSpan.FromSeconds(Math.Abs(value - startVolts) / MaxVoltsPerSec));
                        }
                        rampWithoutChecks(value, endVolts, duration); // Even if an exception is thrown, it could have happened after the ramp settled.
                    }
                    catch(Exception e) { throw new Exception("Error calling 'Ramp'", e); }
                }
            }
            else // Do the ramp asynchronously.
            {
                if(!ThreadPool.QueueUserWorkItem(_ =>
                {
                    Exception ex = null;
                    try
                    {
                        Ramp(startVolts, endVolts, duration, type); // Call Ramp on a worker thread.
                    }
                    catch(Exception e) { ex = e; }
                    finally // Implement a callback when ramp is complete.
                    {
                        try { callback(Value, ex); }
                        catch(Exception e) { Console.WriteLine(e); }
                    }
                }))
                {
                    throw new Exception("Insufficient system resources.");
                }
            }
        }

        /// <summary>Output a waveform.  Throws if a waveform is already running.</summary>
        /// <param name="freqHz">Output waveform frequency.</param>
        /// <param name="baselineVolts">Baseline voltage for the output waveform.</param>
        /// <param name="ampVolts">Output waveform amplitude.</param>
        /// <exception cref="DAQmx.DaqException">An error has been detected in the data. Error and errorChannel may contain additional error information.</exception>
        public void StartWaveform(double freqHz, double baselineVolts, double ampVolts)
        {
            lock(SyncRoot)
            {
                var newWaveformTask = default(DAQmx.Task);
                try
                {
                    if(IsWaveformRunning) { throw new Exception("Cannot start a waveform while a waveform is running."); }

                    // Accomodate request to start a level outside the allowable bounds by truncating the waveform.
                    var startVolts = Math.Max(MinVolts, baselineVolts - Math.Abs(ampVolts));
                    var endVolts = Math.Min(MaxVolts, baselineVolts + Math.Abs(ampVolts));
                    baselineVolts = 0.5 * (endVolts + startVolts);
                    ampVolts = 0.5 * (endVolts - startVolts);

                    //1. Create an output channel.
                    newWaveformTask = new DAQmx.Task($"aoWaveform{Guid.NewGuid().ToString()}");
                    newWaveformTask.AOChannels.CreateVoltageChannel(PhysicalChannel, string.Empty, startVolts, endVolts, DAQmx.AOVoltageUnits.Volts);

                    //2. Verify that the wavegen was configured.
                    newWaveformTask.Control(DAQmx.TaskAction.Verify);

                    //3. Set up sample rate.
                    // The maximum rate at which the board's hardware driver (those functions that call manipulate the bits that are sent through the DAQmx streams) can move data on or off a streaming device through the current task timing resource. 
                    // If we did as the docs say and ran with a rate in the Ms/s, the hardware would get backed up, and we'd error out.
                    // https://www.ni.com/docs/zh-CN/bundle/ni-daqmx/page/daqmxtaskconcept/multirateandhardwarethroughput.html#1244136
                    // So, in-line with National's advice, let's limit our rate to something that aligns with the hardware.
                    // https://forums.ni.com/t5/LabVIEW/DAQmx-sample-rate-and-sampsPerChan/m-p/1704837?profile.language=en

                    // Re-configure in case we're overriding the default settings.
                    // We always override the default settings. As such, we only support pseudo-sinusoudal single tone voltages.

                    // Calculate the sample rate and the number of samples to output.
                    double periodSeconds = 1 / freqHz;
                    int nMaxSamples = (int)Math.Truncate(newWaveformTask.Timing.SampleClockMaximumRate * periodSeconds);
                    int waveSampleCount = Math.Max(2, Math.Min(nMaxSamples, 512));
                    double waveSampleRate = Math.Max(1, Math.Min(newWaveformTask.Timing.SampleClockMaximumRate, periodSeconds > 0 ? waveSampleCount / periodSeconds : newWaveformTask.Timing.SampleClockMaximumRate));
                    if(DAQmx.SampleTimingType.OnDemand == newWaveformTask.Timing.SampleTimingType)
                    { newWaveformTask.Timing.SampleTimingType = DAQmx.SampleTimingType.SampleClock; }
                    newWaveformTask.Timing.SampleClockRate = waveSampleRate;
                    newWaveformTask.Timing.ConfigureSampleClock(
                        string.Empty,
                        newWaveformTask.Timing.SampleClockRate,
                        DAQmx.SampleClockActiveEdge.Rising, // DO NOT change from Rising. Waveform generator cannot be started on a falling edge.
                        DAQmx.SampleQuantityMode.ContinuousSamples,
                        waveSampleCount); // For continuous samples, this parameter specifies the size of the internal buffer.

                    //4. initialize the waveform writer.
                    DAQmx.AnalogSingleChannelWriter writer = new DAQmx.AnalogSingleChannelWriter(newWaveformTask.Stream);

                    //5. Compute the output data in the volatile memory. Use the adjusted baselineVolts and ampVolts because the output is never commanded to go out of bounds.
                    var outputData = GenerateSineWave(waveSampleRate / waveSampleCount, baselineVolts, ampVolts, waveSampleRate, waveSampleCount);

                    //6. Set the WaveForm to the volatile memory.
                    writer.WriteMultiSample(false, outputData);

                    //7. Run the generation.
                    newWaveformTask.Start();
                    waveformTask = newWaveformTask;
                }
                catch(Exception e1)
                {
                    try
                    {
                        newWaveformTask?.Control(DAQmx.TaskAction.Abort);
                        newWaveformTask?.Dispose();
                    }
                    catch(Exception e2) { e1 = new AggregateException(e1, e2); }

                    waveformTask = null;
                    throw new Exception("Unable to start waveform.", e1);
                }
            }
        }

        /// <summary> Stop any running waveform and synchronize the output value with a readback from the hardware. </summary>
        /// <exception cref="DAQmx.DaqException">An error has been detected in the data. Error and errorChannel may contain additional error information.</exception>
        public void StopWaveform()
        {
            lock(SyncRoot) // Lock out any other channel use while we are executing.
            {
                var t = waveformTask;
                if(null != t)
                {
                    var errors = new System.Collections.Generic.List<Exception>();
                    try
                    {
                        //Stop the task.
                        try { t.Stop(); }
                        catch(Exception e) { errors.Add(new Exception("Error calling 'waveformTask.Stop'", e)); }

                        //Wait for the task to end.
                        try
                        {
                            t.WaitUntilDone(TimeSpan.FromSeconds(2));
                            if(!t.IsDone) { throw new TimeoutException(); } // NOTE TimeoutException is NOT a DaqException, so we cannot rely on automated handling.
                        }
                        catch(Exception e) { errors.Add(new Exception("waveformTask did not complete.", e)); }

                        //Close the task.
                        try { t.Dispose(); }
                        catch(Exception e) { errors.Add(new Exception("Error calling 'waveformTask.Dispose'", e)); }

                        waveformTask = null;

                        //Synchronize our estimate of the channel state with the hardware.
                        //If the time period for the output was short, then the output might still reflect the output before the wavegen.
                        try { value = ReadbackVoltage(); }
                        catch(Exception e) { errors.Add(new Exception("Error calling 'ReadbackVoltage'", e)); }

                        //Report any errors collected while stopping.
                        if(errors.Any()) { throw (1 == errors.Count) ? errors.First() : new AggregateException(errors); }
                    }
                    catch(Exception e)
                    {
                        throw new Exception("Unable to stop waveform.", e);
                    }
                }
            }
        }

        /// <summary> Makes specialized waveform tables. </summary>
        /// <param name="frequency">The frequency of the sine wave.</param>
        /// <param name="baseline">The baseline voltage of the waveform.</param>
        /// <param name="amplitude">The amplitude of the waveform.</param>
        /// <param name="sampleClockRate">The sample clock of the waveform.</param>
        /// <param name="samplesPerBuffer">The number of samples generated for each iteration.</param>
        public static double[] GenerateSineWave(double frequency, double baseline, double amplitude, double sampleClockRate, double samplesPerBuffer)
        {
            double dt = 1 / sampleClockRate;
            int n = (int)samplesPerBuffer;
            double[] buffer = new double[n];
            for(int i = 0; i < n; i++)
            {
                buffer[i] = baseline + amplitude * Math.Sin(2 * Math.PI * frequency * (i * dt));
            }
            return buffer;
        }

        /// <summary> Provides a list of valid analog output channel names. </summary>
        /// <returns>Array of valid analog output line names.</returns>
        public static string[] GetValidLines()
        {
            return DAQmx.DaqSystem.Local.GetPhysicalChannels(DAQmx.PhysicalChannelTypes.AO, DAQmx.PhysicalChannelAccess.External);
        }

        private bool disposed;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if(!disposed)
            {
                if(disposing)
                {
                    try { StopWaveform(); }
                    catch(Exception e) { Console.WriteLine(e); }
                    Deinitialize();
                }
                disposed = true;
            }
        }
    }
}
