/*
 * Holds small helper types for the real-time manager: a pulse-width source enum, a wait handle
 * that completes when any of several handles is signaled, a copyable IR beam settings object, a
 * hyperspectral data channel whose capture channel sets its signal name, label and units, and a
 * vector averager. The types do not call each other. Each one is used on its own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;



using Lorvovia;
using Lorvovia.AXD;
using Lorvovia.Data;
using Lorvovia.Config;

using System.Windows.Media.Media3D;


using Lorvovia.IRLaserCtrl;



using System.Xml.Serialization;

using NationalInstruments;
using NationalInstruments.Analysis.Dsp;
using Lorvovia.PlugIns;


using NationalInstruments.Analysis.Dsp;



using System.Runtime.CompilerServices;

namespace AnalysisStudio.NanoIR
{
    public partial class ManagerRealTimeNanoIR : ManagerRealTime, IOptimizeProvider, AnalysisStudio.NanoIR.ILaserControl, AnalysisStudio.Hyperspectral.IHyperProvider
    {   
                public enum PulseWidthSource : int {
            IR6455 = 0, Laser = 1
        }
    }

    /// <summary>
    /// Each WaitOne overload calls WaitAny on the whole set. It returns true when any handle is
    /// signaled and false only on timeout.
    /// </summary>
    public class WaitAnyAggregate : WaitHandle
    {
        private WaitHandle[] whArray;

        public WaitAnyAggregate(IEnumerable<WaitHandle> wh)
        {
            whArray = wh.ToArray();
            // Takes the first handle's SafeWaitHandle so the base WaitHandle has a real handle. An
            // empty sequence throws IndexOutOfRangeException here.
            this.SafeWaitHandle = whArray[0].SafeWaitHandle;
        }

        /// <summary>
        /// WaitAny returns either the index of the signaled handle or WaitTimeout. Comparing
        /// against WaitTimeout turns that into the bool that WaitOne must return.
        /// </summary>
        public override bool WaitOne() => WaitTimeout != WaitAny(whArray);
        public override bool WaitOne(int millisecondsTimeout) => WaitTimeout != WaitAny(whArray, millisecondsTimeout);
        public override bool WaitOne(TimeSpan timeout) => WaitTimeout != WaitAny(whArray, timeout);

        public override bool WaitOne(int millisecondsTimeout, bool exitContext) => WaitTimeout != WaitAny(whArray, millisecondsTimeout, exitContext);
        public override bool WaitOne(TimeSpan timeout, bool exitContext) => WaitTimeout != WaitAny(whArray, timeout, exitContext);
    }

    public class IRBeamConfiguration : ICloneable
    {
                public double Wavenumber;
        public double Power = 1.0;
        public int Oversample;
        public double? Polarization;
        public double? PulseRate;
        public bool? DutyCyclePrimacy;
        public double? DutyCycle;
        public double? PulseWidth;

        public IRBeamConfiguration()
        {
        }

        /// <summary>
        /// The Power initializer sets 1.0 first, and Copy then overwrites it with the source's
        /// value.
        /// </summary>
        public IRBeamConfiguration(IRBeamConfiguration obj)
        {
            Copy(obj);
        }

        /// <summary>
        /// Every field is a value type or a nullable value type, so the copy shares no state with
        /// the source.
        /// </summary>
        public void Copy(IRBeamConfiguration obj)
        {

            Wavenumber = obj.Wavenumber;
            Power = obj.Power; 
            Oversample = obj.Oversample;
            Polarization = obj.Polarization;
            PulseRate = obj.PulseRate;
            DutyCyclePrimacy = obj.DutyCyclePrimacy;
            DutyCycle = obj.DutyCycle;
            PulseWidth = obj.PulseWidth;

            return;
        }

        public object Clone()
        {
            return new IRBeamConfiguration(this);
        }
    }

    public class HSDataChannel : DataChannel, ICloneable
    {      
                private HSCaptureChannel hsChannel;

        /// <summary>
        /// Goes through the HSChannel setter rather than the field, so DataSignal, Label and Units
        /// are filled in as well.
        /// </summary>
        public HSDataChannel()
        {
            HSChannel = HSCaptureChannel.Deflection;
        }

        public HSDataChannel(HSCaptureChannel hschannel)
        {
            HSChannel = hschannel;
        }

        public HSDataChannel(HSDataChannel obj)
        {
            Copy(obj);
        }

        public HSCaptureChannel HSChannel
        {
            get
            {
                return hsChannel;
            }
            set
            {
                // An unknown enum value throws before any property or the backing field changes,
                // so the channel keeps its previous state.
                switch (value)
                {
                    case HSCaptureChannel.Deflection:
                        {
                            DataSignal = "Deflection";
                            Label = "Deflection";
                            break;
                        }
                    case HSCaptureChannel.DeflectionFFT:
                        {
                            DataSignal = "DeflectionFFT";
                            Label = "Deflection FFT";
                            break;
                        }
                    case HSCaptureChannel.LaserPower:
                        {
                            DataSignal = "LaserPower";
                            Label = "Laser Power";
                            break;
                        }
                    case HSCaptureChannel.LateralDeflection:
                        {
                            DataSignal = "LateralDeflection";
                            Label = "Lateral Deflection";
                            break;
                        }

                    default:
                        {
                            throw new ArgumentOutOfRangeException("NanoIR.HSCaptureChannel");
                        }
                }
                Units = "V";
                hsChannel = value;
            }
        }

        /// <summary>
        /// Sets the backing field directly and skips the setter, so signal, label and units are not
        /// recomputed here. They are whatever base.Copy assigns.
        /// </summary>
        public void Copy(HSDataChannel src)
        {
            base.Copy(src);
            hsChannel = src.hsChannel;
        }

        public object Clone() => new HSDataChannel(this);
    }

    /// <summary>
    /// Sums pushed vectors element by element and hands back their mean once NumSets vectors have
    /// arrived. For example, after Configure(2), pushing [2,4] and then [4,8] leaves [6,12], and
    /// Pull returns [3,6].
    /// </summary>
    public class Averager
    {      
                private int numSets;
        private int numPushed;

        private double[] accum;

        public int NumSets 
        {
            get { return numSets; }
        }

        public bool IsReady
        {
            get { return numPushed >= numSets; }
        }

        public void Configure(int numSets)
        {
            this.numSets = numSets;
            Reset();
        }

        public void Reset()
        {
            numPushed = 0;
            accum = null;
        }

        public void Push(double[] vector)
        {
            // The first push sizes the accumulator to that vector. On later pushes, longer vectors
            // are cut to that length and shorter ones add only to the leading elements.
            if (numPushed++ == 0)
            {
                accum = new double[vector.Length];
                vector.CopyTo(accum, 0);
            }
            else
            {
                var acc = accum;
                var count = Math.Min(vector.Length, acc == null ? 0 : acc.Length);
                for (int i = 0; i < count; ++i)
                    acc[i] += vector[i];
            }
        }

        public double[] Pull()
        {
            // Before ready, or when nothing has been pushed, Pull returns an empty array and keeps
            // the running sum. IsReady uses >=, so extra pushes past NumSets are included and
            // divided by the actual count.
            if (IsReady && numPushed > 0)
            {
                var v = accum;
                if (numPushed > 1)
                {
                    for (int i = 0; i < v.Length; ++i)
                        v[i] /= numPushed;
                }
                // Reset drops the reference to the returned array, so a later Push allocates a new
                // one and cannot change what the caller received.
                Reset();
                return v;
            }

            return new double[0];
        }
    }
}
