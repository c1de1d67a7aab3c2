/*
 * Declares the integer codes the Ir6455Usb namespace uses for device commands, modes, channel and
 * trigger selectors, and reported states. Most enums give one value several names: an alias line
 * after the main members maps each extra name onto an existing member, so the spellings compare
 * equal and cast to the same int. Because aliases share a value, a switch cannot list two of them
 * as separate cases, and Enum.ToString on such a value returns one of its names with no guaranteed
 * choice. Members without explicit values count up from 0 in declaration order, so inserting or
 * reordering members renumbers every later one.
 */
namespace Lorvovia.Ir6455Usb
{
	/// <summary>
	/// AwgA, AwgB and AwgAux are 0, 1 and 2, and ID_AWG0 to ID_AWG2 match them in that order.
	/// </summary>
	public enum AWGID
	{
		AwgA,
		AwgB,
		AwgAux,
		ID_AWG0 = AwgA, ID_AWG1 = AwgB, ID_AWG2 = AwgAux
	}

	/// <summary>
	/// Only four of the six members have an alias: DISABLED is 0, FIXED is 1, SINE is 3 and
	/// ARBITRARY is 5, while DUAL (2) and CHIRP (4) have a single name.
	/// </summary>
	public enum AWGMode
	{
		CONTACT,
		AC,
		DUAL,
		AUX,
		CHIRP,
		AC_REF,
		DISABLED = CONTACT, FIXED = AC, SINE = AUX, ARBITRARY = AC_REF
	}

	/// <summary>
	/// HSDAC1 and HSDAC2 are 0 and 1, so AWGOUT.HSDAC1 differs in value from ZFBRoute.HSDAC1, which
	/// is 2.
	/// </summary>
	public enum AWGOUT
	{
		HSDAC1,
		HSDAC2,
		DAC0 = HSDAC1, DAC1 = HSDAC2
	}

	public enum AcqTriggerOption
	{
		None,
		AcqStart,
		DataPoint,
		NONE = None, ACQSTART = AcqStart, DATAPOINT = DataPoint
	}

	/// <summary>
	/// The only member is 1, so default(AnalogAmplitude), which is 0, has no name and prints as
	/// "0".
	/// </summary>
	public enum AnalogAmplitude
	{
		AFMIR = 1,
		ANALOG_AMP_OUT_1 = AFMIR, Trig2DAC_AZ_AC_Amplitude = AFMIR
	}

	public enum BoxcarReArm
	{
		Automatic,
		Manual,
		EXPLICIT = Manual
	}

	/// <summary>
	/// Soft, External, Boxcar0, Boxcar1, AWGSync0 and AWGSync1 run from 0 to 5, and each alias
	/// takes its partner's value, for example HiRes1 is 5.
	/// </summary>
	public enum BoxcarTrigger
	{
		Soft,
		External,
		Boxcar0,
		Boxcar1,
		AWGSync0,
		AWGSync1,
		HS1On = Soft, LowRes0 = Boxcar0, LowRes1 = Boxcar1, HiRes0 = AWGSync0, HiRes1 = AWGSync1
	}

	public enum CalBoardSwitch
	{
		dOut1,
		LCRENABLE,
		dOut3,
		GAINA,
		GAINB,
		LASERALIGN,
		dOut7,
		dOut8,
		/// <summary>
		/// NumBits is 8, yet three more members follow it and take 9, 10 and 11, so it does not
		/// equal the member count.
		/// </summary>
		NumBits,	// the 2s switches the tip preload on it
		ZConBandwidth,
		ZTraceBandwidth,
		DeflectionTraceBandwidth,
		/// <summary>
		/// Each BD_SW_n alias equals n minus 1, for example BD_SW_5 is GAINB at 4 and BD_SW_7 is
		/// dOut7 at 6.
		/// </summary>
		Switch1 = dOut1, BD_SW_1 = dOut1, BD_SW_2 = LCRENABLE, BD_SW_3 = dOut3, BD_SW_5 = GAINB, BD_SW_7 = dOut7
	}

