// Stand-in for Agilent.B1500.Analysis.Operation.IDataDisplayAllocationUI: the control that chooses one or several measurement displays.
using System;

namespace Agilent.B1500.Analysis.Operation
{
	public interface IDataDisplayAllocationUI
	{
		/// <summary>True: each measurement gets its own data display.</summary>
		bool Multiple { get; set; }

		/// <summary>Raised when the user changes Multiple.</summary>
		event EventHandler MultipleChanged;
	}
}
