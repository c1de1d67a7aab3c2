/*
 * Drives one linear stage axis over a serial message protocol and converts between micrometre
 * positions and controller encoder counts. SetAxisInfo must run first: it stores the axis record
 * and configuration, picks the bay target and derives the encoder travel limits, and until then
 * IsDisabled is true, so every command is a no-op. Motion methods convert micrometres to counts,
 * clamp them to encoderMin/encoderMax, send a message through the shared StageComThorlabs, and
 * then read the status word so that an error bit stops the axis and throws. Initialize chains
 * Configure, SetVelocity, Home and a final move, polling IsMoving between steps. SetupTDITrigger
 * programs a trigger engine on the same controller, and the nested Configuration supplies the
 * scale factors from XML text.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

using Lorvovia.Metric;

namespace Lorvovia.Stage
{
    /// <summary>
    /// One instance per axis; several axes can share one StageComThorlabs, which is what
    /// ConstructXYStage relies on to pair two of them.
    /// </summary>
    public class StageAxisThorlabs : StageAxis, IXYStageFactory
    {
        /// <summary>
        /// Only stores the communication object; the axis stays disabled until SetAxisInfo supplies
        /// a MOTORINFO_THORLABS.
        /// </summary>
        public StageAxisThorlabs(StageComThorlabs stageCom)
        {
            this.stageCom = stageCom;
        }

        /// <summary>
        /// Returns false and leaves info null when the record is of another type, which keeps
        /// IsDisabled true. The scale factors are copied from config before the range is converted,
        /// because ConvertAbsoluteUmToEncoder depends on encCountPerUm.
        /// </summary>
        public override Boolean SetAxisInfo(MOTORINFO info)
        {
            m_info = info;
            this.info = info as MOTORINFO_THORLABS;
            if(null == this.info)
            {
                return false;
            }

            this.config = this.info.Config;

            // Index is one-based and maps onto consecutive bay targets starting at Bay0: Index 1
            // gives Bay0 and Index 3 gives Bay0 + 2. Index 0 or a negative index is clamped to
            // Bay0 by Math.Max.
            this.bayID = (Thorlabs.Target)Convert.ToByte((Thorlabs.Target)(System.Math.Max(0, (this.info.Index  - 1)) + (Int32)(Thorlabs.Target.Bay0)));
            this.encCountPerUm = config.EncoderCountsPerUm;
            this.velScaleUmPerSec = config.VelocityScaleEncPerUm;
            this.accelScaleUmPerSec2 = config.AccelScaleEncPerUm;

            // For a reversed axis the conversion is decreasing, so RangeMax gives the smaller
            // count. Min and Max sort the pair; for example, with range 0 to 50000 um, offset 0
            // and 20 counts/um, the counts are 1000000 and 0, so encoderMin is 0.
            Int32 minus = ConvertAbsoluteUmToEncoder(this.info.RangeMin);
            Int32 plus = ConvertAbsoluteUmToEncoder(this.info.RangeMax);
            this.encoderMin = Math.Min(minus, plus);
            this.encoderMax = Math.Max(minus, plus);

            return true;
        }

        /// <summary>
        /// Updates the micrometre range on the shared info object and recomputes the encoder limits
        /// the same way SetAxisInfo does, so later moves clamp to the new range. It returns false
        /// only when no axis info has been set.
        /// </summary>
        public override Boolean SetRange(Double min, Double max)
        {
            try
            {
                if (null == info)
                {
                    return false;
                }

				info.RangeMin = min;
				info.RangeMax = max;

                Int32 minus = ConvertAbsoluteUmToEncoder(info.RangeMin);
                Int32 plus = ConvertAbsoluteUmToEncoder(info.RangeMax);
                this.encoderMin = Math.Min(minus, plus);
                this.encoderMax = Math.Max(minus, plus);

                return true;
            }
			catch (Exception e)
            {
                throw new Exception("Error sending 'SetRange' command.", e);
            }
        }

        /// <summary>
        /// Only stores the offset; ConvertAbsoluteUmToEncoderF and ConvertEncoderToAbsoluteUm read
        /// it on every call, but encoderMin and encoderMax keep their old values until SetRange or
        /// SetAxisInfo runs again.
        /// </summary>
        public override Boolean SetRangeOffset(Double offset)
        {
            try
			{
                if (null == info)
                {
                    return false;
                }

				info.RangeOffset = offset;

                return true;
            }
			catch (Exception e)
            {
                throw new Exception("Error sending 'SetRangeOffset' command.", e);
            }
        }

        /// <summary>
        /// Blocking sequence: configure, set the maximum speed, drive to the home limit, wait, move
        /// to the saved or home position, and wait again. A disabled axis reports success without
        /// touching hardware.
        /// </summary>
        public override Boolean Initialize()
        {
            try
            {
                if(IsDisabled)
                {
                    Status = "Disabled";
                    return true;
                }

                // The flag is cleared at the start so a cancel from an earlier run does not abort
                // this one; CancelInitialize sets it while this method is blocked in its polling
                // loops.
                m_cancelInitialize = false;

                if (false == Configure())
                {
                    throw new Exception("Stage configure failed");
                }

                // The speed is set before homing, so the homing motion and the later absolute move
                // both run with SpeedMax, limited by LimitVelocity.
                SetVelocity(this.info.SpeedMax);

                Status = "Drive to limit";
                // Home only starts the motion and returns; the loop below waits for the status
                // word to stop reporting motion.
                if (false == Home())
                {
                    throw new Exception("Stage limit failed");
                }

                // The loop polls every 500 ms. IsMoving also throws when the error bit is set,
                // which leaves through the catch block below.
                while(IsMoving())
                {
                    if(m_cancelInitialize)
                    {
                        Stop();
                        Status = "Initialize canceled";
                        return false;
                    }

                    System.Threading.Thread.Sleep(500);
                }

                // A saved position is used only when the override flag is set and the value is not
                // NaN; otherwise the configured Home position in micrometres is the target.
                if(m_bOverrideHomePosition && !double.IsNaN(m_savedPosition))
                {
                    Status = "Move to saved position";
                    if (false == MoveAbsolute(m_savedPosition))
                    {
                        throw new Exception("Stage move failure");
                    }
                }
                else
                {
                    Status = "Move to home position";
                    if(false == MoveAbsolute(this.info.Home))
                    {
                        throw new Exception("Stage move failure");
                    }
                }

                while(IsMoving())
                {
                    if(m_cancelInitialize)
                    {
                        Stop();
                        Status = "Initialize canceled";
                        return false;
                    }

                    System.Threading.Thread.Sleep(500);
                }

                Status = "Initialized and ready";
                return true;
            }
            catch(Exception e)
            {
                // Any failure marks the axis as in error and attempts a Stop. If Stop also fails,
                // both exceptions are thrown together as an AggregateException, otherwise the
                // original exception is rethrown.
                Status = "Error";
                try
                {
                    Stop();
                }
                catch(Exception e2)
                {
                    throw new AggregateException(new Exception[] { e, e2 });
                }
                throw e;
            }
        }

        /// <summary>
        /// Skips the base behaviour for a disabled axis and wraps any base failure with the command
        /// name.
        /// </summary>
        public override Boolean InitializeInPlace()
        {
            try
            {
                if(IsDisabled)
                {
                    return true;
                }
                return base.InitializeInPlace();
            }
            catch(Exception e)
            {
                throw new Exception("Error sending 'InitializeInPlace' command.", e);
            }
        }

        /// <summary>
        /// Sets the flag that the polling loops in Initialize check and also sends Stop at once, so
        /// the current move halts even before the next poll.
        /// </summary>
        public override Boolean CancelInitialize()
        {
            if(IsDisabled)
            {
                return true;
            }

            m_cancelInitialize = true;
            Stop();
            return true;
        }

        /// <summary>
        /// Acceleration is written only when the configuration has a non-blank Acceleration value;
        /// the velocity already stored on the controller is kept. The channel is then enabled with
        /// a state byte of 1.
        /// </summary>
        public override Boolean Configure()
        {
            if(IsDisabled)
            {
                return true;
            }

            // AccelerationUmPerSec2 throws when the text is blank, so the HasAcceleration check
            // must stay in front of it.
            if(config.HasAcceleration)
            {
                SetAcceleration(config.AccelerationUmPerSec2);
            }

            // The bay target and channel identify the axis; the same pair is used for every
            // message this class sends.
            stageCom.SendCommand(Thorlabs.MGMSG.MGMSG_MOD_SET_CHANENABLESTATE,
                                            this.bayID,
                                            this.chanId,
                                            Convert.ToByte(1));

            return true;
        }

        /// <summary>
        /// A disabled axis counts as connected, so GetHardwareStateString reports DISABLED for it
        /// rather than DISCONNECTED.
        /// </summary>
        public override Boolean ConnectionValid()
        {
            if(IsDisabled)
            {
                return true;
            }
            return stageCom.IsConnected();
        }

        public override void Dispose()
        {
           // do nothing
        }

        /// <summary>
        /// Only clears the configuration flag, which makes IsDisabled true so every later command
        /// returns without sending anything; no Stop is sent here.
        /// </summary>
        public override void Disable()
        {
            if(null != config)
            {
                config.Enabled = false;
            }
        }

        /// <summary>
        /// True when the configuration or axis info is missing or either one is switched off;
        /// almost every method checks this first and returns a neutral result.
        /// </summary>
        public override Boolean IsDisabled
        {
            get
            {
                return ((null == config) ||
                        (false == config.Enabled) ||
                        (null == info) ||
                        (false == info.IsEnabled));
            }
        }

        /// <summary>
        /// Redefines the current position without moving. The value is clamped to the micrometre
        /// range first, then converted and written to the controller's position counter.
        /// </summary>
        public override void AssignPosition(Double posUm)
        {
            try
            {
                if(IsDisabled)
                {
                    return;
                }

                // Clamping in micrometres: with a range of 0 to 100, a request of 120 becomes 100.
                posUm = Math.Min(info.RangeMax, Math.Max(info.RangeMin, posUm));
                Int32 enc = ConvertAbsoluteUmToEncoder(posUm);

                // The position counter message carries the channel as UInt16 and the count as a
                // signed Int32.
                stageCom.SendCommand(Thorlabs.MGMSG.MGMSG_MOT_SET_POSCOUNTER,
                                                bayID,
                                                new Object[] {  Convert.ToUInt16(chanId),
                                                                Convert.ToInt32(enc)});
            }
            catch(Exception e)
            {
                throw new Exception("Error sending 'AssignPosition' command.", e);
            }
        }

        /// <summary>
        /// Reads the controller's stored homing parameters, replaces only the direction with the
        /// configured one, writes them back, and starts the home move. It returns without waiting
        /// for the move to finish.
        /// </summary>
        public override Boolean Home()
        {
            try
            {
                if(IsDisabled)
                {
                    return true;
                }

				// The reply is parsed by byte offset: direction at 8, limit switch at 10, velocity
				// at 12 and zero offset at 16. The other fields are written back unchanged.
				StageComThorlabs.Packet homeParams = stageCom.SendAndReceive(smReq: Thorlabs.MGMSG.MGMSG_MOT_REQ_HOMEPARAMS,
                                                                           acReply: Thorlabs.MGMSG.MGMSG_MOT_GET_HOMEPARAMS,
                                                                           targ: bayID,
                                                                           ts: TimeSpan.FromSeconds(1),
                                                                           countRead: chanId,
                                                                           discardRead: 0);
				UInt16 direction     = BitConverter.ToUInt16(   value: homeParams.RawBytes,  startIndex: 8);
				UInt16 limitSwitch   = BitConverter.ToUInt16(   value: homeParams.RawBytes,  startIndex: 10);
				UInt32 velocity      = BitConverter.ToUInt32(   value: homeParams.RawBytes,  startIndex: 12);
                UInt32 zero          = BitConverter.ToUInt32(   value: homeParams.RawBytes,  startIndex: 16);

                // HomeDirection throws for a configured value other than 1 or 2, so a bad
                // configuration fails here, before any message is sent.
                direction = config.HomeDirection;

				stageCom.SendCommand(smReq: Thorlabs.MGMSG.MGMSG_MOT_SET_HOMEPARAMS,
                                                   targ: bayID,
                                                   parameters: new Object[] {  Convert.ToUInt16(chanId),
                                                                               direction,
                                                                               limitSwitch,
                                                                               velocity,
                                                                               zero});

				// The status check after starting the move turns an error bit into a stop plus an
				// exception straight away.
				stageCom.SendCommand(Thorlabs.MGMSG.MGMSG_MOT_MOVE_HOME,
                                                    bayID,
                                                    chanId,
                                                    Convert.ToByte(0));

                CheckForErrorCondition();
                return true;
            }

			catch (Exception e)
            {
                throw new Exception("Error sending 'Home' command.", e);
            }
        }

        /// <summary>
        /// Sends the stop message with mode byte 2; the error paths in Initialize and
        /// CheckForErrorCondition also call this.
        /// </summary>
        public override Boolean Stop()
        {
            try
			{
                if(IsDisabled)
                {
                    return true;
                }

                stageCom.SendCommand(Thorlabs.MGMSG.MGMSG_MOT_MOVE_STOP,
                                                    bayID,
                                                    chanId,
                                                    Convert.ToByte(2));
                return true;
            }
			catch (Exception e)
            {
                throw new Exception("Error sending 'Stop' command.", e);
            }
        }

        /// <summary>
        /// Emulates a jog by setting the speed to the magnitude and moving to the range end in the
        /// sign's direction. A positive speed targets RangeMax and a negative one targets RangeMin,
        /// so motion ends at the range limit rather than continuing.
        /// </summary>
        public override Boolean MoveVelocity(Double umPerSec)
        {
            try
            {
				if (IsDisabled)
				{
					return true;
				}

 				// Zero returns at once without sending Stop, so a move already running keeps
 				// going.
 				if (0.0 == umPerSec)
				{
 					return true;
				}
 				
				SetVelocity(Math.Abs(umPerSec));
				// The target is in micrometres, so on a reversed axis the direction of travel in
				// encoder counts is opposite to the sign of umPerSec.
				MoveAbsolute(umPerSec > 0.0 ? info.RangeMax : info.RangeMin);

				CheckForErrorCondition();
				return true;
            }
			catch (Exception e)
            {
                throw new Exception("Error sending 'MoveVelocity' command.", e);
            }
        }

        /// <summary>
        /// Moves by a micrometre distance, trimmed so the final encoder count stays inside
        /// encoderMin..encoderMax. It reads the current position first, which adds one request and
        /// reply before the move.
        /// </summary>
        public override Boolean MoveRelative(Double microns)
        {
            try
            {
                if(IsDisabled)
                {
                    return true;
                }

                // The distance is converted to whole counts and negated for a reversed axis: 5 um
                // at 20 counts/um gives +100, or -100 when Direction is 0 or less.
                var deltaEncoder = Convert.ToInt32( Math.Round(UmToEncoderCount(microns))) * ((info.Direction > 0) ? 1 : -1);
	            var szPosBefore = ReadEncoderPosition();
                var szPosAfter = szPosBefore + deltaEncoder;
                // Example: encoderMax 1000, current position 900, delta 300 gives 1200, which is
                // 200 over the limit, so the delta is cut to 100. The lower check works the same
                // way towards encoderMin.
                if(szPosAfter > encoderMax)
                {
                    var over = szPosAfter - encoderMax;
                    deltaEncoder -= over;
                }
                if(szPosAfter < encoderMin)
                {
                    var under = encoderMin - szPosAfter;
                    deltaEncoder += under;
                }

                stageCom.SendCommand(smReq: Thorlabs.MGMSG.MGMSG_MOT_MOVE_RELATIVE,
                                                    targ: bayID,
                                                    parameters: new Object[] {  Convert.ToUInt16(chanId),
                                                                                Convert.ToInt32(deltaEncoder)});
	            CheckForErrorCondition();
                return true;
            }
			catch (Exception e)
            {
                throw new Exception("Error sending 'MoveRelative' command.", e);
            }
        }

        /// <summary>
        /// Converts the micrometre target to counts; MoveToAbsoluteEncoderPosition clamps it to the
        /// encoder limits, so a target outside the range stops at the nearer limit.
        /// </summary>
        public override Boolean MoveAbsolute(Double posUm)
        {
            try
            {
                if(IsDisabled)
                {
                    return true;
                }

                var pos = ConvertAbsoluteUmToEncoder(posUm);
                MoveToAbsoluteEncoderPosition(pos);

				CheckForErrorCondition();
                return true;
            }
			catch (Exception e)
            {
                throw new Exception("Error sending 'MoveAbsolute' command.", e);
            }
        }

        /// <summary>
        /// Changes only the velocity on the controller and keeps the acceleration it reads back.
        /// Negative input is made positive and passed through LimitVelocity before conversion.
        /// </summary>
        public override Boolean SetVelocity(Double umPerSec)
        {
            try
            {
                if(IsDisabled)
                {
                    return true;
                }

	            // Taking Abs before conversion matters because ConvertVelocityUmPerSecToEncoder
	            // uses Convert.ToUInt32, which throws OverflowException for a negative value.
	            umPerSec = LimitVelocity(Math.Abs(umPerSec));
                var tlVelocity = ConvertVelocityUmPerSecToEncoder(umPerSec);

				StageComThorlabs.Packet velParams = stageCom.SendAndReceive(smReq: Thorlabs.MGMSG.MGMSG_MOT_REQ_VELPARAMS,
                                                                          acReply: Thorlabs.MGMSG.MGMSG_MOT_GET_VELPARAMS,
                                                                          targ: bayID,
                                                                          ts: TimeSpan.FromSeconds(1),
                                                                          countRead: chanId,
                                                                          discardRead: 0);
				// The current acceleration sits at byte offset 12 of the velocity reply; the write
				// below sends 0, that acceleration and the new velocity, each as UInt32.
				UInt32 tlAcceleration = BitConverter.ToUInt32(velParams.RawBytes, 12);
				
				stageCom.SendCommand(smReq: Thorlabs.MGMSG.MGMSG_MOT_SET_VELPARAMS,
                                                    targ: bayID,
                                                    parameters: new Object[] {  Convert.ToUInt16(chanId),
                                                                                Convert.ToUInt32(0),
                                                                                Convert.ToUInt32(tlAcceleration),
                                                                                Convert.ToUInt32(tlVelocity)});
				return true;
            }
            catch (Exception e)
            {
                throw new Exception("Error sending 'SetVelocity' command.", e);
            }
        }

        /// <summary>
        /// Mirrors SetVelocity: it reads the velocity parameters, keeps the velocity at byte offset
        /// 16, and writes 0, the new acceleration and the kept velocity.
        /// </summary>
        public override Boolean SetAcceleration(Double umPerSec2)
        {
            try
            {
                if(IsDisabled)
                {
                    return true;
                }

                var tlAccel = ConvertAccelUmPerSec2ToEncoder(umPerSec2);

                StageComThorlabs.Packet velParams = stageCom.SendAndReceive(smReq: Thorlabs.MGMSG.MGMSG_MOT_REQ_VELPARAMS,
                                                                          acReply: Thorlabs.MGMSG.MGMSG_MOT_GET_VELPARAMS,
                                                                          targ: bayID,
                                                                          ts: TimeSpan.FromSeconds(1),
                                                                          countRead: chanId,
                                                                          discardRead: 0);
                // Reading the velocity back is needed because the set message carries both values;
                // sending a new acceleration alone would overwrite the velocity.
                UInt32  tlVelocity = BitConverter.ToUInt32(velParams.RawBytes, 16);

                stageCom.SendCommand(smReq: Thorlabs.MGMSG.MGMSG_MOT_SET_VELPARAMS,
                                                    targ: bayID,
                                                    parameters: new Object[] {  Convert.ToUInt16(chanId),
                                                                                Convert.ToUInt32(0),
                                                                                Convert.ToUInt32(tlAccel),
                                                                                Convert.ToUInt32(tlVelocity)});
                return true;
            }
			catch (Exception e)
            {
                throw new Exception("Error sending 'SetAcceleration' command.", e);
            }
        }

        /// <summary>
        /// Sends nothing to the controller; both the disabled and the enabled path return true.
        /// </summary>
        public override Boolean SetDeceleration(Double micronsPerSec2)
        {
            try
            {
	            if (IsDisabled)
	            {
		            return true;
	            }

                return true;
            }
			catch (Exception e)
            {
                throw new Exception("Error sending 'SetDeceleration' command.", e);
            }
        }

        /// <summary>
        /// Like SetDeceleration, this sends nothing to the controller and returns true whether or
        /// not the axis is disabled.
        /// </summary>
        public override Boolean SetCurrents(Double move, Double hold)
        {
	        try
            {
	            if (IsDisabled)
	            {
		            return true;
	            }

                return true;
            }
			catch (Exception e)
            {
                throw new Exception("Error sending 'SetCurrents' command.", e);
            }
        }

        /// <summary>
        /// Reads the encoder counter and maps it back to micrometres with the inverse of
        /// ConvertAbsoluteUmToEncoderF.
        /// </summary>
        public override Double GetPosition()
        {
			try
            {
                if(IsDisabled)
                {
                    return 0.0;
                }

                Int32 enc = ReadEncoderPosition();
                return ConvertEncoderToAbsoluteUm(enc);
            }
			catch (Exception)
            {
				// Any read or conversion failure yields 0.0, the same value a disabled axis
				// returns, so callers cannot tell the two cases from a real zero position.
				return 0.0;
            }
        }

        /// <summary>
        /// One status read serves two purposes: an error bit makes CheckForErrorCondition stop the
        /// axis and throw, and otherwise any bit under the mask counts as moving.
        /// </summary>
        public override Boolean IsMoving()
        {
            try
			{
                if(IsDisabled)
                {
                    return false;
                }

                UInt32 status = ReadStatus();
                CheckForErrorCondition(status);

                // True when any bit of 0x000002F0 is set in the status word.
                return (status & 0x000002F0u) != 0;
            }
			catch (Exception e)
            {
                throw new Exception("Error sending 'IsMoving' command.", e);
            }
        }

        public override Boolean IsStopped()
        {
            return ( ! IsMoving());
        }

        /// <summary>
        /// The checks run in order: connection, then disabled, then homed. Any other state gives
        /// UNINITIALIZED, followed by the product of two random doubles, so that string differs
        /// from call to call.
        /// </summary>
        public override String GetHardwareStateString()
        {
            try
            {
	            String strState = String.Empty;

	            // strState is always empty here, so each branch returns only its literal token.
	            if( ! ConnectionValid())
	            {
		            return strState + "DISCONNECTED";
	            }

                if(IsDisabled)
                {
                    return strState + "DISABLED";
                }

	            if(IsHomed())
	            {
		            return strState + "OK";
	            }

	            var rand = new Random();
	            return strState + "UNINITIALIZED" + (rand.NextDouble() * rand.NextDouble()).ToString();
            }
			catch (Exception e)
            {
	            throw new Exception("Error building hardware state token.", e);
            }
        }

		// public internal members

        internal override StageCom StageCom
        {
            get  { return stageCom; }
        }

        /// <summary>
        /// Expose the bay target and channel, which ConstructXYStage and StageXYThorlabs can use to
        /// address this axis on the shared controller.
        /// </summary>
        internal Thorlabs.Target DeviceIdent
        {
            get { return bayID; }
        }

        internal UInt16 ChanIdent
        {
            get { return chanId; }
        }

		internal Boolean WasCanceled
		{
			get { return m_cancelInitialize; }
		}

        internal Boolean OverrideHomePosition
        {
            get { return m_bOverrideHomePosition; }
        }

        internal Double SavedPosition
        {
            get { return m_savedPosition; }
        }

        /// <summary>
        /// Reads the acceleration from the controller each time it is accessed, from byte offset 12
        /// as in SetVelocity, and converts it to um/s².
        /// </summary>
        internal Double Acceleration
        {
            get
            {
                try
                {
                    if(IsDisabled)
                    {
                        return 0.0;
                    }

                    StageComThorlabs.Packet velParams = stageCom.SendAndReceive(smReq: Thorlabs.MGMSG.MGMSG_MOT_REQ_VELPARAMS,
                                                                              acReply: Thorlabs.MGMSG.MGMSG_MOT_GET_VELPARAMS,
                                                                              targ: bayID,
                                                                              ts: TimeSpan.FromSeconds(1),
                                                                              countRead: chanId,
                                                                              discardRead: 0);
                    UInt32 tlAcceleration = BitConverter.ToUInt32(velParams.RawBytes, 12);
                    var umPerSec2 = ConvertEncoderAccelToUmPerSec2(tlAcceleration);
                    return umPerSec2;
                }
                catch (Exception e)
                {
                    throw new Exception("Error reading acceleration value.", e);
                }
            }
        }

		/// <summary>
		/// Linear scaling, for example 2.5 um at 20 counts/um gives 50 counts. EncoderCountToUm
		/// divides by the same factor, so a zero factor gives an infinite or NaN result.
		/// </summary>
		internal Double UmToEncoderCount(Double um)
		{
			return um * this.encCountPerUm;
		}

		internal Double EncoderCountToUm(Double ustep)
		{
			return ustep / this.encCountPerUm;
		}

        /// <summary>
        /// Inverse of ConvertAbsoluteUmToEncoderF. For a forward axis the position is RangeMin -
        /// offset + counts/scale; for example, with min 0, offset 0 and scale 20, 2000 counts gives
        /// 100 um. A reversed axis counts down from RangeMax + offset.
        /// </summary>
        internal Double ConvertEncoderToAbsoluteUm(Double enc)
        {
            var szMinimum = info.RangeMin;
            var szMaximum = info.RangeMax;
            var szOffset = info.RangeOffset;

	        if (info.Direction > 0)
            {
                return szMinimum - szOffset + EncoderCountToUm(enc);
            }
	        return szOffset + szMaximum - EncoderCountToUm(enc);
        }

        /// <summary>
        /// Maps a micrometre position to fractional encoder counts relative to the range. Forward:
        /// (offset - RangeMin + um) × scale. Reversed: (offset + RangeMax - um) × scale; for
        /// example, with max 50000 and um 100 at 20 counts/um, the result is 998000.
        /// </summary>
        internal Double ConvertAbsoluteUmToEncoderF(Double um)
        {
            var tRangeMin = info.RangeMin;
            var tRangeMax = info.RangeMax;
            var tOffset = info.RangeOffset;

	        if (info.Direction > 0)
            {
                return UmToEncoderCount(tOffset - tRangeMin + um);
            }
            return UmToEncoderCount(tOffset + tRangeMax - um);
	    }

        /// <summary>
        /// Rounds with Math.Round's default banker's rounding, so 2.5 counts becomes 2.
        /// Convert.ToInt32 throws OverflowException when the result does not fit in Int32.
        /// </summary>
        internal Int32 ConvertAbsoluteUmToEncoder(Double um)
        {
            return Convert.ToInt32( Math.Round(ConvertAbsoluteUmToEncoderF(um)));
        }

        /// <summary>
        /// The velocity is rounded and forced to at least 1; for example, 10 um/s × 134.21773 gives
        /// 1342, and a zero speed still sends 1.
        /// </summary>
        internal UInt32 ConvertVelocityUmPerSecToEncoder(Double umPerSec)
        {
	        return Math.Max(1u, Convert.ToUInt32(Math.Round(umPerSec * velScaleUmPerSec)));
        }

        internal Double ConvertEncoderVelocityToUmPerSec(UInt32 tlVel)
        {
	        return (Double)tlVel / velScaleUmPerSec;
        }

        /// <summary>
        /// Same pattern as the velocity conversion: 1000 um/s² × 0.013744 = 13.744, which rounds to
        /// 14, and any result below 1 is raised to 1.
        /// </summary>
        internal UInt32 ConvertAccelUmPerSec2ToEncoder(Double umPerSec2)
        {
	        return Math.Max(1u, Convert.ToUInt32(Math.Round(umPerSec2 * accelScaleUmPerSec2)));
        }

        internal Double ConvertEncoderAccelToUmPerSec2(UInt32 tlAccel)
        {
	        return (Double)tlAccel / accelScaleUmPerSec2;
        }

        /// <summary>
        /// Requests the status bits with a one-second timeout and returns the 32-bit word at byte
        /// offset 8 of the reply.
        /// </summary>
        internal UInt32 ReadStatus()
        {
	        try
            {
	            StageComThorlabs.Packet status = stageCom.SendAndReceive(smReq: Thorlabs.MGMSG.MGMSG_MOT_REQ_STATUSBITS,
                                                                       acReply: Thorlabs.MGMSG.MGMSG_MOT_GET_STATUSBITS,
                                                                       targ: bayID,
                                                                       ts: TimeSpan.FromMilliseconds(1000.0),
                                                                       countRead: chanId,
                                                                       discardRead: 0);
	            return BitConverter.ToUInt32(status.RawBytes, 8);
            }
			catch (Exception e)
            {
	            throw new Exception("Error reading Thorlabs axis status.", e);
            }
        }

        /// <summary>
        /// Requests the position counter with a one-second timeout and reads a signed 32-bit count
        /// at byte offset 8, so positions below zero come back as negative values.
        /// </summary>
        internal Int32 ReadEncoderPosition()
        {
			try
            {
	            StageComThorlabs.Packet position = stageCom.SendAndReceive(smReq: Thorlabs.MGMSG.MGMSG_MOT_REQ_POSCOUNTER,
                                                                         acReply: Thorlabs.MGMSG.MGMSG_MOT_GET_POSCOUNTER,
                                                                         targ: bayID,
                                                                         ts: TimeSpan.FromMilliseconds(1000.0),
                                                                         countRead: chanId,
                                                                         discardRead: 0);
	            return BitConverter.ToInt32(position.RawBytes, 8);
            }
			catch (Exception e)
            {
	            throw new Exception("Error reading Thorlabs axis position.", e);
            }
        }

        /// <summary>
        /// Clamps to the encoder limits derived from the micrometre range and sends the absolute
        /// move. It does not check status itself; MoveAbsolute does that afterwards.
        /// </summary>
        internal void MoveToAbsoluteEncoderPosition(Int32 enc)
        {
			enc = Math.Min(encoderMax, Math.Max(encoderMin, enc));
	        stageCom.SendCommand(smReq: Thorlabs.MGMSG.MGMSG_MOT_MOVE_ABSOLUTE,
                                                targ: bayID,
                                                parameters: new Object[] {  Convert.ToUInt16(chanId),
                                                                            Convert.ToInt32(enc)});

        }

        /// <summary>
        /// Returns false for a disabled axis instead of throwing, so GetHardwareStateString reaches
        /// its DISABLED check first.
        /// </summary>
        internal bool IsHomed()
        {
            try
            {
                if(IsDisabled)
                {
                    return false;
                }

                UInt32 u32Status = ReadStatus();
	            // Homed only when bits 0x80000000 and 0x00000400 are both set and the bit that
	            // CheckForErrorCondition treats as an error, 0x00004000, is clear.
	            return ((u32Status & 0x80000000u) != 0) && ((u32Status & 0x00000400u) != 0) && ((u32Status & 0x00004000u) == 0);
            }
            catch (Exception e)
            {
                throw new Exception("Error determining if axis is in the 'homed' state.", e);
            }
        }

        /// <summary>
        /// Programs the trigger engine to emit count pulses from startPos_um at spacing
        /// increment_um, then starts it. The axis is not moved here.
        /// </summary>
        internal void SetupTDITrigger(Double startPos_um, Double increment_um, Int32 count, Thorlabs.Pulse.Edge pulsePolarity, Double pulseWidth_us)
        {
			// The count is later written with Convert.ToUInt16, so it must fit 1..65535; zero
			// would also make the spacing formula divide by zero.
			if ((count > 65535) || (count < 1))
			{
				throw new ArgumentOutOfRangeException("TDI_Count");
			}
			// The pulse settings are addressed by the axis Index, not by the bay target.
			stageCom.SetTDIPulseParams(this.info.Index, pulseWidth_us, pulsePolarity);

            Double dStartEnc_uStep = ConvertAbsoluteUmToEncoderF(startPos_um);
            // The end position is the last pulse location: start + (count - 1) × increment. For
            // example, start 100 um, increment 10 um and count 5 give 140 um.
            Double dStopEnc_uStep= ConvertAbsoluteUmToEncoderF( startPos_um + (count - 1) * increment_um);
            // With the example above at 20 counts/um, the counts are 2000 and 2800, so the spacing
            // is |800 / 4| = 200. With count 1 the increment itself is scaled, because there is no
            // second point.
            Double dIncEnc_uStep = (count > 1) ? Math.Abs((dStopEnc_uStep - dStartEnc_uStep) / (count - 1)) : Math.Abs(UmToEncoderCount(increment_um));

            // The control registers are zeroed before the new configuration is loaded, so no
            // setting from an earlier trigger setup remains.
            stageCom.UpdateQCR1(0);
            stageCom.UpdateQCR2(0);
            stageCom.UpdateQCR3(0);
            stageCom.UpdateTDIControlRegister(0);

            // A negative encoder reading makes Convert.ToUInt32 throw OverflowException here,
            // before any register beyond the zeroed ones is written.
            UInt32 current_encoder = Convert.ToUInt32(ReadEncoderPosition());
            UInt32 start_encoder, stop_encoder;
            switch (stageCom.TDIAxis)
            {
                case Thorlabs.DetectionAxis.X:
                    // With start counts below stop counts, X uses QCR1 = 1 and takes the counts as
                    // they are; for descending counts it uses QCR1 = 3 and mirrors both values
                    // about the current position.
                    if (dStartEnc_uStep < dStopEnc_uStep)
                    {
                        stageCom.UpdateQCR1(1);
                        start_encoder = Convert.ToUInt32(Math.Round(dStartEnc_uStep));
                        stop_encoder = Convert.ToUInt32(Math.Round(dStopEnc_uStep));
                    }
                    else
                    {
                        stageCom.UpdateQCR1(3);
                        // Mirror example: current 3000 and start 2800 give 6000 - 2800 = 3200, so
                        // a descending run is expressed as ascending counts from the current
                        // point.
                        start_encoder = (2 * current_encoder) - Convert.ToUInt32(Math.Round(dStartEnc_uStep));
                        stop_encoder = (2 * current_encoder) - Convert.ToUInt32(Math.Round(dStopEnc_uStep));
                    }
                    break;
                // Y uses the same layout with the QCR1 values swapped: 3 for ascending counts and
                // 1 for descending.
                case Thorlabs.DetectionAxis.Y:
                    if (dStartEnc_uStep < dStopEnc_uStep)
                    {
                        stageCom.UpdateQCR1(3);
                        start_encoder = Convert.ToUInt32(Math.Round(dStartEnc_uStep));
                        stop_encoder = Convert.ToUInt32(Math.Round(dStopEnc_uStep));
                    }
                    else
                    {
                        stageCom.UpdateQCR1(1);
                        start_encoder = (2 * current_encoder) - Convert.ToUInt32(Math.Round(dStartEnc_uStep));
                        stop_encoder = (2 * current_encoder) - Convert.ToUInt32(Math.Round(dStopEnc_uStep));
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException("TDIAxis", stageCom.TDIAxis, "Unrecognized axis identifier value.");
            }

            // 3. Set the TDI Control Register for the appropriate axis, SEQUENTIAL_WRITE,LOAD_REFERENCE
            stageCom.UpdateTDIControlRegister(0x51);

            // 4. Load the Position Counter Register with the value for the current encoder position
            stageCom.UpdatePositionCounterRegister(current_encoder);

            // 5. Set the TDI Control Register for the appropriate axis, SEQUENTIAL_WRITE,LOAD_REFERENCE,LOAD_ON_DEMAND
            stageCom.UpdateTDIControlRegister(0x71);

            // The spacing is rounded only here, after the start and stop values are fixed, so
            // rounding affects the step size and not the endpoints.
            UInt32 u32Increment = Convert.ToUInt32(Math.Round(dIncEnc_uStep));

			// 7. Set the Integration Register to 0, which signifies the full number of steps between start and stop, before producing an indexer pulse
			stageCom.UpdateIntegrationRegister(0);

            // 8. Set the Frame Step Register to Increment
            stageCom.UpdateFrameStepRegister(u32Increment);

            // 9. Set the Frame Start Register to First encoder position
            stageCom.UpdateFrameStartRegister(start_encoder);

            // 10. Set the Frame Back Register to Last encoder position
            stageCom.UpdateFrameBackRegister(stop_encoder);

            // 11. Set the Frame Count Register to Count
            stageCom.UpdateFrameCountRegister(Convert.ToUInt16(count));
            // The engine is started after every register is written; ClearTDITriggers stops it
            // again.
            stageCom.StartTDIEngine();
        }

        /// <summary>
        /// Stops the trigger engine; register contents are left as they are until the next
        /// SetupTDITrigger zeroes them.
        /// </summary>
        internal void ClearTDITriggers()
        {
            stageCom.StopTDIEngine();
        }

		/// <summary>
		/// Throws when bit 0x00004000 is set in the given status word, but first tries to stop the
		/// axis. If Stop fails too, both exceptions are combined into an AggregateException.
		/// </summary>
		internal void CheckForErrorCondition(UInt32 status)
		{
			try
			{
				// The throw sits inside the try so that the same catch that stops the axis also
				// handles it.
				if ((status & 0x00004000u) != 0)
				{
					throw new Exception(String.Format("Stage at '{0}' is reporting an error condition.", this.bayID.ToString()));
				}
			}
			catch (Exception e)
			{
				// Stop has its own IsDisabled guard and wraps its failures, which this block then
				// combines with the original error.
				try
				{
					Stop();
				}
				catch (Exception e2)
				{
					e = new AggregateException(new Exception[] { e, e2 });
				}
				throw e;
			}
		}

		/// <summary>
		/// Reads a fresh status word; used after commands that start motion. It skips the read for
		/// a disabled axis, whose IsDisabled is true.
		/// </summary>
		internal void CheckForErrorCondition()
		{
			if (IsDisabled)
			{
				return;
			}
			CheckForErrorCondition(ReadStatus());
		}

		// IXYStageFactory

        IXYStage IXYStageFactory.ConstructXYStage(StageAxis xAxis, StageAxis yAxis)
        {
            // Both axes must be of this class and must pass the base class's shared-controller
            // test; the pair then uses the X axis's communication object.
            if ((false == (xAxis is StageAxisThorlabs)) || (false == (yAxis is StageAxisThorlabs)))
            {
                throw new Exception("Stage Axes are not the correct type.");
            }

            if (false == UseSharedController(xAxis, yAxis))
            {
                throw new Exception("Cannot construct X/Y stage: axes do not have common controller.");
            }

            StageAxisThorlabs xAxisTl = xAxis as StageAxisThorlabs;
            StageAxisThorlabs yAxisTl = yAxis as StageAxisThorlabs;
            return new StageXYThorlabs(xAxisTl.stageCom, xAxisTl, yAxisTl);
        }

        /// <summary>
        /// XML-bound settings are kept as strings and parsed on each property read, so a malformed
        /// value fails only when it is used, for example when SetAxisInfo reads the scale factors.
        /// </summary>
        [XmlType(TypeName = "StageAxisThorlabs")]
        public class Configuration : StageAxis.Configuration
        {
			[XmlElement("enabled")]
			public Boolean Enabled = true;

			[XmlElement("SerialNumber")]
			public String strSerialNumber;

			[XmlElement("Description")]
			public String strDescription;

            /// <summary>
            /// A blank value gives 1, the text "1" or "2" is returned as is, and anything else
            /// throws ArgumentOutOfRangeException.
            /// </summary>
            [XmlIgnore]
            public UInt16 HomeDirection
            {
                get
                {
                    if (String.IsNullOrWhiteSpace(strHomeDirection))
                    {
                        return 1;
                    }

                    UInt16 u16Direction;
                    if (UInt16.TryParse(strHomeDirection, out u16Direction) &&
                        ((u16Direction == 1) ||
                         (u16Direction == 2)))
                    {
                        return u16Direction;
                    }

                    throw new ArgumentOutOfRangeException("homeDirection", "Thorlabs home-direction parameter must be 1 or 2.");
                }
            }

			[XmlElement("homeDirection")]
			public String strHomeDirection = "1";

            [XmlIgnore]
            public Boolean HasAcceleration
            {
                get
                {
                    return ! String.IsNullOrWhiteSpace(strAcceleration);
                }
            }

            /// <summary>
            /// The text is parsed through a DataValue seeded with "100 um/s" and a lower bound of
            /// 0, and then converted with the micro prefix.
            /// </summary>
            [XmlIgnore]
            public Double AccelerationUmPerSec2
            {
                get
                {
                    if (String.IsNullOrWhiteSpace(strAcceleration))
                    {
                        throw new Exception("Configuration does not contain acceleration parameter.");
                    }

					DataValue szAccel = new DataValue("100 um/s", 0, Double.PositiveInfinity);
					szAccel.String = strAcceleration;

                    return szAccel.ConvertValue(Prefix.micro);
                }
            }

			[XmlElement("Acceleration")]
			public String strAcceleration = String.Empty;

            /// <summary>
            /// A blank value gives 20 counts/um and unparseable text throws. Double.TryParse uses
            /// the current culture, so the decimal separator depends on the machine. A value of 0
            /// parses successfully and becomes the factor.
            /// </summary>
            [XmlIgnore]
			public Double EncoderCountsPerUm
			{
				get
				{
					if (String.IsNullOrWhiteSpace(strEncoderScale))
					{
						return 20.0;
					}
					Double dEncPerUm;
					if (Double.TryParse(strEncoderScale, out dEncPerUm))
					{
						return dEncPerUm;
					}

					throw new Exception("Encoder scalar incorrect format.");
				}
			}

			[XmlElement("EncoderPitchPerUm")]
			public String strEncoderScale = "20";

            /// <summary>
            /// Same rule as EncoderCountsPerUm: a blank value gives the built-in default,
            /// unparseable text throws, and parsing follows the current culture.
            /// </summary>
            [XmlIgnore]
			public Double VelocityScaleEncPerUm
			{
				get
				{
					if (String.IsNullOrWhiteSpace(strVelocityScale))
					{
						return 134.21773;
					}

					Double dVelEncPerUm;
					if (Double.TryParse(strVelocityScale, out dVelEncPerUm))
					{
						return dVelEncPerUm;
					}

					throw new Exception("Velocity scalar incorrect format.");
                }
            }

			[XmlElement("VelocityScalarPerUm")]
            public String strVelocityScale = "134.21773";

            /// <summary>
            /// Same blank-default and parse-or-throw rule as the other scale factors, with 0.013744
            /// as the default.
            /// </summary>
            [XmlIgnore]
            public Double AccelScaleEncPerUm
            {
                get
                {
                    if(String.IsNullOrWhiteSpace(strAccelerationScale))
                    {
                        return 0.013744;
                    }

                    Double dAccelEncPerUm;
                    if(Double.TryParse(strAccelerationScale, out dAccelEncPerUm))
                    {
                        return dAccelEncPerUm;
                    }

                    throw new Exception("Acceleration scalar incorrect format.");
                }
            }

            [XmlElement("AccelerationScalarPerUm")]
            public String strAccelerationScale = "0.013744";

            /// <summary>
            /// Both branches start from a "1 um" DataValue bounded below by 0; a non-blank string
            /// is then assigned to replace that value.
            /// </summary>
            [XmlIgnore]
            public DataValue MinOverscan
            {
                get
                {
                    if(String.IsNullOrWhiteSpace(strMinimumOverscan))
                    {
                        return new DataValue("1 um", 0, Double.PositiveInfinity);
                    }
                    else
                    {
                        DataValue dMinOverscan  = new DataValue("1 um", 0, Double.PositiveInfinity);
                        dMinOverscan.String = strMinimumOverscan;
                        return dMinOverscan;
                    }
                }
            }

            [XmlElement("MinimumOverscan")]
            public String strMinimumOverscan = "1 um";

            /// <summary>
            /// Appends the serial number and description to the base token, with null treated as
            /// empty, so two axes that differ only in serial number get different tokens.
            /// </summary>
            public override String GetConnectionToken()
            {
                return base.GetConnectionToken() + 
                    (strSerialNumber ?? String.Empty) +
                    (strDescription ?? String.Empty);
            }
        }

        /// <summary>
        /// The communication object is shared by reference with any other axes and XY stages built
        /// on the same controller.
        /// </summary>
        protected StageComThorlabs              stageCom;
        protected StageAxisThorlabs.Configuration config;

        protected MOTORINFO_THORLABS            info;

        /// <summary>
        /// The defaults, Bay0 and channel 1, are used until SetAxisInfo runs; it recomputes bayID,
        /// while chanId keeps this value because nothing in this class assigns it.
        /// </summary>
        protected Thorlabs.Target               bayID = Thorlabs.Target.Bay0;
        protected Byte                          chanId = 0x01;

        protected Int32                         encoderMin;
        /// <summary>
        /// These limits apply only until SetAxisInfo or SetRange recompute them from the micrometre
        /// range.
        /// </summary>
        protected Int32                         encoderMax = 2200000;
        private const UInt32                    rxBufferLength = 512u;
        private Byte[]                          rxBuffer = new Byte[rxBufferLength];

        /// <summary>
        /// The scale defaults equal the Configuration defaults, and SetAxisInfo overwrites them
        /// from config.
        /// </summary>
        protected Double                        encCountPerUm = 20; //encoder ticks per um
        protected Double                        velScaleUmPerSec = 134.21773;
        protected Double                        accelScaleUmPerSec2 = 0.013744;

    }
}