	/// <summary>
	/// There are only four distinct values, 0 to 3, and value 2 has just one alias, LateralPsd.
	/// </summary>
	public enum CoAverageChannel
	{
		DEFLECTION,
		DEFLECTION_FFT,
		FRICTION,
		LASERPOWER,
		Deflection = DEFLECTION, DeflectionFFT = DEFLECTION_FFT,
		/// <summary>
		/// DeflectionFft is 0 while DeflectionFFT on the line above is 1, so these two names differ
		/// only in letter case yet select different channels.
		/// </summary>
		DeflectionFft = DEFLECTION, DeflectionPsd = DEFLECTION_FFT, LateralPsd = FRICTION, PowerPsd = LASERPOWER,
		Channel0 = DEFLECTION, Ch0CH = DEFLECTION, FFT = DEFLECTION_FFT, Chan1 = DEFLECTION_FFT, Ch1CH = DEFLECTION_FFT,
		Ch3CH = LASERPOWER, CHAN_03 = LASERPOWER, PowerMeter = LASERPOWER, POWER_METER = LASERPOWER, IR_Monitor = LASERPOWER,
		IRREF = DEFLECTION, HSTransmission = LASERPOWER,
		Tip = DEFLECTION, IRC1 = DEFLECTION, DetectorChanA = DEFLECTION, B = DEFLECTION,
		Sample = LASERPOWER, DetsigChannel0 = LASERPOWER, ReferenceDifferential = LASERPOWER, A = LASERPOWER, A_MINUS_B = LASERPOWER, LockinChannel3 = LASERPOWER
	}

	public enum EngageStatus
	{
		DONE,
		NOT_DONE,
		CANCELLED,
		SUM_LOST,
		Z_LIMIT,
		NO_ERROR = DONE, ENG_IN_PROGRESS = NOT_DONE, ENG_CANCELED = CANCELLED, ENG_SUM_LOST = SUM_LOST, ENG_Z_LIMIT = Z_LIMIT
	}

	public enum FFTWindow
	{
		Rectangle,
		HalfGaussian,
		Gaussian,
		RECTANGLE = Rectangle, HALF_GAUSSIAN = HalfGaussian, GAUSSIAN = Gaussian
	}

	/// <summary>
	/// C_MINUS_M is set to -1 after C_PLUS_M has already taken 1, so the three values are 0, 1 and
	/// -1, and Contact shares 0 with NORMAL.
	/// </summary>
	public enum FrequencyMode
	{
		NORMAL,
		C_PLUS_M,
		C_MINUS_M = -1,
		Contact = NORMAL
	}

	/// <summary>
	/// Values run 0 to 2, whereas HSInput numbers its inputs 1 to 3, so HSADC.Lateral is 1 but
	/// HSInput.HSADC2 is 2; a plain cast between the two enums is off by one.
	/// </summary>
	public enum HSADC
	{
		HSADC1,
		HSADC2,
		HSADC3,
		Deflection = HSADC1, Lateral = HSADC2, LaserPower = HSADC3
	}

	public enum HSControlBit
	{
		/// <summary>
		/// X10 is 1 and HIPASSBYPASS follows as 2, so 0 has no name.
		/// </summary>
		X10 = 1,
		HIPASSBYPASS
	}

	public enum HSInput
	{
		IN1 = 1,
		IN2,
		IN3,
		HS1 = IN1, HS2 = IN2, HS3 = IN3, HSInput1 = IN1, Internal = IN1, DEFLECTION = IN1, HSADC2 = IN2, HSADC3 = IN3
	}

	/// <summary>
	/// The index n matches the name 50 MHz divided by 2 to the n, for example KHZ_781 at index 6
	/// gives 50,000,000 / 64 = 781,250; MHZ_6, MHZ_3 and MHZ_1 are rounded down from 6.25, 3.125
	/// and 1.5625.
	/// </summary>
	public enum HSSampleRate
	{
		MHZ_50,
		MHZ_25,
		MHZ_12_5,
		MHZ_6,
		MHZ_3,
		MHZ_1,
		KHZ_781,
		KHZ_390,
		KHZ_195,
		KHZ_97
	}

