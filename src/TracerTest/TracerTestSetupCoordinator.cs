using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Agilent.B1500.Analysis.Methods.ServiceInterface;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Operation.TracerTest
{
	/// <summary>
	/// Runs the tracer test page: shows the tracer setup in its editor (editable while tracing, as
	/// on a curve tracer), follows the tracing runs the host starts, shows the working data (the data of the tracer fixture's analysis) and
	/// saves it as CSV.
	/// </summary>
	public class TracerTestSetupCoordinator : IItemizing, IMessaging, IDisposable
	{
		/// <summary>
		/// Returns the screen point where the tracing status indicator is shown.
		/// </summary>
		public delegate Point StatusIndicatorLocationGetter();

		private readonly ITracerTestSetupFixture fixture;
		private readonly ITracerTestSetupUIBase gui;
		private readonly bool enabled;
		private readonly Timer poll = new Timer();
		private TestSetupEditor editor;
		private StatusIndicatorLocationGetter locationGetter;
		private Form indicator;
		private MenuItem indicatorMenu;
		private IItemizer itemizer;
		private IMessenger messenger;
		private string tracing;
		private DateTime started;
		private bool suspended = true;

		public TracerTestSetupCoordinator(ITracerTestSetupFixture fixture, ITracerTestSetupUIBase gui, IOptions options, bool enabled)
		{
			if (fixture == null || gui == null)
			{
				throw new ArgumentNullException();
			}
			this.fixture = fixture;
			this.gui = gui;
			this.enabled = enabled;
			TestSetupEditorProvider.Install();
			gui.Available = enabled;
			poll.Interval = 500;
			poll.Tick += (s, e) => ShowWorkingData();
		}

		/// <summary>
		/// Raised after the user changed the tracer setup.
		/// </summary>
		public event EventHandler SetupChanged;

		public event EditMenuChangeRequestEventHandler EditMenuChangeRequest;

		/// <summary>
		/// Gets whether the tracer fixture holds measured data.
		/// </summary>
		public bool WorkingDataAvailable
		{
			get { return CountPoints() > 0; }
		}

		/// <summary>
		/// Gets what is being traced ("Single", "Append", "Repeat"), or null.
		/// </summary>
		public string Tracing
		{
			get { return tracing; }
		}

		/// <summary>
		/// Shows the tracer setup of the fixture.
		/// </summary>
		public void UpdateEditor()
		{
			ITestSetup setup = fixture.Setup;
			if (editor == null || editor.Setup != setup)
			{
				DisposeEditor();
				if (setup != null)
				{
					editor = TestSetupEditorProvider.CreateEditor(setup);
					editor.SetItemizer(itemizer);
					if (messenger != null)
					{
						editor.SetMessenger(messenger);
					}
					editor.NameChanged += Editor_Changed;
					editor.ValueChanged += Editor_Changed;
					editor.EditMenuChangeRequest += Editor_EditMenuChangeRequest;
				}
				gui.ShowEditor(editor != null ? editor.Gui : null);
			}
			else
			{
				editor.Refresh();
			}
			gui.Editable = enabled;
			if (editor != null)
			{
				editor.ReadOnly = !gui.Editable;
			}
			ShowWorkingData();
		}

		public void SetupTitleValidateField()
		{
			if (editor != null)
			{
				editor.ValidateTitle();
			}
		}

		/// <summary>
		/// Stops following the tracer (another page is shown).
		/// </summary>
		public void SuspendOperation()
		{
			suspended = true;
			poll.Stop();
			HideIndicator();
		}

		/// <summary>
		/// Follows the tracer again (the tracer page is shown).
		/// </summary>
		public void ResumeOperation()
		{
			suspended = false;
			UpdateEditor();
			poll.Start();
			if (tracing != null)
			{
				ShowIndicator();
			}
		}

		public void SetStatusIndicatorLocationGetter(StatusIndicatorLocationGetter getter)
		{
			locationGetter = getter;
			if (indicator != null && indicator.Visible && getter != null)
			{
				indicator.Location = getter();
			}
		}

		/// <summary>
		/// Adds the tracer items to the Option menu of the host.
		/// </summary>
		public void SetOptionMenu(MenuItem option)
		{
			if (option == null)
			{
				return;
			}
			if (indicatorMenu == null)
			{
				indicatorMenu = new MenuItem("Tracing Status Indicator");
				indicatorMenu.Checked = true;
				indicatorMenu.Click += (s, e) =>
				{
					indicatorMenu.Checked = !indicatorMenu.Checked;
					if (!indicatorMenu.Checked)
					{
						HideIndicator();
					}
					else if (tracing != null && !suspended)
					{
						ShowIndicator();
					}
				};
			}
			if (!option.MenuItems.Contains(indicatorMenu))
			{
				option.MenuItems.Add(indicatorMenu);
			}
		}

		public void StartSingleTracing()
		{
			StartTracing("Single");
		}

		public void StartAppendTracing()
		{
			StartTracing("Append");
		}

		public void StartRepeatTracing()
		{
			StartTracing("Repeat");
		}

		/// <summary>
		/// Ends the tracing (the run was aborted or did not start).
		/// </summary>
		public void CancelTracing()
		{
			tracing = null;
			HideIndicator();
			gui.ShowStatus("Not tracing");
			UpdateEditor();
		}

		/// <summary>
		/// Writes the working data as CSV: a header of variable names, then one row per point.
		/// </summary>
		public void SaveWorkingData(string path)
		{
			IList<KeyValuePair<string, double[]>> data = QueryData();
			if (data == null || data.Count == 0)
			{
				throw new InvalidOperationException("There is no working data to save.");
			}
			StringBuilder text = new StringBuilder();
			text.AppendLine(string.Join(",", data.Select(d => d.Key)));
			int rows = data.Max(d => d.Value == null ? 0 : d.Value.Length);
			for (int r = 0; r < rows; r++)
			{
				text.AppendLine(string.Join(",", data.Select(d => d.Value != null && r < d.Value.Length
					? d.Value[r].ToString("R", CultureInfo.InvariantCulture) : string.Empty)));
			}
			File.WriteAllText(path, text.ToString());
		}

		public void SetItemizer(IItemizer itemizer)
		{
			this.itemizer = itemizer;
			if (editor != null)
			{
				editor.SetItemizer(itemizer);
			}
		}

		public void SetMessenger(IMessenger messenger)
		{
			this.messenger = messenger;
			if (editor != null)
			{
				editor.SetMessenger(messenger);
			}
		}

		public void Dispose()
		{
			poll.Stop();
			poll.Dispose();
			HideIndicator();
			DisposeEditor();
		}

		private void StartTracing(string mode)
		{
			tracing = mode;
			started = DateTime.Now;
			gui.ShowStatus(mode + " tracing started at " + started.ToString("T", CultureInfo.CurrentCulture) + "; the setup stays editable while tracing.");
			if (!suspended)
			{
				ShowIndicator();
			}
		}

		private void ShowIndicator()
		{
			if (indicatorMenu != null && !indicatorMenu.Checked)
			{
				return;
			}
			if (indicator == null)
			{
				indicator = new Form
				{
					FormBorderStyle = FormBorderStyle.FixedToolWindow,
					ShowInTaskbar = false,
					StartPosition = FormStartPosition.Manual,
					Size = new Size(220, 60),
					Text = "Tracer"
				};
				indicator.Controls.Add(new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
			}
			indicator.Controls[0].Text = tracing + " tracing";
			if (locationGetter != null)
			{
				Point bottomLeft = locationGetter();
				indicator.Location = new Point(bottomLeft.X, bottomLeft.Y - indicator.Height);
			}
			indicator.Show();
		}

		private void HideIndicator()
		{
			if (indicator != null)
			{
				indicator.Hide();
			}
		}

		private IList<KeyValuePair<string, double[]>> QueryData()
		{
			IAnalysisSuite analysis = fixture.Analysis;
			return analysis == null ? null : analysis.QueryData();
		}

		private int CountPoints()
		{
			IList<KeyValuePair<string, double[]>> data = QueryData();
			return data == null || data.Count == 0 ? 0 : data.Max(d => d.Value == null ? 0 : d.Value.Length);
		}

		private void ShowWorkingData()
		{
			IList<KeyValuePair<string, double[]>> data = QueryData();
			int points = CountPoints();
			gui.ShowWorkingData(points == 0
				? "No working data"
				: string.Format(CultureInfo.CurrentCulture, "Working data: {0} points of {1}", points, string.Join(", ", data.Select(d => d.Key))));
		}

		private void DisposeEditor()
		{
			if (editor == null)
			{
				return;
			}
			editor.NameChanged -= Editor_Changed;
			editor.ValueChanged -= Editor_Changed;
			editor.EditMenuChangeRequest -= Editor_EditMenuChangeRequest;
			gui.ShowEditor(null);
			editor.Dispose();
			editor = null;
		}

		private void Editor_Changed(object sender, EventArgs e)
		{
			SetupChanged?.Invoke(this, EventArgs.Empty);
		}

		private void Editor_EditMenuChangeRequest(int[] list, IEditMenu menu)
		{
			EditMenuChangeRequest?.Invoke(list, menu);
		}
	}
}
