// Stand-in for Agilent.B1500.Analysis.Operation.DataDisplay: one data display window showing the data of one or more analysis suites (graph and list).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows.Forms;
using Agilent.B1500.Analysis.Methods.ServiceInterface;
using Agilent.B1500.Test.Bench.ServiceInterface;

namespace Agilent.B1500.Analysis.Operation
{
	/// <summary>
	/// A data display: a window (Form) whose content (Coordinator.UI) plots the suites' data and
	/// lists the values of the last one. In Single mode an update replaces the shown suites; in
	/// Append mode it layers them (up to MaxLayers). Suites that leave the display are announced
	/// by DisplayLosing.
	/// </summary>
	public class DataDisplay : IDisposable
	{
		/// <summary>Most suites one display layers.</summary>
		public static readonly int MaxLayers = 10;

		private readonly List<IAnalysisSuite> suites = new List<IAnalysisSuite>();
		private readonly ManualResetEvent completed = new ManualResetEvent(true);
		private readonly DataDisplayForm form;
		private IAnalysisSuite reading;
		private bool disposed;

		public DataDisplay()
		{
			this.Coordinator = new AnalysisCoordinator();
			this.Reader = new DataDisplayReader();
			this.DisplayMode = DataDisplayMode.Single;
			this.form = new DataDisplayForm(this);
		}

		/// <summary>Raised for each suite that leaves the display (replaced, or window closed).</summary>
		public event AnalysisSuiteEventHandler DisplayLosing;

		/// <summary>Raised when the user asks to store the shown result with its edits.</summary>
		public event AnalysisSuiteEventHandler UpdateRequested;

		/// <summary>Raised when the user asks to delete the shown result; a handler may cancel.</summary>
		public event AnalysisSuiteEventHandler RemoveRequested;

		public Form Form
		{
			get { return this.form; }
		}

		public AnalysisCoordinator Coordinator { get; private set; }

		public DataDisplayReader Reader { get; private set; }

		/// <summary>The last suite shown, or null for a blank display.</summary>
		public IAnalysisSuite AnalysisSuite
		{
			get
			{
				lock (this.suites)
				{
					return this.suites.Count > 0 ? this.suites[this.suites.Count - 1] : null;
				}
			}
		}

		/// <summary>The suites shown, oldest first.</summary>
		public ReadOnlyCollection<IAnalysisSuite> Suites
		{
			get
			{
				lock (this.suites)
				{
					return new List<IAnalysisSuite>(this.suites).AsReadOnly();
				}
			}
		}

		public DataDisplayMode DisplayMode { get; set; }

		/// <summary>Set when the display is reused for the next result of a repeated output.</summary>
		public bool RepeatFlag { get; set; }

		/// <summary>When the display last got data.</summary>
		public DateTime LastUpdated { get; private set; }

		/// <summary>The analysis preferences given by SetDefaultPreference.</summary>
		public IAnalysisPreferenceSuite Preferences { get; private set; }

		/// <summary>True while the window is closed (a measurement display waits hidden to be reused).</summary>
		public bool Closed { get; private set; }

		internal DataDisplayPool Pool { get; set; }

		internal bool IsBase { get; set; }

		internal bool IsDisposed
		{
			get { return this.disposed; }
		}

		/// <summary>
		/// Shows suites: replaces the shown suites (Single) or layers them (Append).
		/// </summary>
		public void Update(IAnalysisSuite[] newSuites)
		{
			this.SetSuites(newSuites);
			this.Closed = false;
			if (this.IsBase && this.Pool != null && this.Pool.BaseDisplaysVisibility)
			{
				this.ShowForm();
			}
		}

		/// <summary>
		/// Like Update, without showing the window (for captures and exports).
		/// </summary>
		public void UpdatePreview(IAnalysisSuite[] newSuites)
		{
			this.SetSuites(newSuites);
			this.form.PrepareOffscreen();
		}

		/// <summary>
		/// Starts reading the data of the current suite. When read (after the caller's work on the
		/// UI thread), the view is redrawn, Reader.ReadFinished is raised and the automatic exports
		/// run on a worker thread.
		/// </summary>
		public void Start()
		{
			this.RepeatFlag = false;
			this.reading = this.AnalysisSuite;
			this.completed.Reset();
			if (this.form.IsHandleCreated)
			{
				this.form.BeginInvoke(new MethodInvoker(this.CompleteReading));
			}
			else
			{
				this.CompleteReading();
			}
		}

		/// <summary>
		/// Ends a pending read now (on the UI thread) or waits for it; false if it did not end.
		/// </summary>
		public bool WaitForCompletion()
		{
			if (!this.form.IsHandleCreated || !this.form.InvokeRequired)
			{
				this.CompleteReading();
				return true;
			}
			return this.completed.WaitOne(TimeSpan.FromSeconds(30));
		}

		/// <summary>
		/// Drops a pending read: no ReadFinished and no automatic export for it.
		/// </summary>
		public void Abort()
		{
			this.reading = null;
			this.completed.Set();
		}

		/// <summary>Shows the window and redraws all shown suites.</summary>
		public void Replay()
		{
			this.Closed = false;
			this.Coordinator.Show(this.Suites);
			this.ShowForm();
		}

		/// <summary>Reads the shown suites again and redraws.</summary>
		public void Refresh()
		{
			this.Coordinator.Show(this.Suites);
			this.form.Refresh();
		}

		/// <summary>
		/// Makes suite the display's current suite (it replaces the current one unless shown already).
		/// </summary>
		public void Attach(IAnalysisSuite suite)
		{
			if (suite == null)
			{
				throw new ArgumentNullException();
			}
			lock (this.suites)
			{
				if (this.suites.Contains(suite))
				{
					return;
				}
				if (this.suites.Count > 0)
				{
					this.suites[this.suites.Count - 1] = suite;
				}
				else
				{
					this.suites.Add(suite);
				}
			}
			this.Coordinator.Vector.Graph.CurrentAnalysisSuite = suite;
			this.Coordinator.Show(this.Suites);
		}

