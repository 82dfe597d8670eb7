// Stand-in for Agilent.B1500.Profile.UserAccountData.UserAccountClass: the classes of user account.
namespace Agilent.B1500.Profile.UserAccountData
{
	/// <summary>The class of a user account, from fewest rights to most.</summary>
	public enum UserAccountClass
	{
		/// <summary>Runs tests; changes nothing.</summary>
		Operator,

		/// <summary>Changes setups, favorites and results.</summary>
		Standard,

		/// <summary>Also overrides the passwords of preset groups.</summary>
		Administrator,
	}
}
