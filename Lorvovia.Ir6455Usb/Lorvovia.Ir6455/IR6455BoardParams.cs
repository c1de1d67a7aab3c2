namespace Lorvovia.Ir6455
{
	/// <summary>
	/// Parameters the IR6455 board measures, read with Ir6455Usb.GetBoardParamF300.
	/// </summary>
	public static class IR6455
	{
		public enum _F300PARAM
		{
			/// <summary>
			/// As the first member its value is 0; adding a member before it changes that value.
			/// </summary>
			IR6455_PARAM_F300_PULSERATE_SPL,
		}
	}
}
