// Stand-in for Agilent.B1500.Profile.UserAccountControl: the signed-in user's class and rights (a plain sign-in stand-in).
using System;
using Agilent.B1500.Profile.UserAccountData;

namespace Agilent.B1500.Profile
{
	/// <summary>
	/// The current user: a standard user with write access unless a caller sets otherwise. Setting
	/// LoginAccountClass also sets WriteAccess (an operator reads only); WriteAccess may then be set on its own.
	/// </summary>
	public static class UserAccountControl
	{
		private static readonly object gate = new object();
		private static UserAccountClass loginAccountClass = UserAccountClass.Standard;
		private static bool writeAccess = true;

		/// <summary>Raised after the class or the rights changed.</summary>
		public static event EventHandler AccountChanged;

		/// <summary>The class of the signed-in user.</summary>
		public static UserAccountClass LoginAccountClass
		{
			get
			{
				lock (gate)
				{
					return loginAccountClass;
				}
			}
			set
			{
				lock (gate)
				{
					loginAccountClass = value;
					writeAccess = value != UserAccountClass.Operator;
				}
				OnChanged();
			}
		}

		/// <summary>True when the user may change setups, favorites and results.</summary>
		public static bool WriteAccess
		{
			get
			{
				lock (gate)
				{
					return writeAccess;
				}
			}
			set
			{
				lock (gate)
				{
					writeAccess = value;
				}
				OnChanged();
			}
		}

		/// <summary>True for an administrator, who may override a preset group's password.</summary>
		public static bool IsAdministratorClass
		{
			get { return LoginAccountClass == UserAccountClass.Administrator; }
		}

		private static void OnChanged()
		{
			EventHandler handler = AccountChanged;
			if (handler != null)
			{
				handler(null, EventArgs.Empty);
			}
		}
	}
}
