// Stand-in for Agilent.B1500.DataModels.UnitPrefixConverter, part of a library absent from this repository.
namespace Agilent.B1500.DataModels
{
    public static class UnitPrefixConverter
    {
    }
}
