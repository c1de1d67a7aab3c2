/*
 * Tests analog output on board Dev1 by reading each output back through a differential analog
 * input. It covers single writes, a sinusoidal ramp and an unsupported ramp type, and a running
 * sine waveform that blocks direct writes and is clipped to the channel bounds. It also covers a
 * synchronized multi-channel output that finishes with a callback.
 */
using System;
using System.Threading;
using Lorvovia.DAQmx;
using Xunit;

namespace AnalysisStudio.Tests.DAQmx
{
    // Runs on the NI-DAQmx stand-in's simulated board Dev1 (its AO read-back channels read the outputs).
    public class DAQmxTests
    {
        /// <summary>
        /// Maps an output channel to its read-back input and takes one reading in the -10 to 10 V
        /// range; for example, Dev1/ao0 becomes Dev1/_ao0_vs_aognd.
        /// </summary>
        static double ReadBack(string aoChannel)
        {
            using (var ai = new AnalogInput(aoChannel.Replace("ao", "_ao") + "_vs_aognd", AnalogInput.TerminalConfiguration.Differential, -10, 10))
            {
                ai.Initialize();
                return ai.Read();
            }
        }

        [Fact]
        public void AnalogOut_WritesRampsAndRunsASineWave_ReadBackThroughAnalogInput()
        {
            using (var ao = new AnalogOut("Dev1/ao0", -10, 10))
            {
                ao.Initialize();
                ao.Write(1.5);
                Assert.Equal(1.5, ReadBack("Dev1/ao0"));

                ao.Ramp(1.5, -2, TimeSpan.FromMilliseconds(20), AnalogOut.RampType.SINUSOID);
                Assert.Equal(-2, ao.Value);
                Assert.Equal(-2, ReadBack("Dev1/ao0"));
                // The unsupported ramp type surfaces as a plain Exception wrapping a
                // NotSupportedException.
                Assert.IsType<NotSupportedException>(Assert.Throws<Exception>(() =>
                    ao.Ramp(-2, 1, TimeSpan.FromMilliseconds(20), AnalogOut.RampType.SIGMOID)).InnerException);

                ao.StartWaveform(1000, 1, 3);
                Assert.True(ao.IsWaveformRunning);
                // Direct writes are refused while a waveform is running.
                Assert.Throws<Exception>(() => ao.Write(0));
                ao.StopWaveform();
                // 512 samples per period: the output stops on the last one, which the value is synchronized to
                Assert.Equal(1 + 3 * Math.Sin(2 * Math.PI * 511 / 512), ao.Value, 9);
                Assert.False(ao.IsWaveformRunning);
            }
        }

        [Fact]
        public void AnalogOut_SineWaveIsTruncatedToTheChannelsConfiguredBounds()
        {
            using (var ao = new AnalogOut("Dev1/ao0", -5, 5))
            {
                ao.Initialize();
                ao.StartWaveform(1000, 3, 4); // asks -1 V to 7 V of a channel allowed up to 5 V: -1 V to 5 V is output
                ao.StopWaveform();
                // The expected value is an offset of 2 plus 3 times the sine: 2 and 3 are the
                // centre and half-range of -1 V to 5 V.
                Assert.Equal(2 + 3 * Math.Sin(2 * Math.PI * 511 / 512), ao.Value, 9);
            }
        }

        [Fact]
        public void SynchronizedAO_ClocksOutAllChannelsTogether_ThenCallsBack()
        {
            var sync = new SynchronizedAO();
            sync.Add(new AnalogOut("Dev1/ao0", -5, 5), new[] { 0.0, 1, 2 });
            sync.Add(new AnalogOut("Dev1/ao1", -10, 10), new[] { 0.0, -1, -3 });
            Exception error = new Exception("no callback");
            var done = new ManualResetEvent(false);

            // Samples are 0.002 s apart. The callback passes null on success, and the event lets
            // the test wait up to 5 s for it.
            sync.Start(0.002, ex => { error = ex; done.Set(); });

            Assert.True(done.WaitOne(TimeSpan.FromSeconds(5)));
            Assert.Null(error);
            Assert.True(sync.IsDone);
            // Each channel ends on its last sample, 2 and -3.
            Assert.Equal(new[] { 2.0, -3 }, new[] { ReadBack("Dev1/ao0"), ReadBack("Dev1/ao1") });

            sync.Add(new AnalogOut("Dev1/ao0", -5, 5), new[] { 1.0 });
            Assert.Throws<ArgumentException>(() => sync.Start(null)); // channels of unequal sample counts
        }
    }
}
