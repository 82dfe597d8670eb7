// Stand-in for Agilent.B1500.Analysis.Methods.ServiceInterface.DataDisplayAllocationCoordinator: keeps the "multiple data displays" choice of the control, the analysis suite control and the indicator in step.
using System;
using Agilent.B1500.Analysis.Operation;
using Agilent.B1500.GuiModels.Applications;

namespace Agilent.B1500.Analysis.Methods.ServiceInterface
{
	/// <summary>
	/// Multiple true: each measurement goes to a new data display (the suite control gives each
	/// new result its own output key). The control, the suite control and the indicator show the
	/// same value.
	/// </summary>
	public class DataDisplayAllocationCoordinator : IDisposable
	{
		private readonly IAnalysisSuiteControl control;
		private readonly IDataDisplayAllocationUI gui;
		private IMultiDisplayIndicator indicator;

		public DataDisplayAllocationCoordinator(IAnalysisSuiteControl control, IDataDisplayAllocationUI gui)
		{
			if (control == null || gui == null)
			{
				throw new ArgumentNullException();
			}
			this.control = control;
			this.gui = gui;
			this.gui.Multiple = control.Multiple;
			this.gui.MultipleChanged += this.GuiChanged;
		}

		public bool Multiple
		{
			get { return this.control.Multiple; }
			set
			{
				this.control.Multiple = value;
				this.gui.Multiple = value;
				this.UpdateIndicator();
			}
		}

		public void SetIndicator(IMultiDisplayIndicator indicator)
		{
			this.indicator = indicator;
			this.UpdateIndicator();
		}

		public void Dispose()
		{
			this.gui.MultipleChanged -= this.GuiChanged;
		}

		private void GuiChanged(object sender, EventArgs e)
		{
			this.control.Multiple = this.gui.Multiple;
			this.UpdateIndicator();
		}

		private void UpdateIndicator()
		{
			if (this.indicator != null)
			{
				this.indicator.Applied = this.control.Multiple;
			}
		}
	}
}
