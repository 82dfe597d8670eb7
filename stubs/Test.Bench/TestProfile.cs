// Stand-in for Agilent.B1500.Test.Bench.TestProfile: a kind of test with its name and a drawn icon.
using System.Drawing;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	public class TestProfile : ITestProfile, IIconBearer
	{
		public static readonly TestProfile Classic = new TestProfile("IV Sweep", Color.SteelBlue);
		public static readonly TestProfile Application = new TestProfile("Application Test", Color.SeaGreen);
		public static readonly TestProfile Tracer = new TestProfile("Tracer Test", Color.DarkOrange);

		private readonly Color color;

		public TestProfile(string name, Color color)
		{
			this.Name = name;
			this.color = color;
		}

		public string Name { get; }

		public IIconBearer IconBearer
		{
			get { return this; }
		}

		/// <summary>The profile of that name (one of the three kinds; Classic for an unknown name).</summary>
		private static readonly System.Collections.Generic.Dictionary<string, TestProfile> classicKinds = new System.Collections.Generic.Dictionary<string, TestProfile>();

		/// <summary>The profile of that name: the application or tracer test, or else a kind of classic test.</summary>
		public static TestProfile Find(string name)
		{
			if (name == Application.Name)
			{
				return Application;
			}
			if (name == Tracer.Name)
			{
				return Tracer;
			}
			if (string.IsNullOrEmpty(name) || name == Classic.Name)
			{
				return Classic;
			}
			lock (classicKinds)
			{
				TestProfile kind;
				if (!classicKinds.TryGetValue(name, out kind))
				{
					kind = new TestProfile(name, Classic.color);
					classicKinds.Add(name, kind);
				}
				return kind;
			}
		}

		/// <summary>A 32x32 icon: an I-V curve in the kind's colour.</summary>
		public Bitmap CreateBitmap()
		{
			Bitmap bitmap = new Bitmap(32, 32);
			using (Graphics graphics = Graphics.FromImage(bitmap))
			using (Pen pen = new Pen(this.color, 2))
			{
				graphics.Clear(Color.White);
				graphics.DrawRectangle(Pens.Gray, 0, 0, 31, 31);
				graphics.DrawLine(Pens.Black, 4, 28, 28, 28);
				graphics.DrawLine(Pens.Black, 4, 28, 4, 4);
				graphics.DrawBezier(pen, 4, 27, 18, 27, 22, 20, 27, 5);
			}
			return bitmap;
		}
	}
}
