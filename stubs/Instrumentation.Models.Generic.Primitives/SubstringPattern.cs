// Stand-in for Agilent.B1500.Instrumentation.Models.Generic.Primitives.SubstringPattern, part of a library absent from this repository.
namespace Agilent.B1500.Instrumentation.Models.Generic.Primitives
{
    public class SubstringPattern
    {
    }
}
