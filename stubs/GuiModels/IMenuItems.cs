// Stand-in for Agilent.B1500.GuiModels.IMenuItems: the main window's menu items that the test operation module drives and listens to.
using System;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Implemented by the main window. The module sets the enable and check states of the run, favorites
	/// and test page items, and subscribes to the items' Selected events (raised when the user picks them).
	/// </summary>
	public interface IMenuItems
	{
		/// <summary>Run > Single.</summary>
		bool SingleEnabled { get; set; }

		/// <summary>Run > Append.</summary>
		bool AppendEnabled { get; set; }

		/// <summary>Run > Repeat.</summary>
		bool RepeatEnabled { get; set; }

		/// <summary>Run > Stop.</summary>
		bool AbortEnabled { get; set; }

		/// <summary>Run > Run Option.</summary>
		bool RunOptionEnabled { get; set; }

		/// <summary>Favorites > Save.</summary>
		bool FavoriteSaveEnabled { get; set; }

		/// <summary>Favorites > Recall.</summary>
		bool FavoriteRecallEnabled { get; set; }

		/// <summary>View > Application Test (checked while that page is shown).</summary>
		bool AppTestChecked { get; set; }

		/// <summary>View > Classic Test.</summary>
		bool ClassicTestChecked { get; set; }

		/// <summary>View > Quick Test.</summary>
		bool QuickTestChecked { get; set; }

		/// <summary>View > Tracer Test.</summary>
		bool TracerTestChecked { get; set; }

		event EventHandler SingleSelected;

		event EventHandler AppendSelected;

		event EventHandler RepeatSelected;

		event EventHandler StopSelected;

		event EventHandler RunOptionSelected;

		event EventHandler SaveSelected;

		event EventHandler RecallSelected;

		event EventHandler AppTestSelected;

		event EventHandler ClassicTestSelected;

		event EventHandler QuickSelected;

		event EventHandler TracerTestSelected;

		/// <summary>Data > Properties (the result list's settings).</summary>
		event EventHandler DataPropertiesSelected;

		/// <summary>Tools > Text export settings.</summary>
		event EventHandler TextExportSettingSelected;

		/// <summary>Tools > Excel export settings.</summary>
		event EventHandler ExcelExportSettingSelected;
	}
}