	/// <summary>
	/// All 241 members take their position as value, from nop at 0 to getBoardParamF300 at 240, so
	/// adding a member anywhere but the end changes the number of every command after it.
	/// </summary>
	public enum IR6455Command
	{
		nop,
		readErrors,
		getDeviceId,
		setDeviceId,
		setMode,
		shiftRegisterConfigure,
		shiftRegisterGetBits,
		shiftRegisterSetBits,
		setDACRange,
		configureHSInput,
		configureHSCapture,
		configureHSTrigger,
		armCoAvg,
		disarmCoAvg,
		fireCoAvg,
		pullCoAvgFIFO,
		coAvgFIFOSize,
		flushCoAvgFIFO,
		polarizerSetup,
		polarizerSetAtten,
		polarizerSetOffsetRange,
		polarizerMoveToAngle,
		focusSetup,
		focusAdjust,
		focusGetPosition,
		focusDeinit,
		focusAssignPosition,
		setDeflGain,
		setRingInput,
		configureFreqDetect,
		setCalBoardSwitch,
		getCalBoardSwitch,
		readCalBoardSwitches,
		scannerSetDACs,
		scannerSetFullRange,
		scannerSetup,
		scannerStart,
		scannerStop,
		scannerReset,
		scannerMove,
		scannerMoveZPiezo,
		scannerSetRate,
		scannerSetDelay,
		scannerFrameUp,
		scannerFrameDown,
		scannerUp,
		scannerDown,
		scannerResume,
		scannerResumeIfSuspended,
		scannerACQSetChannel,
		scannerACQFifoSize,
		scannerACQFifoPull,
		scannerGetState,
		scannerGetPosition,
		scannerGetStatus,
		scannerGetLineIndex,
		scannerGetCurLineInfo,
		scannerCalibrateDeflection,
		scannerCalibrateDeflectionClear,
		scannerEnableDriftCorrection,
		scannerSetDriftVector,
		scannerGetDriftPosition,
		scannerSetDriftPosition,
		enableFeedback,
		disableFeedback,
		setSetpoint,
		setIGain,
		setPGain,
		setLimitMin,
		setLimitMax,
		setFeedbackInput,
		setFeedbackOutput,
		arrayConfigure,
		arraySetPoints,
		arrayArm,
		arrayClear,
		arrayGetCurrentIndex,
		sampleChannel,
		motorInitialize,
		motorConfigure,
		motorReset,
		motorConnectionValid,
		motorSetCurrents,
		motorHome,
		motorStop,
		motorMoveVelocity,
		motorMoveRelative,
		motorMoveAbsolute,
		motorSetVelocity,
		motorSetAcceleration,
		motorSetDeceleration,
		motorSetRange,
		motorSetRangeOffset,
		motorSetDirection,
		motorGetPosition,
		motorSetPosition,
		motorIsMoving,
		motorSetup,
		motorIsAtLimit,
		motorLimitState,
		allMotionSendCommand,
		allMotionSendAndReceive,
		getVersion,
		getFPGAVersion,
		uploadFirmware,
		uploadFpga,
		getUploadStatus,
		reboot,
		updateVersion,
		nanoTASetChannel,
		nanoTAReadACQChannel,
		nanoTAReadChannel,
		nanoTASetACQChannel,
		nanoTASetChannelScale,
		nanoTAGetChannelScale,
		nanoTASetChannelOffset,
		nanoTAGetChannelOffset,
		nanoTAGetRampState,
		nanoTASetFeedbackMode,
		nanoTASetFeedbackFreeze,
		nanoTASetFeedbackSetpoint,
		nanoTASetFeedbackIGain,
		nanoTASetFeedbackPGain,
		nanoTASetFeedbackLimit,
		nanoTASetWaveform,
		nanoTASetRampTime,
		nanoTASetRampResolution,
		nanoTASetTriggerChannel,
		nanoTASetTriggerAverages,
		nanoTASetTriggerMin,
		nanoTASetTriggerPeakDelta,
		nanoTARampStart,
		nanoTARampStop,
		nanoTAGetChannelData,
		nanoTAGetChannelDataSize,
		awgConfigure,
		awgSetFrequency,
		awgSetAmplitude,
		awgEnable,
		lockinSetInput,
		lockinConfigure,
		lockinSetFrequency,
		lockinSetFrequencyN,
		lockin2SetFrequencyMode,
		lockinSetPhaseOffset,
		lockinGetPhaseOffset,
		lockinSetDelayRegister,
		lockinSetTimeConstant,
		lockinGetTimeConstant,
		fastEngageStart,
		fastEngageCancel,
		fastEngageStatus,
		acqSetup,
		acqClearChannels,
		acqSetChannel,
		acqStart,
		acqStop,
		acqGetState,
		acqSuspend,
		acqResume,
		acqGetCurrentLineNumber,
		acqGetLineInfo,
		acqGetData,
		acqClearHSChannels,
		acqSetHSChannel,
		acqGetHSAcqNumber,
		acqGetHSAcqInfo,
		acqGetHSData,
		acqResetHSAcq,
		lcrImagingSetup,
		lcrImagingSweep,
		sweepSetup,
		sweepSetChannel,
		sweepAcqClear,
		sweepStart,
		sweepStop,
		sweepCancelNextIteration,
		sweepGetState,
		sweepGetCurrentLineNumber,
		sweepGetLineInfo,
		sweepGetData,
		sweepSetDeflectionMax,
		sweepSetTrigger,
		sweepSetSetpoint,
		sweepSetIGain,
		sweepSetPGain,
		setInterleaveMode,
		setLiftHeight,
		setupInterleaveChannel,
		kpfmUpdate,
		kpfmSetSetpoint,
		kpfmSetIGain,
		kpfmSetPGain,
		nuDMASetupContactRes,
		nuDMASetupForceMod,
		nuDMASetupForceCurves,
		nuDMASetForceFeedback,
		nuDMASetAcqChannel,
		nuDMASetHeatingWaveform,
		nuDMAStartRamp,
		nuDMAStop,
		nuDMAStartContinuous,
		nuDMACancelContinuous,
		nuDMAChirp,
		nuDMASetDeflectionMax,
		nuDMASetTriggerChannel,
		nuDMASetTriggerAverages,
		nuDMASetTriggerMin,
		nuDMASetTriggerPeakDelta,
		nuDMAGetState,
		nuDMAGetCurrentTrace,
		nuDMAGetTraceInfo,
		nuDMAGetTraceData,
		nuDMAGetCurrentSweep,
		nuDMAGetSweepInfo,
		nuDMAGetSweepData,
		cafmUpdate,
		awgUpdateFreeAirAmplitude,
		timedHeat,
		timedHeatTTLSetup,
		timedHeatStart,
		timedHeatStatus,
		timedHeatCancel,
		syncTTLConfigure,
		analogAmplitudeConfigure,
		hiResTriggerConfigure,
		hiResTriggerAutotune,
		hiResTriggerSetLimits,
		hiResTriggerSweepStart,
		hiResTriggerSweepIsComplete,
		hiResTriggerSweepCancel,
		hiResTriggerSweepResult,
		hiResTriggerPLLConfigure,
		hiResTriggerGetPulse,
		hiResTriggerCoAvgConfigure,
		hiResTriggerCoAvgStart,
		analogPulseRateConfigure,
		analogPulseRateSet,
		ffcConfigure,
		configureLowPassFilters,
		getBoardParamF300
	}

