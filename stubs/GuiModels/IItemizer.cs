// Stand-in for Agilent.B1500.GuiModels.IItemizer: the list of items offered on the soft keys.
using System;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// The items a part offers on the soft keys. The part sets <see cref="Items"/> and the page
	/// to show; when the user picks items, <see cref="SelectedItems"/> holds them and
	/// <see cref="ItemSelected"/> is raised.
	/// </summary>
	public interface IItemizer
	{
		/// <summary>The items offered; null when none are.</summary>
		object[] Items { get; set; }

		/// <summary>The items the user picked last; null when none was picked.</summary>
		object[] SelectedItems { get; }

		/// <summary>The page of items shown, starting at 1.</summary>
		int CurrentPage { get; set; }

		/// <summary>Raised when the user picks items.</summary>
		event EventHandler ItemSelected;
	}
}
