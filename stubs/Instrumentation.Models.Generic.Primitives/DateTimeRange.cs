// Stand-in for Agilent.B1500.Instrumentation.Models.Generic.Primitives.DateTimeRange, part of a library absent from this repository.
namespace Agilent.B1500.Instrumentation.Models.Generic.Primitives
{
    public class DateTimeRange
    {
    }
}
