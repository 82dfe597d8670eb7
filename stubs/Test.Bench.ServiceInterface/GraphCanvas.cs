// Stand-in for the graph canvas of a data display: plots each data layer (first variable as X, the others as Y).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Agilent.B1500.Test.Bench.ServiceInterface
{
	/// <summary>
	/// A plain plot panel. Layers are name/values tables; the first entry of a layer is the X axis
	/// and every other entry is drawn as a Y curve. A layer with a single entry is drawn against
	/// the point index.
	/// </summary>
	public class GraphCanvas : Panel
	{
		private static readonly Color[] Palette = new Color[]
		{
			Color.Blue, Color.Red, Color.Green, Color.DarkOrange, Color.Purple, Color.Teal, Color.Brown, Color.Magenta
		};

		private readonly object sync = new object();
		private List<IList<KeyValuePair<string, double[]>>> layers = new List<IList<KeyValuePair<string, double[]>>>();

		public GraphCanvas()
		{
			this.DoubleBuffered = true;
			this.BackColor = Color.White;
			this.Renders = new CanvasRenders();
			this.Renders.Changed += delegate { this.Invalidate(); };
		}

		/// <summary>
		/// Names of variables that are not drawn.
		/// </summary>
		public HashSet<string> HiddenNames { get; } = new HashSet<string>();

		/// <summary>
		/// The texts drawn on the canvas.
		/// </summary>
		public CanvasRenders Renders { get; private set; }

		/// <summary>
		/// The preference snapshot last applied (kept and handed back to the owner).
		/// </summary>
		public object Preferences { get; private set; }

		/// <summary>
		/// Texts drawn at their X, Y places (annotations of the shown results).
		/// </summary>
		public IList<KeyValuePair<string, double[]>> Marks { get; set; } = new List<KeyValuePair<string, double[]>>();

		/// <summary>
		/// Stores a graph preference snapshot and redraws.
		/// </summary>
		public void ApplyPreferences(object snapshot)
		{
			this.Preferences = snapshot;
			this.Invalidate();
		}

		/// <summary>
		/// Replaces the plotted layers.
		/// </summary>
		public void SetLayers(IEnumerable<IList<KeyValuePair<string, double[]>>> data)
		{
			lock (this.sync)
			{
				this.layers = new List<IList<KeyValuePair<string, double[]>>>(data);
			}
			if (this.IsHandleCreated && this.InvokeRequired)
			{
				this.BeginInvoke(new MethodInvoker(this.Invalidate));
			}
			else
			{
				this.Invalidate();
			}
		}

		/// <summary>
		/// The names of the Y curves of all layers.
		/// </summary>
		public List<string> YNames
		{
			get
			{
				List<string> names = new List<string>();
				lock (this.sync)
				{
					foreach (IList<KeyValuePair<string, double[]>> layer in this.layers)
					{
						for (int i = layer.Count > 1 ? 1 : 0; i < layer.Count; i++)
						{
							if (!names.Contains(layer[i].Key) && !this.HiddenNames.Contains(layer[i].Key))
							{
								names.Add(layer[i].Key);
							}
						}
					}
				}
				return names;
			}
		}

		/// <summary>
		/// Draws the graph into a new bitmap of the canvas size (at least 320 x 240). Safe to call
		/// from any thread; the caller owns the bitmap.
		/// </summary>
		public Bitmap GetCapturedImage()
		{
			Size size = this.Size;
			int width = Math.Max(size.Width, 320);
			int height = Math.Max(size.Height, 240);
			Bitmap image = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(image))
			{
				this.Draw(g, new Rectangle(0, 0, width, height));
			}
			return image;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			this.Draw(e.Graphics, this.ClientRectangle);
		}

		protected override void OnResize(EventArgs eventargs)
		{
			base.OnResize(eventargs);
			this.Invalidate();
		}

		private void Draw(Graphics g, Rectangle bounds)
		{
			List<IList<KeyValuePair<string, double[]>>> snapshot;
			lock (this.sync)
			{
				snapshot = new List<IList<KeyValuePair<string, double[]>>>(this.layers);
			}
			g.Clear(Color.White);
			using (Font font = new Font(FontFamily.GenericSansSerif, 8f))
			{
				string title = this.Renders.Texts.SetupNameText ?? string.Empty;
				if (!string.IsNullOrEmpty(this.Renders.Texts.TargetTag))
				{
					title += "  Device ID: " + this.Renders.Texts.TargetTag;
				}
				if (!string.IsNullOrEmpty(this.Renders.Texts.Var2Text))
				{
					title += "  " + this.Renders.Texts.Var2Text;
				}
				g.DrawString(title, font, Brushes.Black, bounds.Left + 4, bounds.Top + 2);

				Rectangle plot = Rectangle.FromLTRB(bounds.Left + 60, bounds.Top + 20, bounds.Right - 110, bounds.Bottom - 30);
				if (plot.Width < 10 || plot.Height < 10)
				{
					return;
				}
				g.DrawRectangle(Pens.Black, plot);

				double xMin = double.MaxValue, xMax = double.MinValue, yMin = double.MaxValue, yMax = double.MinValue;
				string xName = null;
				foreach (IList<KeyValuePair<string, double[]>> layer in snapshot)
				{
					if (layer.Count == 0)
					{
						continue;
					}
					double[] x = layer.Count > 1 ? layer[0].Value : null;
					if (layer.Count > 1 && xName == null)
					{
						xName = layer[0].Key;
					}
					for (int i = layer.Count > 1 ? 1 : 0; i < layer.Count; i++)
					{
						if (this.HiddenNames.Contains(layer[i].Key))
						{
							continue;
						}
						double[] y = layer[i].Value ?? new double[0];
						for (int k = 0; k < y.Length; k++)
						{
							double xv = x != null && k < x.Length ? x[k] : k;
							if (IsFinite(xv) && IsFinite(y[k]))
							{
								xMin = Math.Min(xMin, xv);
								xMax = Math.Max(xMax, xv);
								yMin = Math.Min(yMin, y[k]);
								yMax = Math.Max(yMax, y[k]);
							}
						}
					}
				}
				if (xMin > xMax)
				{
					g.DrawString("No data", font, Brushes.Gray, plot.Left + 4, plot.Top + 4);
					return;
				}
				if (xMax == xMin)
				{
					xMax = xMin + 1;
				}
				if (yMax == yMin)
				{
					yMax = yMin + 1;
				}
				g.DrawString(Format(yMax), font, Brushes.Black, bounds.Left + 2, plot.Top);
				g.DrawString(Format(yMin), font, Brushes.Black, bounds.Left + 2, plot.Bottom - 12);
				g.DrawString(Format(xMin), font, Brushes.Black, plot.Left, plot.Bottom + 2);
				string right = Format(xMax);
				g.DrawString(right, font, Brushes.Black, plot.Right - g.MeasureString(right, font).Width, plot.Bottom + 2);
				g.DrawString(xName ?? "Index", font, Brushes.Black, plot.Left + plot.Width / 2 - 20, plot.Bottom + 14);

				int colour = 0;
				int legendY = plot.Top;
				foreach (IList<KeyValuePair<string, double[]>> layer in snapshot)
				{
					double[] x = layer.Count > 1 ? layer[0].Value : null;
					for (int i = layer.Count > 1 ? 1 : 0; i < layer.Count; i++)
					{
						if (this.HiddenNames.Contains(layer[i].Key))
						{
							continue;
						}
						double[] y = layer[i].Value ?? new double[0];
						using (Pen pen = new Pen(Palette[colour % Palette.Length], 1.5f))
						{
							PointF? last = null;
							for (int k = 0; k < y.Length; k++)
							{
								double xv = x != null && k < x.Length ? x[k] : k;
								if (!IsFinite(xv) || !IsFinite(y[k]))
								{
									last = null;
									continue;
								}
								PointF p = new PointF(
									(float)(plot.Left + (xv - xMin) / (xMax - xMin) * plot.Width),
									(float)(plot.Bottom - (y[k] - yMin) / (yMax - yMin) * plot.Height));
								if (last.HasValue)
								{
									g.DrawLine(pen, last.Value, p);
								}
								g.FillRectangle(pen.Brush, p.X - 1.5f, p.Y - 1.5f, 3f, 3f);
								last = p;
							}
							g.DrawLine(pen, plot.Right + 6, legendY + 6, plot.Right + 20, legendY + 6);
						}
						g.DrawString(layer[i].Key, font, Brushes.Black, plot.Right + 22, legendY);
						legendY += 14;
						colour++;
					}
				}
				foreach (KeyValuePair<string, double[]> mark in this.Marks)
				{
					float mx = (float)(plot.Left + (mark.Value[0] - xMin) / (xMax - xMin) * plot.Width);
					float my = (float)(plot.Bottom - (mark.Value[1] - yMin) / (yMax - yMin) * plot.Height);
					g.DrawEllipse(Pens.Black, mx - 3, my - 3, 6, 6);
					g.DrawString(mark.Key, font, Brushes.Black, mx - g.MeasureString(mark.Key, font).Width - 4, my - 14);
				}
			}
		}

		private static bool IsFinite(double value)
		{
			return !double.IsNaN(value) && !double.IsInfinity(value);
		}

		private static string Format(double value)
		{
			return value.ToString("G4", CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// The texts layer of a canvas.
	/// </summary>
	public class CanvasRenders
	{
		public CanvasRenders()
		{
			this.Texts = new CanvasTexts(this);
		}

		public event EventHandler Changed;

		public CanvasTexts Texts { get; private set; }

		internal void RaiseChanged()
		{
			EventHandler handler = this.Changed;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}
	}

	/// <summary>
	/// Texts shown above the plot: setup name, device ID and the secondary-sweep values.
	/// </summary>
	public class CanvasTexts
	{
		private readonly CanvasRenders owner;
		private string targetTag;
		private string setupNameText;
		private string var2Text;

		internal CanvasTexts(CanvasRenders owner)
		{
			this.owner = owner;
		}

		public string TargetTag
		{
			get { return this.targetTag; }
			set { this.targetTag = value; this.owner.RaiseChanged(); }
		}

		public string SetupNameText
		{
			get { return this.setupNameText; }
			set { this.setupNameText = value; this.owner.RaiseChanged(); }
		}

		public string Var2Text
		{
			get { return this.var2Text; }
			set { this.var2Text = value; this.owner.RaiseChanged(); }
		}
	}
}
