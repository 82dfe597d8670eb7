/*
 * Builds and owns the two coordinators behind the run options. One links the free-run control to
 * the options GUI and the toolbar. The other links the analysis suite control to the GUI's
 * display-allocation part. Both are created in the constructor, exposed read-only, and disposed
 * together.
 */
using System;

using Agilent.B1500.Analysis.Operation;
using Agilent.B1500.Analysis.Methods.ServiceInterface;
using Agilent.B1500.GuiModels;
using Agilent.B1500.InterOpModels;
using Agilent.B1500.Test.Bench.ServiceInterface;

namespace Agilent.B1500.Test.Operation {
	public class RunOptionCoordinator : IDisposable {
		public RunOptionCoordinator(
			IFreeRunControl freeRunControl,
			IAnalysisSuiteControl analysisControl,
			RunOptionUI gui,
			ITestExecutionToolbarUI guiToolbar) {
			// Throws before anything is created if any argument is null; the exception carries no
			// parameter name.
			if( (freeRunControl == null) || (analysisControl == null) || (gui == null) || (guiToolbar == null) ) {
				throw new ArgumentNullException();
			}

			// The using block disposes the holder when construction ends, even if either
			// coordinator constructor throws.
			using( AutoRefBox holder = new AutoRefBox( freeRunControl, analysisControl ) ) {
				this.freeRunCoord = new FreeRunCoordinator( freeRunControl, gui, guiToolbar );
				this.displayCoord = new DataDisplayAllocationCoordinator( analysisControl, gui.DisplayAllocationUI );
			}
		}
		#region Member variables
		//
		// Member variables
		//
		private FreeRunCoordinator freeRunCoord;
		private DataDisplayAllocationCoordinator displayCoord;
		#endregion
		
		#region Properties
		//
		// Properties
		//
		public FreeRunCoordinator FreeRun {
			get { return freeRunCoord; }
		}

		public DataDisplayAllocationCoordinator Display {
			get { return displayCoord; }
		}
		#endregion

		public void SetMessenger( IMessenger messenger ) {
			// A null messenger is ignored, so any messenger set earlier stays in place.
			if( messenger != null ) {
				freeRunCoord.SetMessenger( messenger );
			}
		}

		/// <summary>
		/// Disposes the free-run coordinator first, then the display coordinator.
		/// </summary>
		public void Dispose() {
			freeRunCoord.Dispose();
			displayCoord.Dispose();
		}
	}
}