		/// <summary>The next result no longer takes over the axes of the last one.</summary>
		public void ResetAxesInheritance()
		{
			this.Coordinator.Vector.Graph.Canvas.ApplyPreferences(null);
		}

		public void SetDefaultPreference(IAnalysisPreferenceSuite preferences)
		{
			this.Preferences = preferences;
		}

		/// <summary>Saves the graph as an image file (format from the extension: .png, .gif, .jpg, else bitmap).</summary>
		public void SaveImage(string path)
		{
			using (System.Drawing.Bitmap image = this.Coordinator.Vector.Graph.Canvas.GetCapturedImage())
			{
				image.Save(path, ImageFormatOf(path));
			}
		}

		public void Dispose()
		{
			if (this.disposed)
			{
				return;
			}
			this.disposed = true;
			this.Abort();
			this.form.CloseForDispose();
			this.Coordinator.Dispose();
			if (this.Pool != null)
			{
				this.Pool.Forget(this);
			}
		}

		internal static System.Drawing.Imaging.ImageFormat ImageFormatOf(string path)
		{
			switch (System.IO.Path.GetExtension(path).ToLowerInvariant())
			{
				case ".png":
					return System.Drawing.Imaging.ImageFormat.Png;
				case ".gif":
					return System.Drawing.Imaging.ImageFormat.Gif;
				case ".jpg":
				case ".jpeg":
					return System.Drawing.Imaging.ImageFormat.Jpeg;
				default:
					return System.Drawing.Imaging.ImageFormat.Bmp;
			}
		}

		/// <summary>The window is closing: every suite leaves the display.</summary>
		internal void OnWindowClosed()
		{
			this.Abort();
			this.Closed = true;
			List<IAnalysisSuite> lost;
			lock (this.suites)
			{
				lost = new List<IAnalysisSuite>(this.suites);
				this.suites.Clear();
			}
			foreach (IAnalysisSuite suite in lost)
			{
				this.RaiseLosing(suite);
			}
			this.Coordinator.Show(this.Suites);
			if (this.Pool != null)
			{
				this.Pool.OnDisplayClosed(this);
			}
		}

		/// <summary>Asks for the shown result to be stored.</summary>
		internal void RequestUpdate()
		{
			IAnalysisSuite suite = this.AnalysisSuite;
			AnalysisSuiteEventHandler handler = this.UpdateRequested;
			if (suite != null && handler != null)
			{
				handler(this, new AnalysisSuiteEventArgs(suite));
			}
		}

		/// <summary>Asks for the shown result to be deleted; unless cancelled, removes it and closes the display once it holds none.</summary>
		internal void RequestRemove()
		{
			IAnalysisSuite suite = this.AnalysisSuite;
			AnalysisSuiteEventHandler handler = this.RemoveRequested;
			if (suite == null)
			{
				return;
			}
			AnalysisSuiteEventArgs args = new AnalysisSuiteEventArgs(suite);
			if (handler != null)
			{
				handler(this, args);
			}
			if (!args.Cancel)
			{
				lock (this.suites)
				{
					this.suites.Remove(suite);
				}
				this.Coordinator.Show(this.Suites);
				if (this.AnalysisSuite == null)
				{
					this.form.CloseWindow();
				}
			}
		}

		private void SetSuites(IAnalysisSuite[] newSuites)
		{
			if (newSuites == null)
			{
				throw new ArgumentNullException();
			}
			List<IAnalysisSuite> lost = new List<IAnalysisSuite>();
			lock (this.suites)
			{
				if (this.DisplayMode == DataDisplayMode.Single)
				{
					foreach (IAnalysisSuite old in this.suites)
					{
						if (Array.IndexOf(newSuites, old) < 0)
						{
							lost.Add(old);
						}
					}
					this.suites.Clear();
				}
				foreach (IAnalysisSuite suite in newSuites)
				{
					if (suite != null && !this.suites.Contains(suite))
					{
						this.suites.Add(suite);
					}
				}
				while (this.suites.Count > MaxLayers)
				{
					lost.Add(this.suites[0]);
					this.suites.RemoveAt(0);
				}
			}
			this.LastUpdated = DateTime.Now;
			this.Coordinator.Vector.Graph.CurrentAnalysisSuite = this.AnalysisSuite;
			this.Coordinator.Show(this.Suites);
			foreach (IAnalysisSuite suite in lost)
			{
				this.RaiseLosing(suite);
			}
		}

		private void RaiseLosing(IAnalysisSuite suite)
		{
			AnalysisSuiteEventHandler handler = this.DisplayLosing;
			if (handler != null)
			{
				handler(this, new AnalysisSuiteEventArgs(suite));
			}
		}

		private void ShowForm()
		{
			if (!this.form.Visible)
			{
				this.form.Show();
			}
			this.form.Text = this.form.Caption();
		}

		private void CompleteReading()
		{
			IAnalysisSuite suite = this.reading;
			this.reading = null;
			if (suite == null || this.disposed)
			{
				this.completed.Set();
				return;
			}
			try
			{
				this.Coordinator.Show(this.Suites);
				this.LastUpdated = DateTime.Now;
				this.form.Text = this.form.Caption();
				this.Reader.RaiseReadFinished();
			}
			finally
			{
				this.completed.Set();
			}
			ThreadPool.QueueUserWorkItem(delegate
			{
				try
				{
					this.Coordinator.RunAutoExports(suite);
				}
				catch (Exception ex)
				{
					this.form.Report(ex);
				}
			});
		}
	}
}
