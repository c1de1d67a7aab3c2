// Stand-in for the NI-DAQmx single-channel readers and writers (NationalInstruments.DAQmx): writers put their
// samples on the simulated board of DaqSystem (an output holds the last sample written), readers read it back.
using System;

namespace NationalInstruments.DAQmx
{
    public class AnalogSingleChannelWriter
    {
        private readonly Task task;

        public AnalogSingleChannelWriter(DaqStream stream) { task = stream.Task; }

        public void WriteSingleSample(bool autoStart, double data)
        {
            WriteMultiSample(autoStart, new[] { data });
        }

        public void WriteMultiSample(bool autoStart, double[] data)
        {
            task.CheckDisposed();
            if (0 == task.Channels.Count) { throw new DaqException("The task contains no channels.", -200478); }
            if (null == data || 0 == data.Length) { throw new DaqException("No samples to write.", -200288); }
            task.SamplesWritten = data.Length;
            // Only the last sample goes to the simulated board, as the level the output holds; on
            // a device the library outputs every sample in turn.
            DaqSystem.Local.SetAnalog(task.Channels[0], data[data.Length - 1]);
            if (autoStart) { task.Start(); }
        }
    }

    /// <summary> Writes one row of samples per channel of the task (the missing start of Lorvovia.DAQmx's SynchronizedAO
    /// writes its double[,] Data through it). </summary>
    public class AnalogMultiChannelWriter
    {
        private readonly Task task;

        public AnalogMultiChannelWriter(DaqStream stream) { task = stream.Task; }

        public void WriteMultiSample(bool autoStart, double[,] data)
        {
            task.CheckDisposed();
            if (null == data || data.GetLength(0) != task.Channels.Count) { throw new DaqException("The data must hold one row per channel of the task.", -200524); }
            int samples = data.GetLength(1);
            if (0 == samples) { throw new DaqException("No samples to write.", -200288); }
            task.SamplesWritten = samples;
            for (int row = 0; row < task.Channels.Count; row++) { DaqSystem.Local.SetAnalog(task.Channels[row], data[row, samples - 1]); }
            if (autoStart) { task.Start(); }
        }
    }

    public class AnalogSingleChannelReader
    {
        private readonly Task task;

        public AnalogSingleChannelReader(DaqStream stream) { task = stream.Task; }

        public double ReadSingleSample()
        {
            task.CheckDisposed();
            if (0 == task.Channels.Count) { throw new DaqException("The task contains no channels.", -200478); }
            return DaqSystem.Local.GetAnalog(task.Channels[0]);
        }
    }

    public class DigitalSingleChannelWriter
    {
        private readonly Task task;

        public DigitalSingleChannelWriter(DaqStream stream) { task = stream.Task; }

        public void WriteSingleSampleSingleLine(bool autoStart, bool data)
        {
            task.CheckDisposed();
            if (0 == task.Channels.Count) { throw new DaqException("The task contains no channels.", -200478); }
            DaqSystem.Local.SetDigital(task.Channels[0], data);
            if (autoStart) { task.Start(); }
        }
    }

    public class DigitalSingleChannelReader
    {
        private readonly Task task;

        public DigitalSingleChannelReader(DaqStream stream) { task = stream.Task; }

        public bool ReadSingleSampleSingleLine()
        {
            task.CheckDisposed();
            if (0 == task.Channels.Count) { throw new DaqException("The task contains no channels.", -200478); }
            return DaqSystem.Local.GetDigital(task.Channels[0]);
        }
    }
}
