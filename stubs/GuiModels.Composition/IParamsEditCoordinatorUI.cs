// Stand-in for Agilent.B1500.GuiModels.Composition.IParamsEditCoordinatorUI: a pane that edits a list of parameters and asks its owner to add, delete or move one.
using System;

namespace Agilent.B1500.GuiModels.Composition
{
	public interface IParamsEditCoordinatorUI
	{
		event EventHandler AddRequested;

		event EventHandler DeleteRequested;

		event EventHandler UpRequested;

		event EventHandler DownRequested;
	}
}
