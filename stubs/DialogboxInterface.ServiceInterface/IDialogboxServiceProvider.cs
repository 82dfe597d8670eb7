// Stand-in for Agilent.B1500.DialogboxInterface.ServiceInterface.IDialogboxServiceProvider, part of a library absent from this repository.
namespace Agilent.B1500.DialogboxInterface.ServiceInterface
{
    public interface IDialogboxServiceProvider
    {
    }
}
