// Stand-in for Agilent.B1500.GuiModels.StringProxy, part of a library absent from this repository.
namespace Agilent.B1500.GuiModels
{
    public class StringProxy
    {
        public delegate void GetValueMethod(object sender, System.EventArgs e);
        public delegate void SetValueMethod(object sender, System.EventArgs e);
        public class EnumeratingMethod
        {
        }
        public class GetScriptMethod
        {
        }
        public class SetScriptMethod
        {
        }
    }
}
