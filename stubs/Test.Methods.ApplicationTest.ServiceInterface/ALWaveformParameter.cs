// Stand-in for Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface.ALWaveformParameter: an ALWG parameter kept in memory.
using System;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface
{
	/// <summary>
	/// An ALWG parameter; <see cref="ValueChanged"/> is raised when its data is replaced.
	/// </summary>
	public class ALWaveformParameter : IALWaveformParameter
	{
		private IAlwgData value;

		public ALWaveformParameter(string name, IAlwgData value)
		{
			Name = name;
			this.value = value;
		}

		public event EventHandler ValueChanged;

		public string Name { get; private set; }

		public IAlwgData Value
		{
			get { return value; }
			set
			{
				this.value = value;
				ValueChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public string ValueScript { get; set; }
	}
}
