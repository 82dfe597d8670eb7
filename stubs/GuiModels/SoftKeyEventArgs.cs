// Stand-in for Agilent.B1500.GuiModels.SoftKeyEventArgs: names the soft-key item that asked for an action.
using System;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Carries the key (the item name) of the soft-key item that was chosen.
	/// </summary>
	public class SoftKeyEventArgs : EventArgs
	{
		private readonly string key;

		public SoftKeyEventArgs(string key)
		{
			this.key = key;
		}

		/// <summary>The key of the chosen item.</summary>
		public string Key
		{
			get { return this.key; }
		}
	}
}
