// Stand-in for Agilent.B1500.Analysis.Operation.DataDisplayPool: owns the data display windows (measurement displays, result displays, the preview display).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Agilent.B1500.GuiModels;
using Agilent.B1500.InterOpModels;
using Agilent.B1500.Test.Bench.ServiceInterface;

namespace Agilent.B1500.Analysis.Operation
{
	/// <summary>
	/// Keeps the base (measurement) displays, the other displays (results shown from the list)
	/// and one preview display, and relays their events.
	/// </summary>
	public class DataDisplayPool : SingleAutoRefHolder
	{
		/// <summary>Asks whether a base display is in use by its router.</summary>
		public delegate bool QueryUsing(DataDisplay target);

		/// <summary>Most displays of results (not measurement displays) open at once.</summary>
		public static readonly int MaxCount = 16;

		/// <summary>Default number of measurement displays.</summary>
		public static int MaxBaseCount = 4;

		private readonly List<DataDisplay> baseDisplays = new List<DataDisplay>();
		private readonly List<DataDisplay> displays = new List<DataDisplay>();
		private readonly Control parent;
		private readonly bool desktop;
		private DataDisplay preview;
		private DataDisplay appendDisplay;
		private QueryUsing isBaseDisplayUsing;
		private IItemizer itemizer;
		private IMessenger messenger;
		private bool baseVisibility = true;
		private int baseLimit = MaxBaseCount;

		public DataDisplayPool(IAnalysisPreferenceSuite preferences, Control parent, bool desktop)
		{
			if (parent == null)
			{
				throw new ArgumentNullException();
			}
			this.Preferences = preferences;
			this.parent = parent;
			this.desktop = desktop;
		}

		public event AnalysisSuiteEventHandler UpdateRequested;

		public event AnalysisSuiteEventHandler DisplayLosing;

		public event AnalysisSuiteEventHandler RemoveRequested;

		public IAnalysisPreferenceSuite Preferences { get; private set; }

		/// <summary>Open measurement displays.</summary>
		public DataDisplay[] BaseDisplays
		{
			get { return this.baseDisplays.FindAll(d => !d.Closed && !d.IsDisposed).ToArray(); }
		}

		/// <summary>Open result displays.</summary>
		public DataDisplay[] Displays
		{
			get { return this.displays.FindAll(d => !d.IsDisposed).ToArray(); }
		}

		/// <summary>True while the measurement displays are shown.</summary>
		public bool BaseDisplaysVisibility
		{
			get { return this.baseVisibility; }
		}

		/// <summary>Measurement displays that may be open at once.</summary>
		public int BaseLimit
		{
			get { return this.baseLimit; }
			set { this.baseLimit = Math.Max(1, value); }
		}

		public IItemizer Itemizer
		{
			get { return this.itemizer; }
		}

		public IMessenger Messenger
		{
			get { return this.messenger; }
		}

		public void SetItemizer(IItemizer itemizer)
		{
			this.itemizer = itemizer;
		}

		public void SetMessenger(IMessenger messenger)
		{
			this.messenger = messenger;
		}

		public void SetIsBaseDisplayUsingQuery(QueryUsing query)
		{
			this.isBaseDisplayUsing = query;
		}

		/// <summary>
		/// A measurement display: a closed one that nobody uses, else a new one.
		/// </summary>
		/// <exception cref="TooManyBaseDataDisplayException">All measurement displays are open.</exception>
		public DataDisplay GetBaseDisplay()
		{
			foreach (DataDisplay display in this.baseDisplays)
			{
				if (display.Closed && !display.IsDisposed && !this.IsUsing(display))
				{
					display.DisplayMode = DataDisplayMode.Single;
					return display;
				}
			}
			if (this.BaseDisplays.Length >= this.baseLimit)
			{
				throw new TooManyBaseDataDisplayException(this.baseLimit);
			}
			DataDisplay created = this.Create(true);
			this.baseDisplays.Add(created);
			this.Place(created, this.baseDisplays.Count - 1);
			return created;
		}

		/// <summary>A new display for results.</summary>
		public DataDisplay GetDisplay()
		{
			if (this.Displays.Length >= MaxCount)
			{
				throw new InvalidOperationException(string.Format("No more than {0} data displays can be open.", MaxCount));
			}
			DataDisplay created = this.Create(false);
			this.displays.Add(created);
			this.Place(created, this.displays.Count + this.baseDisplays.Count);
			return created;
		}

		/// <summary>The display chosen with "Append Results Here", or null.</summary>
		public DataDisplay GetAppendDisplay()
		{
			if (this.appendDisplay != null && (this.appendDisplay.IsDisposed || this.appendDisplay.Closed))
			{
				this.SetAppendDisplay(null);
			}
			return this.appendDisplay;
		}

		/// <summary>Makes display the append target (null: none).</summary>
		public void SetAppendDisplay(DataDisplay display)
		{
			if (this.appendDisplay != null && !this.appendDisplay.IsDisposed)
			{
				((DataDisplayForm)this.appendDisplay.Form).SetAppendChecked(false);
			}
			this.appendDisplay = display;
			if (display != null)
			{
				display.DisplayMode = DataDisplayMode.Append;
				((DataDisplayForm)display.Form).SetAppendChecked(true);
			}
		}

		/// <summary>
		/// Drops measurement displays whose windows are gone.
		/// </summary>
		public void CleanupBaseDisplays()
		{
			this.baseDisplays.RemoveAll(d => d.IsDisposed);
		}

