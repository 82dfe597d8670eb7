// Stand-in for Agilent.B1500.GuiModels.NumericKeyPad, part of a library absent from this repository.
namespace Agilent.B1500.GuiModels
{
    public class NumericKeyPad
    {
        public delegate void FunctionsQuery(object sender, System.EventArgs e);
        public delegate void VariablesQuery(object sender, System.EventArgs e);
    }
}