	public enum InterleaveMode
	{
		NONE,
		LIFT,
		CHANNEL,
		SUSPEND,
		KPFM,
		REFBLK,
		/// <summary>
		/// REFBLK2 equals KPFM at 4, not REFBLK at 5.
		/// </summary>
		SURFACE_SENSE = LIFT, CHANNEL_DAC = CHANNEL, REFBLK2 = KPFM
	}

	public enum LOCKIN
	{
		Lockin1,
		Lockin2,
		LOCKIN1 = Lockin1,
		LOCKIN2 = Lockin2,
		ONE = Lockin1,
		TWO = Lockin2,
		/// <summary>
		/// LOCKIN_0 and LOCKIN_1 both equal Lockin1 (0), and LOCKIN_2 and LI2 equal Lockin2 (1).
		/// </summary>
		LOCKIN_0 = Lockin1, LOCKIN_1 = Lockin1, LOCKIN_2 = Lockin2, LI2 = Lockin2
	}

	public enum LSDAC
	{
		DAC1,
		DAC2,
		DAC3
	}

	public enum LimitSwitch
	{
		SWITCH1,
		SWITCH2,
		OPTO1,
		OPTO2,
		/// <summary>
		/// Positive and Limit1 are both 0, Opto and HOME are both 2, and OPTO2 at 3 has no alias.
		/// </summary>
		Limit1 = SWITCH1, Limit2 = SWITCH2, Opto = OPTO1, Positive = SWITCH1,
		HOME = OPTO1
	}

