using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Test.Bench.ServiceInterface;

namespace Agilent.B1500.Test.Operation.PrimitiveTest
{
	/// <summary>
	/// The switching matrix window: one row per input port with the output pin it is connected
	/// to. Choosing a pin connects it at once; Open All opens every connection. When the window is
	/// not operable (a run is going on) it only shows the connections. Closing the window hides it.
	/// While the window is active, Open All is offered on the soft keys too.
	/// </summary>
	public class MatrixOperationCoordinator : IDisposable, IItemizing, IMessaging
	{
		private const int PinCount = 48;
		private const string OpenText = "Open";
		private readonly IMatrixManipulationService service;
		private readonly Form form = new Form();
		private readonly DataGridView grid = new DataGridView();
		private readonly Button openAllButton = new Button();
		private readonly Label statusLabel = new Label();
		private IItemizer itemizer;
		private IMessenger messenger;
		private bool operable = true;
		private bool filling;

		public MatrixOperationCoordinator(IMatrixManipulationService service)
		{
			this.service = service;
			form.Text = "Switching Matrix";
			form.ClientSize = new Size(360, 420);
			form.ShowInTaskbar = false;
			form.StartPosition = FormStartPosition.Manual;
			form.FormClosing += (s, e) =>
			{
				if (e.CloseReason == CloseReason.UserClosing)
				{
					e.Cancel = true;
					form.Hide();
				}
			};
			form.VisibleChanged += (s, e) =>
			{
				if (form.Visible)
				{
					Fill();
				}
			};
			form.Activated += (s, e) =>
			{
				if (itemizer != null)
				{
					itemizer.Items = new object[] { openAllButton.Text };
				}
			};
			grid.Dock = DockStyle.Fill;
			grid.AllowUserToAddRows = false;
			grid.AllowUserToDeleteRows = false;
			grid.RowHeadersVisible = false;
			grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Input", ReadOnly = true, Width = 80 });
			DataGridViewComboBoxColumn pins = new DataGridViewComboBoxColumn { HeaderText = "Output Pin", Width = 120 };
			pins.Items.Add(OpenText);
			for (int pin = 1; pin <= PinCount; pin++)
			{
				pins.Items.Add(pin.ToString(CultureInfo.InvariantCulture));
			}
			grid.Columns.Add(pins);
			grid.CurrentCellDirtyStateChanged += (s, e) => grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
			grid.CellValueChanged += Grid_CellValueChanged;
			grid.DataError += (s, e) => e.ThrowException = false;
			openAllButton.Text = "Open All";
			openAllButton.Click += (s, e) => OpenAll();
			statusLabel.AutoSize = true;
			FlowLayoutPanel bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
			bottom.Controls.Add(openAllButton);
			bottom.Controls.Add(statusLabel);
			form.Controls.Add(grid);
			form.Controls.Add(bottom);
		}

		/// <summary>
		/// Gets the window.
		/// </summary>
		public Form Form
		{
			get { return form; }
		}

		/// <summary>
		/// Gets whether the connections can be changed.
		/// </summary>
		public bool Operable
		{
			get { return operable; }
		}

		/// <summary>
		/// Lets the user change the connections (true) or only see them (false).
		/// </summary>
		public void SetOperability(bool operable)
		{
			this.operable = operable;
			Fill();
		}

		/// <summary>
		/// Connects an input (its index in the service's Connections; the service counts inputs
		/// from 1) to a pin (0 opens it) and shows the result. A refused connection is reported.
		/// </summary>
		public void Connect(int input, int pin)
		{
			if (!operable || service == null || !service.Available)
			{
				return;
			}
			try
			{
				service.Connect(input + 1, pin);
			}
			catch (ArgumentOutOfRangeException e)
			{
				if (messenger != null)
				{
					messenger.Notify(e);
				}
			}
			ShowConnections();
		}

		/// <summary>
		/// Opens every connection.
		/// </summary>
		public void OpenAll()
		{
			if (!operable || service == null || !service.Available)
			{
				return;
			}
			service.OpenAll();
			ShowConnections();
		}

		public void SetItemizer(IItemizer itemizer)
		{
			if (this.itemizer != null)
			{
				this.itemizer.ItemSelected -= Itemizer_ItemSelected;
			}
			this.itemizer = itemizer;
			if (itemizer != null)
			{
				itemizer.ItemSelected += Itemizer_ItemSelected;
			}
		}

		public void SetMessenger(IMessenger messenger)
		{
			this.messenger = messenger;
		}

		public void Dispose()
		{
			form.Dispose();
		}

		private void Itemizer_ItemSelected(object sender, EventArgs e)
		{
			if (Form.ActiveForm == form && itemizer.SelectedItems != null && Array.IndexOf(itemizer.SelectedItems, openAllButton.Text) >= 0)
			{
				OpenAll();
			}
		}

		private void Fill()
		{
			bool available = service != null && service.Available;
			filling = true;
			grid.Rows.Clear();
			if (available)
			{
				int[] connections = service.Connections;
				for (int input = 0; input < connections.Length; input++)
				{
					int row = grid.Rows.Add();
					grid[0, row].Value = "Input " + (input + 1).ToString(CultureInfo.InvariantCulture);
					grid[1, row].Value = connections[input] <= 0 ? OpenText : connections[input].ToString(CultureInfo.InvariantCulture);
				}
			}
			filling = false;
			grid.ReadOnly = !operable;
			grid.Columns[0].ReadOnly = true;
			openAllButton.Enabled = available && operable;
			statusLabel.Text = !available ? "No switching matrix is connected."
				: operable ? string.Empty : "Read only while a test runs.";
		}

		private void ShowConnections()
		{
			int[] connections = service.Connections;
			if (connections.Length != grid.Rows.Count)
			{
				Fill();
				return;
			}
			filling = true;
			for (int input = 0; input < connections.Length; input++)
			{
				string text = connections[input] <= 0 ? OpenText : connections[input].ToString(CultureInfo.InvariantCulture);
				if (!text.Equals(grid[1, input].Value))
				{
					grid[1, input].Value = text;
				}
			}
			filling = false;
		}

		private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (filling || e.RowIndex < 0 || e.ColumnIndex != 1)
			{
				return;
			}
			string text = grid[1, e.RowIndex].Value as string;
			int pin;
			if (text == null || text == OpenText || !int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out pin))
			{
				pin = 0;
			}
			Connect(e.RowIndex, pin);
		}
	}
}
