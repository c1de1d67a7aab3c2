/*
 * Queries the OPUS DDE interface for the current user's type and rights and caches them in a
 * structure that is exposed read-only. GetUserRights must be called before CurrentUserRights means
 * anything. It rebuilds the structure, fills the role through IsAdmin, then sends GET_USERRIGHTS
 * and sets each flag by a case-insensitive substring match on the reply. IsAdmin falls back to
 * Operator on any failure, while a failed rights query is rethrown with the raw reply attached.
 */
using System;

namespace Garvodor.OpusToolkitNet.Info
{
	/// <summary>
	/// Get the rights of the current user
	/// </summary>
	public class UserRights
	{
		#region Nested type: UserRightsEnum

		// ReSharper disable InconsistentNaming
		public enum UserRightsEnum
		{
			Administrator,
			LabManager,
			Operator
		}
		// ReSharper restore InconsistentNaming

		#endregion

		#region Nested type: UserRightsStructure

		public struct UserRightsStructure
		{
			/// <summary>
			/// Holds the user's role despite its name; it is Operator unless GET_USERTYPE reports
			/// an administrator or lab manager.
			/// </summary>
			public UserRightsEnum Administrator;
			/// <summary>
			/// GET_USERRIGHTS
			/// </summary>
			public bool CustomizeWorkspace;
			/// <summary>
			/// "ADD NEW USERS"
			/// </summary>
			public bool AddNewUsers;
			/// <summary>
			/// "EDIT VBSCRIPTS"
			/// </summary>
			public bool EditVbScripts;
			/// <summary>
			/// "USE UNVALIDATED FUNCTIONS"
			/// </summary>
			public bool UseUnvalidatedFunctions;
			/// <summary>
			/// "CHANGE PARAMETER"
			/// </summary>
			public bool ChangeParameter;
			/// <summary>
			/// "WORK WITHOUT GLP"
			/// </summary>
			public bool WorkInGlpMode;
		}

		#endregion

		#region private fields

		/// <summary>
		/// Until GetUserRights runs, this is the default struct: all flags false and the role
		/// Administrator, the enum's first value.
		/// </summary>
		private UserRightsStructure _mCurrentUserRights;

		#endregion

		#region properties

		public UserRightsStructure CurrentUserRights
		{
			get { return _mCurrentUserRights; }
		}

		#endregion

		/// <summary>
		/// Compares the second extracted field of the reply, ignoring case; a failed check, an
		/// unknown type or any exception gives Operator.
		/// </summary>
		private UserRightsEnum IsAdmin()
		{
			try
			{
				OPUSDde opusDde = new OPUSDde();
				string result = opusDde.SendDde("GET_USERTYPE");
				if (!Functions.CheckResult(ref result))
					return UserRightsEnum.Operator;

				string userType = Functions.ExtractResult(result, 2);
				if (userType.ToUpperInvariant() == "ADMINISTRATOR")
					return UserRightsEnum.Administrator;
				else if (userType.ToUpperInvariant() == "LABMANAGER")
					return UserRightsEnum.LabManager;
				return UserRightsEnum.Operator;
			}
			catch (Exception)
			{
				return UserRightsEnum.Operator;
			}
		}
		public void GetUserRights()
		{
			// A fresh struct, so flags from an earlier call never carry over.
			_mCurrentUserRights = new UserRightsStructure();
			string result = String.Empty;
			try
			{
				_mCurrentUserRights.Administrator = IsAdmin();
				OPUSDde opusDde = new OPUSDde();
				result = opusDde.SendDde("GET_USERRIGHTS");
				if (!Functions.CheckResult(ref result))
					throw new OpusException("GET_USERRIGHTS", result);
				// Defaults before matching; WorkInGlpMode is inverted, staying true unless the
				// reply contains "work without glp".
				_mCurrentUserRights.UseUnvalidatedFunctions = false;
				_mCurrentUserRights.WorkInGlpMode = true;

				// Lowercased so the lowercase phrases below match whatever case the reply uses,
				// e.g. "ADD NEW USERS" sets AddNewUsers.
				result = result.ToLowerInvariant();
				if (result.Contains("add new users"))
					_mCurrentUserRights.AddNewUsers = true;
				if (result.Contains("change parameter"))
					_mCurrentUserRights.ChangeParameter = true;
				if (result.Contains("customize workspace"))
					_mCurrentUserRights.CustomizeWorkspace = true;
				if (result.Contains("edit vbscripts"))
					_mCurrentUserRights.EditVbScripts = true;
				if (result.Contains("use unvalidated functions"))
					_mCurrentUserRights.UseUnvalidatedFunctions = true;
				if (result.Contains("work without glp"))
					_mCurrentUserRights.WorkInGlpMode = false;
			}
			catch (Exception e)
			{
				// Attaches the last reply, empty if no request returned, then rethrows with the
				// original stack trace.
				e.Data.Add("result", result);
				throw;
			}
		}
	}
}
