// Stand-in for Agilent.B1500.GuiModels.IItemizing: a part that is handed the soft-key item list.
namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Implemented by parts that offer their items on the soft keys through an <see cref="IItemizer"/>.
	/// </summary>
	public interface IItemizing
	{
		/// <summary>Hands in the itemizer that the part offers its items through.</summary>
		void SetItemizer(IItemizer itemizer);
	}
}
