using System;
using System.Threading;

namespace Lorvovia.DAQmx
{
    using DAQmx = NationalInstruments.DAQmx;

    public partial class SynchronizedAO
    {
        /// <summary> Starts an already-configured synchronized series of output voltages. </summary>
        /// <param name="callback">Optional action to run on completion of output.  Takes as an argument any exception object that was detected on the output when the task was aborted.</param>
        /// <exception cref="Exception">A synchronized output is already running, or the output could not be started.</exception>
        public void Start(Action<Exception> callback)
        {
            // Holding SyncRoot across the running check and the assignment of task means two
            // callers cannot both pass the check and start outputs.
            lock(SyncRoot)
            {
                // Only one output may run at a time, and task stays null until a generation has
                // started.
                if(null != task) { throw new Exception("Cannot start a synchronized output while one is running."); }

                // Data is read once, so the sample count and the written samples come from the
                // same array.
                var data = Data;
                // Rows are channels and columns are samples. For example, a [2, 500] array gives
                // 500 samples on each of two channels.
                int numSamples = data.GetLength(1);
                var newTask = new DAQmx.Task($"aoSynchronized{Guid.NewGuid().ToString()}");
                try
                {
                    //1. Create one output channel per synchronized analog output.
                    newTask.AOChannels.CreateVoltageChannel(PhysicalChannels, string.Empty, MinVolts, MaxVolts, DAQmx.AOVoltageUnits.Volts);
                    newTask.Control(DAQmx.TaskAction.Verify);

                    //2. Clock the samples from an external line, or at the requested period.
                    if(!string.IsNullOrWhiteSpace(timingSource))
                    {
                        newTask.Timing.ConfigureSampleClock(timingSource, newTask.Timing.SampleClockMaximumRate, DAQmxSampleClockEdge, DAQmx.SampleQuantityMode.FiniteSamples, numSamples);
                    }
                    else if(0 < timingPeriodSeconds)
                    {
                        // The rate is the reciprocal of the period, so 0.001 s gives 1000 samples
                        // per second. With no source and a period of zero or less, no sample clock
                        // is configured here.
                        newTask.Timing.ConfigureSampleClock(string.Empty, 1 / timingPeriodSeconds, DAQmx.SampleClockActiveEdge.Rising, DAQmx.SampleQuantityMode.FiniteSamples, numSamples);
                    }

                    //3. Wait for the start trigger, if any.
                    if(!string.IsNullOrWhiteSpace(triggerSource))
                    {
                        newTask.Triggers.StartTrigger.ConfigureDigitalEdgeTrigger(triggerSource, DAQmxTriggerEdge);
                    }

                    //4. Write the samples and run the generation.
                    new DAQmx.AnalogMultiChannelWriter(newTask.Stream).WriteMultiSample(false, data);
                    newTask.Start();
                    // The task is recorded only after Start succeeds, so a failure leaves no
                    // running output behind.
                    task = newTask;
                }
                catch(Exception e1)
                {
                    try
                    {
                        // The partly configured task is aborted and disposed. A failure during
                        // cleanup is combined with the original error, and neither is lost.
                        newTask.Control(DAQmx.TaskAction.Abort);
                        newTask.Dispose();
                    }
                    catch(Exception e2) { e1 = new AggregateException(e1, e2); }
                    throw new Exception("Unable to start synchronized output.", e1);
                }
            }

            // The callback is queued outside the lock, so it can call back into this object.
            if(null != callback)
            {
                if(!ThreadPool.QueueUserWorkItem(_ =>
                {
                    Exception ex = null;
                    try
                    {
                        // Polls every 10 ms until the generation reports done.
                        while(!IsDone) { Thread.Sleep(TimeSpan.FromMilliseconds(10)); }
                        // Any exception from polling or Abort is passed to the callback, which
                        // runs exactly once.
                        Abort();
                    }
                    catch(Exception e) { ex = e; }
                    finally { callback(ex); }
                }))
                {
                    // QueueUserWorkItem returned false, so the callback was never queued even
                    // though the output is running.
                    throw new Exception("Insufficient system resources.");
                }
            }
        }
    }
}
