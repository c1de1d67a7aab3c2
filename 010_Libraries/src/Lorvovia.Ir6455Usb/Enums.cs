namespace Lorvovia.Ir6455Usb
{
	public enum AWGID
	{
		AwgA,
		AwgB,
		AwgAux
	}

	public enum AWGMode
	{
		CONTACT,
		AC,
		DUAL,
		AUX,
		CHIRP,
		AC_REF
	}

	public enum AWGOUT
	{
		HSDAC1,
		HSDAC2
	}

	public enum AcqTriggerOption
	{
		None,
		AcqStart,
		DataPoint
	}

	public enum AnalogAmplitude
	{
		AFMIR = 1
	}

	public enum BoxcarReArm
	{
		Automatic,
		Manual
	}

	public enum BoxcarTrigger
	{
		Soft,
		External,
		Boxcar0,
		Boxcar1,
		AWGSync0,
		AWGSync1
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
		NumBits,	// the 2s switches the tip preload on it
		ZConBandwidth,
		ZTraceBandwidth,
		DeflectionTraceBandwidth,
		Switch1 = dOut1, BD_SW_1 = dOut1, BD_SW_2 = LCRENABLE, BD_SW_3 = dOut3, BD_SW_5 = GAINB, BD_SW_7 = dOut7
	}

	public enum CoAverageChannel
	{
		DEFLECTION,
		DEFLECTION_FFT,
		FRICTION,
		LASERPOWER,
		Deflection = DEFLECTION, DeflectionFFT = DEFLECTION_FFT,
		DeflectionFft = DEFLECTION, DeflectionPsd = DEFLECTION_FFT, LateralPsd = FRICTION, PowerPsd = LASERPOWER
	}

	public enum EngageStatus
	{
		DONE,
		NOT_DONE,
		CANCELLED,
		SUM_LOST,
		Z_LIMIT
	}

	public enum FFTWindow
	{
		Rectangle,
		HalfGaussian,
		Gaussian
	}

	public enum FrequencyMode
	{
		NORMAL,
		C_PLUS_M,
		C_MINUS_M = -1
	}

	public enum HSADC
	{
		HSADC1,
		HSADC2,
		HSADC3
	}

	public enum HSControlBit
	{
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
		configureLowPassFilters
	}

	public enum InterleaveMode
	{
		NONE,
		LIFT,
		CHANNEL,
		SUSPEND,
		KPFM
	}

	public enum LOCKIN
	{
		Lockin1,
		Lockin2,
		LOCKIN1 = Lockin1,
		LOCKIN2 = Lockin2,
		ONE = Lockin1,
		TWO = Lockin2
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
		OPTO2
	}

	public enum LockinRefSource
	{
		Freq1,
		Freq2,
		Trig2
	}

	public enum Mode
	{
		AFMONLY,
		NANOIR,
		THERMALTUNE,
		NUDMA,
		HSACQ
	}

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
		NUDMA_ERROR,
		NUDMA_PRERAMP,
		NUDMA_RUNNING,
		NUDMA_STOPPED,
		NUDMA_COMPLETE,
		NUDMA_TRIGGERED
	}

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
		SCANNER_RUNNING,
		SCANNER_STOPPED,
		SCANNER_MOVE,
		SCANNER_SUSPENDED,
		SCANNER_ERROR,
		SCANNER_FIFOFULL
	}

	public enum SweepTrigger
	{
		Trig1,
		Trig2,
		AcqStart,
		NumTriggers
	}

	public enum SweepTriggerMode
	{
		Disabled,
		AbsoluteValue,
		RelativeValue,
		FeedbackAbsolute,
		FeedbackRelative,
		TTL,
		NumTriggerModes
	}

	public enum SyncTrigger
	{
		ScanLine = 1,
		ForceCurve = 2,
		DataAcq = 4,
		EndOfFrame = 8
	}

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
		TH_STATE_BELOW_THRESHP = DONE
	}

	public enum TriggerEdge
	{
		Falling = 1,
		Rising,
		Dual
	}

	public enum TriggerPolarity
	{
		Falling,
		Rising
	}

	public enum TriggerRoute
	{
		None,
		Trig1,
		Trig2,
		DualDelayed1,
		DualDelayed2
	}

	public enum TriggerSource
	{
		Soft = -1,
		TTL0,
		TTL1,
		TTL2,
		TTL3,
		TTL4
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

	public enum ZFBRoute
	{
		LSDAC,
		HSDAC0,
		HSDAC1
	}
}
