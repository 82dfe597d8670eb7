// Stand-in for Agilent.B1500.InterOpModels.MultiAutoRefHolder, part of a library absent from this repository.
namespace Agilent.B1500.InterOpModels
{
    public class MultiAutoRefHolder
    {
    }
}
