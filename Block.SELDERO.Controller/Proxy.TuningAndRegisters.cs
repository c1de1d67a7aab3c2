/*
 * Sends tuning, delay and low-level register requests from the Proxy to whichever versioned
 * service client is set, so callers use one API whatever contract version the device speaks. Each
 * method checks its clients from the newest version to the oldest, builds that version's request
 * object from the same caller arguments, and makes the call on the first non-null client. Tuning
 * and Delay use the laser-operation clients. Register peeks and pokes and BackDoor use the
 * low-level hardware clients, wrapping each call in an OperationContextScope after
 * mkHttpReqForAuthHack_ and applyHttpRequestForAuthHack_. If no client in a method's chain is set,
 * the method throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.ServiceModel;
using System.ServiceModel.Channels;

using Block.Common;

using Myprivate_ = PRIVATE_;

namespace Block.SELDERO.Controller
{
    public partial class Proxy : Block.SELDERO.Controller.IBasicPersistence, Block.SELDERO.Controller.IConfiguration, Block.SELDERO.Controller.IDeciceManagement, Block.SELDERO.Controller.ILaserOperation, Block.SELDERO.Controller.ILowLevelHardwareAccess, Block.SELDERO.Controller.IManufacturing, Block.SELDERO.Controller.IScanPersistence
    {
        #region big short

        #region IFeatureList Members

        /// <summary>
        /// Stepped tune operation.
        /// </summary>
        /// <returns>List of each step position</returns>
        public double[] StepTune(double startWaveNumber, double stopWaveNumber, double delta, 
            LaserOnOffTransitionType duringTransition = LaserOnOffTransitionType.LaserOn,
            string stepDwellTime="PT0S")
        {
            // Collects the wave numbers reported back by whichever client branch runs below. It
            // stays empty only if the device's result is empty.
            List<double> wns = new List<double>();
            // The branch order is the precedence rule: if clients for more than one version were
            // non-null, only the newest one is used and the rest are ignored.
            if (laserOpClient_2017_04_ != null)
            {
                var args = new Myprivate_.SELDERO_v2017_04.StepTune();
                args.start = startWaveNumber;
                args.end = stopWaveNumber;
                args.delta = delta;
                args.dwellTime = stepDwellTime;
                // Each contract version takes its own transition value, so the shared enum goes
                // through the cvt_From_ helper for this version. Passing the caller's enum
                // straight through would not match the request field.
                args.duringTransition = cvt_From_LaserOnOffTransitionType_SELDERO_v2017_04_(duringTransition);

                // The device does the stepping and returns one entry per position. The proxy
                // computes no positions from start, end and delta itself.
                var result = laserOpClient_2017_04_.StepTune(args);

                // Only the WaveNumber of each returned entry is kept, in the order the device
                // returned them, so the array lines up with the device's step order.
                foreach (var itr in result)
                {
                    wns.Add(itr.WaveNumber);
                }
            }
            else if (laserOpClient_2016_05_ != null)
            {
                var args = new Myprivate_.SELDERO_v2016_05.StepTune();
                args.start = startWaveNumber;
                args.end = stopWaveNumber;
                args.delta = delta;
                args.dwellTime = stepDwellTime;
                args.duringTransition = cvt_From_LaserOnOffTransitionType_SELDERO_v2016_05_(duringTransition);

                var result = laserOpClient_2016_05_.StepTune(args);

                foreach (var itr in result)
                {
                    wns.Add(itr.WaveNumber);
                }
            }
            else if (laserOpClient_2015_05_ != null)
            {
                var args = new Myprivate_.SELDERO_v2015_05.StepTune();
                args.start = startWaveNumber;
                args.end = stopWaveNumber;
                args.delta = delta;
                args.dwellTime = stepDwellTime;
                args.duringTransition = cvt_From_LaserOnOffTransitionType_SELDERO_v2015_05_(duringTransition);

                var result = laserOpClient_2015_05_.StepTune(args);
                
                foreach (var itr in result)
                {
                    wns.Add(itr.WaveNumber);
                }
            }
            else if (laserOpClient_2014_07_ != null)
            {
                var args = new Myprivate_.SELDERO_v2014_07.StepTune();
                args.start = startWaveNumber;
                args.end = stopWaveNumber;
                args.delta = delta;
                args.dwellTime = stepDwellTime;
                args.duringTransition = cvt_From_LaserOnOffTransitionType_SELDERO_v2014_07_(duringTransition);

                var result = laserOpClient_2014_07_.StepTune(args);

                foreach (var itr in result)
                {
                    wns.Add(itr.WaveNumber);
                }
            }
            else if (laserOpClient_2014_04_ != null)
            {
                // The 2014_04 contract comes from the IXROTOR_15 namespace and uses different
                // field names: startWaveNumber, stopWaveNumber and stepSize. It still receives the
                // same caller values as the newer versions' start, end and delta.
                var args = new Myprivate_.IXROTOR_15_v2014_04.StepTune();
                args.startWaveNumber = startWaveNumber;
                args.stopWaveNumber = stopWaveNumber;
                args.stepSize = delta;
                args.dwellTime = stepDwellTime;
                args.duringTransition = cvt_From_LaserOnOffTransitionType_IXROTOR_15_v2014_04_(duringTransition);
                
                var result = laserOpClient_2014_04_.StepTune(args);

                foreach (var itr in result)
                {
                    wns.Add(itr.WaveNumber);
                }
            }
            else
            {
                // Reached when no laser-operation client is set, including before any connection
                // has assigned one. The list built above is then never returned.
                throw new NotSupportedException("Not supported with this device");
            }
            // Copies the collected positions into a new array, so later changes to the list cannot
            // affect what the caller holds.
            return wns.ToArray();
        }


        public void SweepTune(double startWaveNumber, double stopWaveNumber, double sweepSpeed, uint repeatCount = 1, duration interRepeatDelay=null)
        {
            // A null delay is replaced by a zero-length ISO 8601 duration, so the newer branches
            // can always read durationStr without a null check.
            if (interRepeatDelay == null)
            {
                interRepeatDelay = new duration("PT0S");
            }
            // In the 2015_05 and newer branches, repeats and the delay between them are handled on
            // the device side in a single request.
            if (laserOpClient_2017_04_ != null)
            {
                var args = new Myprivate_.SELDERO_v2017_04.SweepTune();
                args.start = startWaveNumber;
                args.end = stopWaveNumber;
                args.sweepRate = sweepSpeed;
                args.repeatCount = repeatCount;
                // The duration object is flattened to its string form, because the request carries
                // the delay as text rather than as the duration type.
                args.interRepeatDelay = interRepeatDelay.durationStr;

                laserOpClient_2017_04_.SweepTune(args);
            }
            else if (laserOpClient_2016_05_ != null)
            {
                var args = new Myprivate_.SELDERO_v2016_05.SweepTune();
                args.start = startWaveNumber;
                args.end = stopWaveNumber;
                args.sweepRate = sweepSpeed;
                args.repeatCount = repeatCount;
                args.interRepeatDelay = interRepeatDelay.durationStr;

                laserOpClient_2016_05_.SweepTune(args);
            }
            else if (laserOpClient_2015_05_ != null)
            {
                var args = new Myprivate_.SELDERO_v2015_05.SweepTune();
                args.start = startWaveNumber;
                args.end = stopWaveNumber;
                args.sweepRate = sweepSpeed;
                args.repeatCount = repeatCount;
                args.interRepeatDelay = interRepeatDelay.durationStr;

                laserOpClient_2015_05_.SweepTune(args);
            }
            else if (laserOpClient_2014_07_ != null)
            {
                // The 2014_07 request has no repeatCount or interRepeatDelay fields, so this
                // branch silently drops interRepeatDelay and repeats on the client side instead.
                var args = new Myprivate_.SELDERO_v2014_07.SweepTune();
                args.start = startWaveNumber;
                args.end = stopWaveNumber;
                args.sweepRate = sweepSpeed;

                // Issues one blocking SweepTune call per repeat, reusing the same request object
                // each time. With repeatCount 0 no call is made, whereas the newer branches pass 0
                // on to the device. With repeatCount 3, three separate service round trips happen
                // back to back with no delay between them.
                for (uint i = 0; i < repeatCount; ++i)
                {
                    laserOpClient_2014_07_.SweepTune(args);
                }
            }
            else if (laserOpClient_2014_04_ != null)
            {
                // The 2014_04 contract names the rate sweepSpeed and the endpoints startWaveNumber
                // and stopWaveNumber. Like 2014_07, it has no repeat or delay fields.
                var args = new Myprivate_.IXROTOR_15_v2014_04.SweepTune();
                args.startWaveNumber = startWaveNumber;
                args.stopWaveNumber = stopWaveNumber;
                args.sweepSpeed = sweepSpeed;

                // Same client-side repeat loop as the 2014_07 branch, with the same behaviour for
                // a repeatCount of 0 and the same lack of any inter-repeat delay.
                for (uint i = 0; i < repeatCount; ++i)
                {
                    laserOpClient_2014_04_.SweepTune(args);
                }
            }
            else
            {
                // Thrown before any sweep is attempted if no laser-operation client is set.
                throw new NotSupportedException("Not supported with this device");
            }
        }

        /// <summary>
        /// The delay text is forwarded unchanged, with no parsing or defaulting. A null or
        /// malformed value is left for the service to handle.
        /// </summary>
        public void Delay(string timeToDelay)
        {
            // Unlike the register methods, the laser-operation calls in this file are made without
            // an OperationContextScope or the auth helper calls.
            if (laserOpClient_2017_04_ != null)
            {
                laserOpClient_2017_04_.Delay(timeToDelay);
            }
            else if (laserOpClient_2016_05_ != null)
            {
                laserOpClient_2016_05_.Delay(timeToDelay);
            }
            else if (laserOpClient_2015_05_ != null)
            {
                laserOpClient_2015_05_.Delay(timeToDelay);
            }
            else if (laserOpClient_2014_07_ != null)
            {
                laserOpClient_2014_07_.Delay(timeToDelay);
            }
            else if (laserOpClient_2014_04_ != null)
            {
                laserOpClient_2014_04_.Delay(timeToDelay);
            }
            else
            {
                throw new NotSupportedException("Not supported with this device");
            }
        }


        /// <summary>
        /// Single-register convenience overload built on the counted overload below, so it follows
        /// the same client precedence.
        /// </summary>
        public ushort ACUPeek(ACURegisterNameType registerName)
        {
            // Asks for exactly one read. On the 2015_05 and newer branches this becomes
            // RepeatCount 1, and on 2014_07 it becomes one loop iteration.
            var res = ACUPeek(registerName, 1);
            // Any count other than exactly one is treated as an error rather than returning the
            // first value, so an empty reply never turns into a default 0.
            if (res.Length == 1)
            {
                return res[0];
            }
            else
            {
                throw new Exception("Invalid ACUPeek response");
            }
        }

        /// <summary>
        /// Reads the same ACU register readCount times and returns the values in the order they
        /// were received. A readCount of 0 yields an empty array on the 2014_07 path, while the
        /// newer paths send 0 as the RepeatCount.
        /// </summary>
        public ushort[] ACUPeek(ACURegisterNameType registerName, uint readCount)
        {
            // Accumulates values across branches, because the 2014_07 path adds one value per call
            // while the newer paths add a whole returned batch.
            List<ushort> result = new List<ushort>();
            if (lowLevelHWClient_2017_04_ != null)
            {
                var args = new Myprivate_.SELDERO_v2017_04.ACUPeek();
                // The register name goes through the cvt_ overload for this contract version, so
                // each request gets a name value matching its own contract.
                args.RegisterName = cvt_v2017_04_(registerName);
                args.RepeatCount = readCount;
                // The value is built before the scope opens and applied only inside it, and it is
                // created fresh for every call.
                var prop = mkHttpReqForAuthHack_();
                // The OperationContextScope makes a new operation context current for calls on
                // this client's channel until the using block ends, so what is applied inside
                // affects only the peek below.
                using (var scope = new OperationContextScope(lowLevelHWClient_2017_04_.InnerChannel))
                {
                    // Must run after the scope is created and before the service call. Moving it
                    // outside the using block would attach it to a different operation context
                    // than the one the call uses.
                    applyHttpRequestForAuthHack_(prop);

                    var rets = lowLevelHWClient_2017_04_.ACUPeek(args);                    
                    foreach (var itr in rets)
                    {
                        // Each returned element is cast to ushort one by one, so the array keeps
                        // the device's order.
                        ushort val = (ushort)itr;
                        result.Add(val);
                    }
                }
            }
            else if (lowLevelHWClient_2016_05_ != null)
            {
                var args = new Myprivate_.SELDERO_v2016_05.ACUPeek();
                args.RegisterName = cvt_v2016_05_(registerName);
                args.RepeatCount = readCount;
                var prop = mkHttpReqForAuthHack_();
                using (var scope = new OperationContextScope(lowLevelHWClient_2016_05_.InnerChannel))
                {
                    applyHttpRequestForAuthHack_(prop);

                    var rets = lowLevelHWClient_2016_05_.ACUPeek(args);
                    foreach (var itr in rets)
                    {
                        ushort val = (ushort)itr;
                        result.Add(val);
                    }
                }
            }
            else if (lowLevelHWClient_2015_05_ != null)
            {
                var args = new Myprivate_.SELDERO_v2015_05.ACUPeek();
                args.RegisterName = cvt_v2015_05_(registerName);
                args.RepeatCount = readCount;
                var prop = mkHttpReqForAuthHack_();
                using (var scope = new OperationContextScope(lowLevelHWClient_2015_05_.InnerChannel))
                {
                    applyHttpRequestForAuthHack_(prop);

                    var rets = lowLevelHWClient_2015_05_.ACUPeek(args);
                    foreach (var itr in rets)
                    {
                        ushort val = (ushort)itr;
                        result.Add(val);
                    }
                }
            }
            else if (lowLevelHWClient_2014_07_ != null)
            {
                var args = new Myprivate_.SELDERO_v2014_07.ACUPeek();
                args.RegisterName = cvt_v2014_07_(registerName);
                // 2014_07 has no RepeatCount field, so RegisterName is the only argument sent.
                var prop = mkHttpReqForAuthHack_();
                using (var scope = new OperationContextScope(lowLevelHWClient_2014_07_.InnerChannel))
                {
                    applyHttpRequestForAuthHack_(prop);

                    // All readCount single reads share one scope and one applied value. Each
                    // returned Value is cast to ushort and appended.
                    for (uint i = 0; i < readCount; ++i)
                    {
                        result.Add((ushort)lowLevelHWClient_2014_07_.ACUPeek(args).Value);
                    }
                }
            }
            else
            {
                // There is no 2014_04 low-level client, so devices that only have the 2014_04
                // laser client cannot use register access.
                throw new NotSupportedException("Not supported with this device");
            }

            return result.ToArray();
        }

        /// <summary>
        /// Writes one 16-bit value to an ACU register using the first low-level client that is set.
        /// The 2014_07 contract accepts this directly, since no repeat count is involved.
        /// </summary>
        public void ACUPoke(ACURegisterNameType registerName, ushort value)
        {
            if (lowLevelHWClient_2017_04_ != null)
            {
                var args = new Myprivate_.SELDERO_v2017_04.ACUPoke();
                args.RegisterName = cvt_v2017_04_(registerName);
                args.Value = value;
                var prop = mkHttpReqForAuthHack_();
                // Same scope and auth pattern as the reads, so a poke is sent with the same
                // applied request value as a peek.
                using (var scope = new OperationContextScope(lowLevelHWClient_2017_04_.InnerChannel))
                {
                    applyHttpRequestForAuthHack_(prop);

                    lowLevelHWClient_2017_04_.ACUPoke(args);
                }
            }
            else if (lowLevelHWClient_2016_05_ != null)
            {
                var args = new Myprivate_.SELDERO_v2016_05.ACUPoke();
                args.RegisterName = cvt_v2016_05_(registerName);
                args.Value = value;
                var prop = mkHttpReqForAuthHack_();
                using (var scope = new OperationContextScope(lowLevelHWClient_2016_05_.InnerChannel))
                {
                    applyHttpRequestForAuthHack_(prop);

                    lowLevelHWClient_2016_05_.ACUPoke(args);
                }
            }
            else if (lowLevelHWClient_2015_05_ != null)
            {
                var args = new Myprivate_.SELDERO_v2015_05.ACUPoke();
                args.RegisterName = cvt_v2015_05_(registerName);
                args.Value = value;
                var prop = mkHttpReqForAuthHack_();
                using (var scope = new OperationContextScope(lowLevelHWClient_2015_05_.InnerChannel))
                {
                    applyHttpRequestForAuthHack_(prop);

                    lowLevelHWClient_2015_05_.ACUPoke(args);
                }
            }
            else if (lowLevelHWClient_2014_07_ != null)
            {
                var args = new Myprivate_.SELDERO_v2014_07.ACUPoke();
                args.RegisterName = cvt_v2014_07_(registerName);
                args.Value = value;
                var prop= mkHttpReqForAuthHack_();
                using (var scope = new OperationContextScope(lowLevelHWClient_2014_07_.InnerChannel))
                {
                    applyHttpRequestForAuthHack_(prop);

                    lowLevelHWClient_2014_07_.ACUPoke(args);
                }
            }
            else
            {
                throw new NotSupportedException("Not supported with this device");
            }
        }
        /// <summary>
        /// Single-register CCU read: a wrapper that calls the counted overload with a readCount of
        /// 1 and rejects any reply that is not exactly one value.
        /// </summary>
        public uint CCUPeek(CCURegisterNameType registerName)
        {
            // With readCount 1, a well-formed reply has Length 1. Any other length falls through
            // to the exception below.
            var res = CCUPeek(registerName, 1);
            if (res.Length == 1)
            {
                return res[0];
            }
            else
            {
                throw new Exception("UInt32 ACUPeek response");
            }
        }

        /// <summary>
        /// The 32-bit counterpart of the counted ACUPeek, with the same branch order, scope
        /// handling and readCount behaviour, returning uint values.
        /// </summary>
        public uint[] CCUPeek(CCURegisterNameType registerName, uint readCount)
        {
            List<uint> result = new List<uint>();
            if (lowLevelHWClient_2017_04_ != null)
            {
                var args = new Myprivate_.SELDERO_v2017_04.CCUPeek();
                args.RegisterName = cvt_v2017_04_(registerName);
                args.RepeatCount = readCount;

                var prop = mkHttpReqForAuthHack_();
                using (var scope = new OperationContextScope(lowLevelHWClient_2017_04_.InnerChannel))
                {
                    applyHttpRequestForAuthHack_(prop);

                    var rets = lowLevelHWClient_2017_04_.CCUPeek(args);
                    foreach (var itr in rets)
                    {
                        // Each element is cast to uint before being appended, matching the
                        // declared return type.
                        result.Add((uint)itr);
                    }
                }
            }
            else if (lowLevelHWClient_2016_05_ != null)
            {
                var args = new Myprivate_.SELDERO_v2016_05.CCUPeek();
                args.RegisterName = cvt_v2016_05_(registerName);
                args.RepeatCount = readCount;

                var prop = mkHttpReqForAuthHack_();
                using (var scope = new OperationContextScope(lowLevelHWClient_2016_05_.InnerChannel))
                {
                    applyHttpRequestForAuthHack_(prop);

                    var rets = lowLevelHWClient_2016_05_.CCUPeek(args);
                    foreach (var itr in rets)
                    {
                        result.Add((uint)itr);
                    }
                }
            }
            else if (lowLevelHWClient_2015_05_ != null)
            {
                var args = new Myprivate_.SELDERO_v2015_05.CCUPeek();
                args.RegisterName = cvt_v2015_05_(registerName);
                args.RepeatCount = readCount;

                var prop = mkHttpReqForAuthHack_();
                using (var scope = new OperationContextScope(lowLevelHWClient_2015_05_.InnerChannel))
                {
                    applyHttpRequestForAuthHack_(prop);

                    var rets = lowLevelHWClient_2015_05_.CCUPeek(args);
                    foreach (var itr in rets)
                    {
                        result.Add((uint)itr);
                    }
                }
            }
            else if (lowLevelHWClient_2014_07_ != null)
            {
                var args = new Myprivate_.SELDERO_v2014_07.CCUPeek();
                args.RegisterName = cvt_v2014_07_(registerName);
                var prop = mkHttpReqForAuthHack_();
                using (var scope = new OperationContextScope(lowLevelHWClient_2014_07_.InnerChannel))
                {
                    applyHttpRequestForAuthHack_(prop);

                    // Client-side repetition for 2014_07: one service call per read, with each
                    // reply's Value added directly without a cast.
                    for (uint i = 0; i < readCount; ++i)
                    {
                        result.Add(lowLevelHWClient_2014_07_.CCUPeek(args).Value);
                    }
                }
            }
            else
            {
                throw new NotSupportedException("Not supported with this device");
            }

            return result.ToArray();
        }

        /// <summary>
        /// Writes a 32-bit value to a CCU register, mirroring ACUPoke but with CCU register names
        /// and the matching cvt_ overload.
        /// </summary>
        public void CCUPoke(CCURegisterNameType registerName, uint value)
        {
            // Newest low-level client first, as in every method of this file, so only one
            // version's CCUPoke is ever called.
            if (lowLevelHWClient_2017_04_ != null)
            {
                var args = new Myprivate_.SELDERO_v2017_04.CCUPoke();
                args.RegisterName = cvt_v2017_04_(registerName);
                args.Value = value;
                var prop = mkHttpReqForAuthHack_();
                using (var scope = new OperationContextScope(lowLevelHWClient_2017_04_.InnerChannel))
                {
                    applyHttpRequestForAuthHack_(prop);

                    lowLevelHWClient_2017_04_.CCUPoke(args);
                }
            }
            else if (lowLevelHWClient_2016_05_ != null)
            {
                var args = new Myprivate_.SELDERO_v2016_05.CCUPoke();
                args.RegisterName = cvt_v2016_05_(registerName);
                args.Value = value;
                var prop = mkHttpReqForAuthHack_();
                using (var scope = new OperationContextScope(lowLevelHWClient_2016_05_.InnerChannel))
                {
                    applyHttpRequestForAuthHack_(prop);

                    lowLevelHWClient_2016_05_.CCUPoke(args);
                }
            }
            else if (lowLevelHWClient_2015_05_ != null)
            {
                var args = new Myprivate_.SELDERO_v2015_05.CCUPoke();
                args.RegisterName = cvt_v2015_05_(registerName);
                args.Value = value;
                var prop = mkHttpReqForAuthHack_();
                using (var scope = new OperationContextScope(lowLevelHWClient_2015_05_.InnerChannel))
                {
                    applyHttpRequestForAuthHack_(prop);

                    lowLevelHWClient_2015_05_.CCUPoke(args);
                }
            }
            else if (lowLevelHWClient_2014_07_ != null)
            {
                var args = new Myprivate_.SELDERO_v2014_07.CCUPoke();
                args.RegisterName = cvt_v2014_07_(registerName);
                args.Value = value;
                var prop = mkHttpReqForAuthHack_();
                using (var scope = new OperationContextScope(lowLevelHWClient_2014_07_.InnerChannel))
                {
                    applyHttpRequestForAuthHack_(prop);

                    lowLevelHWClient_2014_07_.CCUPoke(args);
                }
            }
            else
            {
                throw new NotSupportedException("Not supported with this device");
            }
        }


        /// <summary>
        /// Passes a list of strings to the service's BackDoor operation and returns its string
        /// replies as a new list. Only the 2015_05 and newer low-level clients support it.
        /// </summary>
        public List<string> BackDoor(List<string> parameters)
        {
            // The variable is only assigned inside the supported branches, because the else branch
            // throws.
            List<string> result;
            if (lowLevelHWClient_2017_04_ != null)
            {
                var prop = mkHttpReqForAuthHack_();
                using (var scope = new OperationContextScope(lowLevelHWClient_2017_04_.InnerChannel))
                {
                    applyHttpRequestForAuthHack_(prop);
                    // The parameters list is copied to an array for the request, so a null list
                    // throws before any call is made. The returned array is copied into a new List
                    // that the caller owns.
                    result = new List<string>(lowLevelHWClient_2017_04_.BackDoor(parameters.ToArray()));
                }
            }
            else if (lowLevelHWClient_2016_05_ != null)
            {
                var prop = mkHttpReqForAuthHack_();
                using (var scope = new OperationContextScope(lowLevelHWClient_2016_05_.InnerChannel))
                {
                    applyHttpRequestForAuthHack_(prop);
                    result = new List<string>(lowLevelHWClient_2016_05_.BackDoor(parameters.ToArray()));
                }
            }
            else if (lowLevelHWClient_2015_05_ != null)
            {
                var prop = mkHttpReqForAuthHack_();
                using (var scope = new OperationContextScope(lowLevelHWClient_2015_05_.InnerChannel))
                {
                    applyHttpRequestForAuthHack_(prop);
                    result = new List<string>(lowLevelHWClient_2015_05_.BackDoor(parameters.ToArray()));
                }
            }
            else
            {
                // Thrown for any device whose newest low-level client is 2014_07 or missing, even
                // though register peeks and pokes work on 2014_07.
                throw new NotSupportedException("Not supported with this device");
            }
            return result;
        }

        #endregion

        #endregion

    }
}//End namespace
