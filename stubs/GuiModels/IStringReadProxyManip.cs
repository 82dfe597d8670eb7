// Stand-in for Agilent.B1500.GuiModels.IStringReadProxyManip: a read-only string proxy's redraw request, which its owner calls after changing the value behind it.
namespace Agilent.B1500.GuiModels
{
	public interface IStringReadProxyManip
	{
		/// <summary>Tells the fields showing the proxy that the owner's value changed; they redraw.</summary>
		void AssertValueChange();
	}
}
