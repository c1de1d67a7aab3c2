/*
 * Defines the contracts a laser driver implements: connect, disconnect, error-test and emission
 * steps that report failure through optional Exception callbacks, wavenumber-based stage and gain
 * lookup, and access to parameters, emit modes, bandwidths and wavelength.
 */
using System;
using System.Collections.Generic;

namespace Lorvovia.IRLaserCtrl
{
	public enum DGMode { DEFAULT, ON, OFF }

	public interface ILaserStage
	{
		Range WavenumberRange { get; }
		double GainScalar { get; }
		double LineWidth { get; set; }
	}

	public interface ILaserPulseLimits
	{
		Range PulseWidth_ns { get; }
		Range PulseRate_kHz { get; }
		Range DutyCycle_percent { get; }

		/// <summary>
		/// Returns a PulseParams rather than a bool, so a caller gets back the values to use and
		/// not just a pass or fail.
		/// </summary>
		PulseParams Validate( PulseParams p );
	}

	public interface ILaser
	{
		void Connect( Action<Exception> callback = null );
		void Disconnect();
		void TestForErrors( Action<Exception> callback = null );
		
		void StartEmit( Action<Exception> callback = null );
		void StopEmit( Action<Exception> callback = null );

		bool IsConnected { get; }
		bool IsEmitting { get; }

		Range WavenumberRange { get; }
		IEnumerable<ILaserStage> ActiveStages { get; }
		ILaserStage GetStage( double wavenumber );
		double GetGainScalar( double wavenumber );

		IEnumerable<Parameter> SupportedParameters { get; }
		bool SupportsParameter( Parameter param );
		void GetParameterLimits( Parameter param, out double min, out double max );
		/// <summary>
		/// The granularity out value is nullable, which lets an implementation report that a
		/// parameter has no step size.
		/// </summary>
		void GetParameterLimits( Parameter param, out double min, out double max, out double? granularity );
		Range GetParameterRange( Parameter param );
		/// <summary>
		/// The callback receives the value as TArg along with any Exception, and it defaults to
		/// null so callers may leave it out.
		/// </summary>
		void SetParameter<TArg>( Parameter param, TArg value, Action<TArg, Exception> callback = null );
		object GetParameter( Parameter param );
		
		IEnumerable<EmitMode> SupportedEmitModes { get; }
		IEnumerable<Bandwidth> SupportedBandwidths { get; }

		void SetWavelength( double invCm, Action<double,Exception> callback = null );
		void SetWavelength( double invCm, int m12, Action<double, Exception> callback = null );
		double GetWavelength();

		IRLaserCtrl LaserCtrl { get; }
	}
}
