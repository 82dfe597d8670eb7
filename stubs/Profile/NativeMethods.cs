// Stand-in for Agilent.B1500.Profile.NativeMethods, part of a library absent from this repository.
namespace Agilent.B1500.Profile
{
    public static class NativeMethods
    {
    }
}