	public enum LockinRefSource
	{
		Freq1,
		Freq2,
		Trig2,
		FREQ1 = Freq1, FREQ2 = Freq2, TRIG2 = Trig2, Trig2SignalSync_AZ = Trig2, EXT_DIV = Trig2
	}

	public enum Mode
	{
		AFMONLY,
		NANOIR,
		THERMALTUNE,
		NUDMA,
		HSACQ,
		AFMMode = AFMONLY, Off = AFMONLY, NanoIR = NANOIR, Pulsed = NANOIR, CoAverage = NANOIR, Coavg = NANOIR, Scan = NANOIR, Stamp = NANOIR,
		ThermalTune = THERMALTUNE, ContactResonance = NUDMA, NanoIRHS = HSACQ, ContnousSampling = HSACQ
	}

	/// <summary>
	/// M13 and M14 are 1 and 2 here but 0 and 1 in TiltMirror, so casting between Motor and
	/// TiltMirror shifts the mirror by one.
	/// </summary>
	public enum Motor
	{
		Z,
		M13,
		M14,
		POLARIZER,
		IRFOCUS
	}

	public enum NuDMAMode
	{
		NUDMA_CONTACTRES,
		NUDMA_FORCEMOD
	}

	public enum NuDMAState
	{
		/// <summary>
		/// NUDMA_ERROR is 0, so an unset NuDMAState reads as the error state.
		/// </summary>
		NUDMA_ERROR,
		NUDMA_PRERAMP,
		NUDMA_RUNNING,
		NUDMA_STOPPED,
		NUDMA_COMPLETE,
		NUDMA_TRIGGERED
	}

	/// <summary>
	/// AUTO takes -1 and MHZ_50 then restarts at 0, so every rate here has the same value as its
	/// namesake in HSSampleRate.
	/// </summary>
	public enum SAMPLE_RATE
	{
		AUTO = -1,
		MHZ_50,
		MHZ_25,
		MHZ_12_5,
		MHZ_6,
		MHZ_3,
		MHZ_1,
		KHZ_781,
		KHZ_390,
		KHZ_195,
		KHZ_97
	}

	public enum ScannerState
	{
		/// <summary>
		/// SCANNER_RUNNING is 0, so default(ScannerState) reads as running.
		/// </summary>
		SCANNER_RUNNING,
		SCANNER_STOPPED,
		SCANNER_MOVE,
		SCANNER_SUSPENDED,
		SCANNER_ERROR,
		SCANNER_FIFOFULL,
		RUNNING = SCANNER_RUNNING, STOPPED = SCANNER_STOPPED, MOVING = SCANNER_MOVE, SUSPENDED = SCANNER_SUSPENDED, ERROR = SCANNER_ERROR, FIFO_FULL = SCANNER_FIFOFULL
	}

	public enum SweepTrigger
	{
		Trig1,
		Trig2,
		AcqStart,
		/// <summary>
		/// NumTriggers is 3, the count of the triggers before it, and END and INVALID share that
		/// value.
		/// </summary>
		NumTriggers,
		BEGIN = Trig1, FIRE_0 = Trig1, END = NumTriggers, INVALID = NumTriggers,
		ImmediateTrigger = Trig1, PAUSE_TRIGGER = Trig2
	}

