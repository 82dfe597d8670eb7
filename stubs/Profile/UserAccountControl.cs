// Stand-in for Agilent.B1500.Profile.UserAccountControl, part of a library absent from this repository.
namespace Agilent.B1500.Profile
{
    public static class UserAccountControl
    {
    }
}
