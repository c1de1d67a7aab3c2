using System.Xml.Serialization;

namespace Lorvovia.AXD
{
	/// <summary>
	/// Lorvovia Ramp definition used to define test parameters in .axd data files
	/// </summary>
	public class Ramp
	{
		/// <summary>
		/// Start position for ramp
		/// </summary>
		public string Start;

		/// <summary>
		/// End position for ramp
		/// </summary>
		public string End;

		/// <summary>
		/// Delay parameter
		/// </summary>
		public string Delay;

		/// <summary>
		/// Hold time before and after
		/// </summary>
		public string Hold;

		/// <summary>
		/// Ramp up rate
		/// </summary>
		public string RampUpRate;

		/// <summary>
		/// Ramp down rate
		/// </summary>
		public string RampDownRate;

		/// <summary>
		/// Data collection rate
		/// </summary>
		public string DataRate;

		/// <summary>
		/// Total ramp time
		/// </summary>
		public string RampTime;

		/// <summary>
		/// Identifier
		/// </summary>
		public string ID;

		/// <summary>
		/// True if trigger enabled
		/// </summary>
		public bool TriggerEnabled;

		/// <summary>
		/// Trigger input
		/// </summary>
		public string TriggerInput;

		/// <summary>
		/// Trigger average time
		/// </summary>
		public string TriggerAverageTime;

		/// <summary>
		/// Trigger minimum
		/// </summary>
		public string TriggerMinimum;

		/// <summary>
		/// Trigger peak delta
		/// </summary>
		public string TriggerPeakDelta;

		/// <summary>
		/// Duplicates ramp parameters
		/// </summary>
		/// <returns></returns>
		public Ramp Clone()
		{
			// This is a field-by-field copy. Every member is a string or a bool, so the clone
			// shares nothing mutable with the source. A field added to Ramp is left at its default
			// in clones unless it is also listed here.
			return new Ramp
			{
				Start = Start,
				End = End,
				Delay = Delay,
				Hold = Hold,
				RampUpRate = RampUpRate,
				RampDownRate = RampDownRate,
				DataRate = DataRate,
				RampTime = RampTime,
				ID = ID,
				TriggerEnabled = TriggerEnabled,
				TriggerInput = TriggerInput,
				TriggerAverageTime = TriggerAverageTime,
				TriggerMinimum = TriggerMinimum,
				TriggerPeakDelta = TriggerPeakDelta,
			};
		}
	}

}