		/// <summary>A hidden display for a preview; it replaces any earlier preview display.</summary>
		public DataDisplay CreatePreviewDisplay()
		{
			this.RemovePreviewDisplay();
			this.preview = this.Create(false);
			return this.preview;
		}

		/// <summary>Disposes the preview display.</summary>
		public void RemovePreviewDisplay()
		{
			if (this.preview != null)
			{
				DataDisplay old = this.preview;
				this.preview = null;
				old.Dispose();
			}
		}

		/// <summary>The preview display becomes a result display and is shown.</summary>
		public void AddPreviewDisplay()
		{
			if (this.preview == null)
			{
				return;
			}
			DataDisplay display = this.preview;
			this.preview = null;
			this.displays.Add(display);
			this.Place(display, this.displays.Count + this.baseDisplays.Count);
			display.Replay();
		}

		public void ToggleBaseDisplaysVisibility()
		{
			this.baseVisibility = !this.baseVisibility;
			foreach (DataDisplay display in this.BaseDisplays)
			{
				if (this.baseVisibility)
				{
					display.Replay();
				}
				else
				{
					display.Form.Hide();
				}
			}
		}

		/// <summary>Lists the open displays to show or close them.</summary>
		public void ConfigureWindow()
		{
			using (DataDisplayWindowsForm form = new DataDisplayWindowsForm(this))
			{
				form.ShowDialog(this.parent.FindForm());
			}
		}

		/// <summary>Edits the number of measurement displays.</summary>
		public void ConfigureDisplay()
		{
			using (Form form = new Form())
			{
				form.Text = "Data Display Properties";
				form.FormBorderStyle = FormBorderStyle.FixedDialog;
				form.MinimizeBox = false;
				form.MaximizeBox = false;
				form.ClientSize = new Size(300, 90);
				Label label = new Label();
				label.Text = "Measurement displays:";
				label.Bounds = new Rectangle(10, 14, 150, 20);
				NumericUpDown count = new NumericUpDown();
				count.Minimum = 1;
				count.Maximum = 16;
				count.Value = this.baseLimit;
				count.Bounds = new Rectangle(170, 12, 60, 22);
				Button ok = new Button();
				ok.Text = "OK";
				ok.DialogResult = DialogResult.OK;
				ok.Bounds = new Rectangle(130, 52, 75, 26);
				Button cancel = new Button();
				cancel.Text = "Cancel";
				cancel.DialogResult = DialogResult.Cancel;
				cancel.Bounds = new Rectangle(215, 52, 75, 26);
				form.Controls.AddRange(new Control[] { label, count, ok, cancel });
				form.AcceptButton = ok;
				form.CancelButton = cancel;
				if (form.ShowDialog(this.parent.FindForm()) == DialogResult.OK)
				{
					this.BaseLimit = (int)count.Value;
				}
			}
		}

		/// <summary>With isDataDisplayDefault, puts every display back to its default place.</summary>
		public void RefreshLayout(bool isDataDisplayDefault)
		{
			if (!isDataDisplayDefault)
			{
				return;
			}
			int index = 0;
			foreach (DataDisplay display in this.BaseDisplays)
			{
				this.Place(display, index++);
			}
			foreach (DataDisplay display in this.Displays)
			{
				this.Place(display, index++);
			}
		}

		internal void OnDisplayClosed(DataDisplay display)
		{
			if (display == this.appendDisplay)
			{
				this.SetAppendDisplay(null);
			}
		}

		internal void Forget(DataDisplay display)
		{
			this.displays.Remove(display);
			this.baseDisplays.Remove(display);
			if (display == this.appendDisplay)
			{
				this.appendDisplay = null;
			}
			if (display == this.preview)
			{
				this.preview = null;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.RemovePreviewDisplay();
				foreach (DataDisplay display in new List<DataDisplay>(this.baseDisplays))
				{
					display.Dispose();
				}
				foreach (DataDisplay display in new List<DataDisplay>(this.displays))
				{
					display.Dispose();
				}
				this.baseDisplays.Clear();
				this.displays.Clear();
			}
			base.Dispose(disposing);
		}

		private bool IsUsing(DataDisplay display)
		{
			return this.isBaseDisplayUsing != null && this.isBaseDisplayUsing(display);
		}

		private DataDisplay Create(bool isBase)
		{
			DataDisplay display = new DataDisplay();
			display.Pool = this;
			display.IsBase = isBase;
			display.SetDefaultPreference(this.Preferences);
			display.DisplayLosing += this.Relay(() => this.DisplayLosing);
			display.UpdateRequested += this.Relay(() => this.UpdateRequested);
			display.RemoveRequested += this.Relay(() => this.RemoveRequested);
			Form owner = this.parent.FindForm();
			if (!this.desktop && owner != null)
			{
				display.Form.Owner = owner;
			}
			return display;
		}

		private AnalysisSuiteEventHandler Relay(Func<AnalysisSuiteEventHandler> target)
		{
			return (sender, args) =>
			{
				AnalysisSuiteEventHandler handler = target();
				if (handler != null)
				{
					handler(sender, args);
				}
			};
		}

		private void Place(DataDisplay display, int index)
		{
			Rectangle area = Screen.FromControl(this.parent).WorkingArea;
			Size size = display.Form.Size;
			int x = area.Right - size.Width - 30 * (index % 8);
			int y = area.Top + 30 * (index % 8);
			display.Form.Location = new Point(Math.Max(area.Left, x), Math.Max(area.Top, y));
		}
	}
}
