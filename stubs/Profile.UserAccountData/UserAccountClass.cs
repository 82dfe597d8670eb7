// Stand-in for Agilent.B1500.Profile.UserAccountData.UserAccountClass, part of a library absent from this repository.
namespace Agilent.B1500.Profile.UserAccountData
{
    public class UserAccountClass
    {
    }
}
