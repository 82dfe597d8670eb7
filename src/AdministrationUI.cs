/*
 * Turns clicks on the five designer buttons into five public events, each raised with the control
 * itself as sender. Each event is backed by a protected delegate field that the constructor seeds
 * with the no-op Fallback handler, so the click handlers invoke it without a null check, and
 * removing subscribers leaves that handler in place.
 */
using System;
using System.Windows.Forms;

namespace Agilent.B1500.Test.Operation
{
	public partial class AdministrationUI : UserControl, IAdministrationUI
	{
		public AdministrationUI()
		{
			InitializeComponent();

			this.onGraphList = new EventHandler(Fallback);
			this.onCalibration = new EventHandler(Fallback);
			this.onConfiguration = new EventHandler(Fallback);
			this.onMatrixOperation = new EventHandler(Fallback);
			this.onStandby = new EventHandler(Fallback);
		}

		/// <summary>
		/// Hiding the matrix button lets the flow layout panel move the standby button up into its
		/// slot, because invisible controls take no space in the flow.
		/// </summary>
		public bool MatrixButtonVisible
		{
			set { this.matrixButton.Visible = value; }
			get { return this.matrixButton.Visible; }
		}

		public event EventHandler GraphList
		{
			add { onGraphList += value; }
			remove { onGraphList -= value; }
		}
		protected EventHandler onGraphList;

		public event EventHandler Calibration
		{
			add { onCalibration += value; }
			remove { onCalibration -= value; }
		}
		protected EventHandler onCalibration;

		public event EventHandler Configuration
		{
			add { onConfiguration += value; }
			remove { onConfiguration -= value; }
		}
		protected EventHandler onConfiguration;

		public event EventHandler MatrixOperation
		{
			add { onMatrixOperation += value; }
			remove { onMatrixOperation -= value; }
		}
		protected EventHandler onMatrixOperation;

		public event EventHandler Standby
		{
			add { onStandby += value; }
			remove { onStandby -= value; }
		}
		protected EventHandler onStandby;

		private void graphButton_Click(object sender, EventArgs e)
		{
			onGraphList(this, e);
		}

		private void correctionButton_Click(object sender, EventArgs e)
		{
			// The wait cursor stays up while all calibration handlers run, and finally puts back
			// the previous cursor even if a handler throws.
			Cursor origin = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try { onCalibration(this, e); }
			finally { Cursor.Current = origin; }
		}

		private void configButton_Click(object sender, EventArgs e)
		{
			onConfiguration(this, e);
		}

		private void matrixButton_Click(object sender, EventArgs e)
		{
			onMatrixOperation(this, e);
		}

		private void standbyButton_Click(object sender, EventArgs e)
		{
			onStandby(this, e);
		}

		private static void Fallback(object sender, EventArgs args)
		{
		}
	}
}
