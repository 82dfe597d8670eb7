// Stand-in for Agilent.B1500.Test.Bench.TestSetup: a test setup (an I-V sweep of a simulated device) with its title and description.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	/// <summary>
	/// What a run measures: a voltage sweep from Start to Stop in Points steps applied to a
	/// simulated device (a resistor or a diode), with a current compliance, optionally repeated
	/// for several secondary values (Var2: a series resistance for the diode, an offset voltage
	/// for the resistor).
	/// </summary>
	public class TestSetup : ITestSetup, ITestSetupProfile, IEditableTestSetup
	{
		public const string ElementName = "TestSetup";

		public TestSetup(string name, TestProfile profile)
		{
			this.Name = name;
			this.Description = string.Empty;
			this.Profile = profile;
			this.Device = DeviceKind.Diode;
			this.Start = 0.0;
			this.Stop = 1.0;
			this.Points = 51;
			this.Compliance = 0.1;
			this.Resistance = 1000.0;
			this.SaturationCurrent = 1e-12;
			this.IdealityFactor = 1.0;
			this.Var2Start = 0.0;
			this.Var2Step = 0.0;
			this.Var2Points = 1;
		}

		public enum DeviceKind
		{
			Resistor,
			Diode,
		}

		/// <summary>Raised when a parameter changes.</summary>
		public event EventHandler Changed;

		public string Name { get; private set; }
		public string Description { get; set; }
		public TestProfile Profile { get; private set; }

		public DeviceKind Device { get; set; }
		/// <summary>Sweep start voltage (V).</summary>
		public double Start { get; set; }
		/// <summary>Sweep stop voltage (V).</summary>
		public double Stop { get; set; }
		/// <summary>Number of sweep points (at least 1).</summary>
		public int Points { get; set; }
		/// <summary>Current compliance (A): the measured current is clamped to it.</summary>
		public double Compliance { get; set; }
		/// <summary>Resistance of the resistor (ohm).</summary>
		public double Resistance { get; set; }
		/// <summary>Saturation current of the diode (A).</summary>
		public double SaturationCurrent { get; set; }
		/// <summary>Ideality factor of the diode.</summary>
		public double IdealityFactor { get; set; }
		/// <summary>First secondary value (diode: series resistance in ohm; resistor: offset in V).</summary>
		public double Var2Start { get; set; }
		public double Var2Step { get; set; }
		/// <summary>Number of curves (at least 1).</summary>
		public int Var2Points { get; set; }

		ITestSetupProfile ITestSetup.Profile
		{
			get { return this; }
		}

		ITestProfile ITestSetupProfile.TestProfile
		{
			get { return this.Profile; }
		}

		/// <summary>Renames the setup (the title).</summary>
		public void Rename(string name)
		{
			this.Name = name;
			this.OnChanged();
		}

		/// <summary>Makes the setup one of another kind of test.</summary>
		public void ChangeProfile(TestProfile profile)
		{
			this.Profile = profile;
			this.OnChanged();
		}

		/// <summary>The title as the setup pages edit it: the setup's name.</summary>
		public string Title
		{
			get { return this.Name; }
			set { this.Rename(value); }
		}

		/// <summary>The sweep values the setup pages edit; each change is reported through Changed.</summary>
		public object[] Parameters
		{
			get
			{
				object[] sweep = new object[]
				{
					new Parameter(this, "Start", "V", () => this.Start, value => this.Start = value),
					new Parameter(this, "Stop", "V", () => this.Stop, value => this.Stop = value),
					new Parameter(this, "Points", string.Empty, () => this.Points, value => this.Points = Math.Max(1, (int)Math.Round(value))),
					new Parameter(this, "Compliance", "A", () => this.Compliance, value => this.Compliance = value),
					new Parameter(this, "Resistance", "Ohm", () => this.Resistance, value => this.Resistance = value),
					new Parameter(this, "Var2 Start", "V", () => this.Var2Start, value => this.Var2Start = value),
					new Parameter(this, "Var2 Step", "V", () => this.Var2Step, value => this.Var2Step = value),
					new Parameter(this, "Var2 Points", string.Empty, () => this.Var2Points, value => this.Var2Points = Math.Max(1, (int)Math.Round(value))),
				};
				return this.Waveforms == null ? sweep : sweep.Concat(this.Waveforms).ToArray();
			}
		}

		/// <summary>The statements of an application test (test setup, data setup, data control); null for a classic setup.</summary>
		public object[] Statements { get; set; }

		/// <summary>The ALWG parameters of an application test, edited after the sweep values; none for a classic setup.</summary>
		public IALWaveformParameter[] Waveforms { get; set; }

		/// <summary>The name of the application test definition the setup was made from, or empty.</summary>
		public string Definition { get; set; }

		/// <summary>One sweep value of a setup, read and written through the setup.</summary>
		private class Parameter : ITestSetupParameter
		{
			private readonly TestSetup owner;
			private readonly Func<double> get;
			private readonly Action<double> set;

			public Parameter(TestSetup owner, string name, string unit, Func<double> get, Action<double> set)
			{
				this.owner = owner;
				this.Name = name;
				this.Unit = unit;
				this.get = get;
				this.set = set;
			}

			public string Name { get; private set; }

			public string Unit { get; private set; }

			public double Value
			{
				get { return this.get(); }
				set
				{
					this.set(value);
					this.owner.OnChanged();
				}
			}
		}

		/// <summary>Call after changing parameters, so that the fixture reports the change.</summary>
		public void OnChanged()
		{
			EventHandler changed = this.Changed;
			if (changed != null)
			{
				changed(this, EventArgs.Empty);
			}
		}

		public string Var2Name
		{
			get { return this.Device == DeviceKind.Diode ? "Rs" : "Voffset"; }
		}

		public double[] Var2Values
		{
			get
			{
				int count = Math.Max(1, this.Var2Points);
				double[] values = new double[count];
				for (int i = 0; i < count; i++)
				{
					values[i] = this.Var2Start + i * this.Var2Step;
				}
				return values;
			}
		}

		public void GetSetupInfo(ref SetupInfo info)
		{
			if (info == null)
			{
				info = new SetupInfo();
			}
			info.Var2Name = this.Var2Name;
			info.Var2Values = this.Var2Values;
		}

		/// <summary>The data of a run: V, I (one curve after the other) and Var2 per point.</summary>
		public List<KeyValuePair<string, double[]>> Measure()
		{
			return SimulatedDevice.Sweep(this);
		}

		/// <summary>A copy under another name.</summary>
		public TestSetup Clone(string name)
		{
			XmlDocument document = new XmlDocument();
			TestSetup copy = FromXml(this.ToXml(document));
			copy.Name = name;
			return copy;
		}

		public XmlElement ToXml(XmlDocument document)
		{
			XmlElement element = document.CreateElement(ElementName);
			element.SetAttribute("Name", this.Name);
			element.SetAttribute("Description", this.Description ?? string.Empty);
			element.SetAttribute("Profile", this.Profile.Name);
			element.SetAttribute("Device", this.Device.ToString());
			element.SetAttribute("Start", BenchFiles.Text(this.Start));
			element.SetAttribute("Stop", BenchFiles.Text(this.Stop));
			element.SetAttribute("Points", BenchFiles.Text(this.Points));
			element.SetAttribute("Compliance", BenchFiles.Text(this.Compliance));
			element.SetAttribute("Resistance", BenchFiles.Text(this.Resistance));
			element.SetAttribute("SaturationCurrent", BenchFiles.Text(this.SaturationCurrent));
			element.SetAttribute("IdealityFactor", BenchFiles.Text(this.IdealityFactor));
			element.SetAttribute("Var2Start", BenchFiles.Text(this.Var2Start));
			element.SetAttribute("Var2Step", BenchFiles.Text(this.Var2Step));
			element.SetAttribute("Var2Points", BenchFiles.Text(this.Var2Points));
			if (!string.IsNullOrEmpty(this.Definition))
			{
				element.SetAttribute("Definition", this.Definition);
			}
			return element;
		}

		public static TestSetup FromXml(XmlElement element)
		{
			TestSetup setup = new TestSetup(BenchFiles.Attribute(element, "Name", "Untitled"), TestProfile.Find(element.GetAttribute("Profile")));
			setup.Description = element.GetAttribute("Description");
			DeviceKind device;
			setup.Device = Enum.TryParse(element.GetAttribute("Device"), out device) ? device : DeviceKind.Diode;
			setup.Start = BenchFiles.Number(element, "Start", setup.Start);
			setup.Stop = BenchFiles.Number(element, "Stop", setup.Stop);
			setup.Points = BenchFiles.Integer(element, "Points", setup.Points);
			setup.Compliance = BenchFiles.Number(element, "Compliance", setup.Compliance);
			setup.Resistance = BenchFiles.Number(element, "Resistance", setup.Resistance);
			setup.SaturationCurrent = BenchFiles.Number(element, "SaturationCurrent", setup.SaturationCurrent);
			setup.IdealityFactor = BenchFiles.Number(element, "IdealityFactor", setup.IdealityFactor);
			setup.Var2Start = BenchFiles.Number(element, "Var2Start", setup.Var2Start);
			setup.Var2Step = BenchFiles.Number(element, "Var2Step", setup.Var2Step);
			setup.Var2Points = BenchFiles.Integer(element, "Var2Points", setup.Var2Points);
			setup.Definition = element.GetAttribute("Definition");
			return setup;
		}

		public string ToXmlText()
		{
			XmlDocument document = new XmlDocument();
			document.AppendChild(this.ToXml(document));
			return document.OuterXml;
		}

		public static TestSetup FromXmlText(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return null;
			}
			XmlDocument document = new XmlDocument();
			document.LoadXml(text);
			return FromXml(document.DocumentElement);
		}

		public override string ToString()
		{
			return this.Name;
		}
	}
}
