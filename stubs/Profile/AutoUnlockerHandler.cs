// Stand-in for Agilent.B1500.Profile.AutoUnlockerHandler, part of a library absent from this repository.
namespace Agilent.B1500.Profile
{
    public class AutoUnlockerHandler
    {
    }
}
