/*
 * Asks OPUS over DDE whether a package is available, sending the name upper-cased, and stores the
 * answer in HasPackage. Any exception gets the package name and reply attached before it is
 * rethrown.
 */
using System;

namespace Garvodor.OpusToolkitNet.Info
{
	/// <summary>
	/// check if a specific package is available or not
	/// </summary>
	public class Package
	{
		#region private fields

		private bool _mBooHasPackage;

		#endregion
		#region properties


		public bool HasPackage
		{
			get { return _mBooHasPackage; }
		}

		#endregion

		public void CheckPackage(string packageName)
		{
			_mBooHasPackage = false;
			string result = String.Empty;
			try
			{
				OPUSDde opusDde = new OPUSDde();
				result = opusDde.SendDde("PACKET_AVAILABLE " + packageName.ToUpper());
				if (result.ToUpper().Contains("YES"))
					_mBooHasPackage = true;
				// This test runs after the YES test, so a reply containing both words ends as
				// false. A reply containing neither also stays false.
				if (result.ToUpper().Contains("NO"))
					_mBooHasPackage = false;
			}
			catch (Exception e)
			{
				e.Data.Add("packageName", packageName);
				e.Data.Add("Info.Package.CheckPackage", result);
				throw;
			}
		}
	}
}
