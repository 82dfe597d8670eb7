// Stand-in for Agilent.B1500.GuiModels.IDescriptorProxyManip: the redraw requests an owner makes on a descriptor proxy.
namespace Agilent.B1500.GuiModels
{
	public interface IDescriptorProxyManip
	{
		/// <summary>The candidate set changed: the fields reload their list.</summary>
		void AssertCandidatesChange();

		/// <summary>The selected item changed: the fields redraw their selection.</summary>
		void AssertValueChange();
	}
}
