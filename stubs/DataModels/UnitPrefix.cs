// Stand-in for Agilent.B1500.DataModels.UnitPrefix, part of a library absent from this repository.
namespace Agilent.B1500.DataModels
{
    public enum UnitPrefix
    {
    }
}