	public enum SweepTriggerMode
	{
		Disabled,
		AbsoluteValue,
		RelativeValue,
		FeedbackAbsolute,
		FeedbackRelative,
		TTL,
		/// <summary>
		/// NumTriggerModes is 6, the count of the modes before it; AfterDelay is 1, THRESHOLD_MOVE
		/// 3 and THRESHOLD_PAUSE 4.
		/// </summary>
		NumTriggerModes,
		DISABLED = Disabled, TRIGGER_NONE = Disabled, THRESHOLD_MOVE = FeedbackAbsolute, THRESHOLD_PAUSE = FeedbackRelative,
		AfterDelay = AbsoluteValue
	}

	/// <summary>
	/// Values are powers of two, so they can be combined with |, for example ScanLine | EndOfFrame
	/// is 9; without a Flags attribute, ToString of such a combination prints the number 9 instead
	/// of the names.
	/// </summary>
	public enum SyncTrigger
	{
		ScanLine = 1,
		ForceCurve = 2,
		DataAcq = 4,
		EndOfFrame = 8,
		SYNC_TRACE_END_OF_LINE = ScanLine, SYNC_TRIG_SWEEP_START = ForceCurve, SYNC_DATA_ACQUIRE = DataAcq, SYNC_TRACE_END_OF_FRAME = EndOfFrame, TTL2 = ForceCurve, TTL3 = DataAcq, EMPS_TTL0 = EndOfFrame, EMPS_TTL1 = ScanLine
	}

	/// <summary>
	/// AUTO (-1) is the only named value, so any other value exists only through a cast such as
	/// (TC)5.
	/// </summary>
	public enum TC
	{
		AUTO = -1
	}

	public enum TiltMirror
	{
		M13,
		M14
	}

	public enum TimedHeatState
	{
		DELAYING,
		HEATING,
		HOLDING,
		DONE,
		/// <summary>
		/// TH_STATE_BELOW_THRESHP shares 3 with DONE.
		/// </summary>
		TH_STATE_BELOW_THRESHP = DONE
	}

	/// <summary>
	/// Values start at 1, so 0 has no name, and Dual is 3.
	/// </summary>
	public enum TriggerEdge
	{
		Falling = 1,
		Rising,
		Dual,
		TRIGGER_NEGATIVE = Falling, TRIGGER_POSITIVE = Rising, TRIGGER_DOUBLE = Dual
	}

	public enum TriggerPolarity
	{
		Falling,
		Rising,
		/// <summary>
		/// Neg is 0 with Falling, and RISING, LO_TO_HI and Pos are all 1.
		/// </summary>
		RISING = Rising, LO_TO_HI = Rising, Pos = Rising, Neg = Falling
	}

	public enum TriggerRoute
	{
		None,
		Trig1,
		Trig2,
		DualDelayed1,
		DualDelayed2,
		/// <summary>
		/// Trig1DelayToTrig2 shares 3 with DualDelayed1.
		/// </summary>
		Trig1DelayToTrig2 = DualDelayed1
	}

	public enum TriggerSource
	{
		/// <summary>
		/// Soft is -1 and TTL0 to TTL4 then run 0 to 4, so None is 5 and default(TriggerSource) is
		/// TTL0, unlike TriggerRoute and AcqTriggerOption, whose None is 0.
		/// </summary>
		Soft = -1,
		TTL0,
		TTL1,
		TTL2,
		TTL3,
		TTL4,
		None,	// no source: the trigger is off
		TSORCE_SOFT = Soft, TSORCE_TTL0 = TTL0, TSORCE_TTL1 = TTL1, TSORCE_TTL2 = TTL2, TSORCE_TTL3 = TTL3, TSORCE_TTL4 = TTL4
	}

	public enum UploadStatus
	{
		Idle,
		ParsingHexFile,
		ErasingFlash,
		ProgrammingFlash,
		ProgrammingComplete,
		ProgrammingFailed,
		PROGRAM_COMPLETE = ProgrammingComplete,
		PROGRAM_FAILED = ProgrammingFailed
	}

	/// <summary>
	/// Standard_ZFB is 0 with LSDAC and Standard_ZFB_Sweep is 1 with HSDAC0, while HSDAC1 at 2 has
	/// no alias.
	/// </summary>
	public enum ZFBRoute
	{
		LSDAC,
		HSDAC0,
		HSDAC1,
		Standard_ZFB = LSDAC, Standard_ZFB_Sweep = HSDAC0
	}
}
