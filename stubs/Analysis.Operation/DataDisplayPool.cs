// Stand-in for Agilent.B1500.Analysis.Operation.DataDisplayPool, part of a library absent from this repository.
namespace Agilent.B1500.Analysis.Operation
{
    public class DataDisplayPool
    {
        public delegate void QueryUsing(object sender, System.EventArgs e);
    }
}
