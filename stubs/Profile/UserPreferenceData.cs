// Stand-in for Agilent.B1500.Profile.UserPreferenceData, part of a library absent from this repository.
namespace Agilent.B1500.Profile
{
    public class UserPreferenceData
    {
        public class TestResultWindow
        {
        }
        public class TestResultColumns
        {
        }
    }
}
