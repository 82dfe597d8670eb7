// Stand-in for Agilent.B1500.Analysis.Operation.ClosingDisplaySelector: picks the measurement display to close when no room is left.
using System;
using System.Collections.Generic;

namespace Agilent.B1500.Analysis.Operation
{
	/// <summary>
	/// Invoke picks the display updated longest ago (blank displays first), so that one new
	/// display fits.
	/// </summary>
	public class ClosingDisplaySelector
	{
		private readonly DataDisplay[] candidates;

		public ClosingDisplaySelector(DataDisplay[] displays)
		{
			if (displays == null)
			{
				throw new ArgumentNullException();
			}
			this.candidates = displays;
			this.ClosingDisplays = new DataDisplay[0];
		}

		/// <summary>The displays to close, set by Invoke.</summary>
		public DataDisplay[] ClosingDisplays { get; private set; }

		public void Invoke()
		{
			DataDisplay oldest = null;
			foreach (DataDisplay display in this.candidates)
			{
				if (display == null)
				{
					continue;
				}
				if (oldest == null
					|| (display.AnalysisSuite == null) && (oldest.AnalysisSuite != null)
					|| (display.AnalysisSuite == null) == (oldest.AnalysisSuite == null) && display.LastUpdated < oldest.LastUpdated)
				{
					oldest = display;
				}
			}
			this.ClosingDisplays = oldest == null ? new DataDisplay[0] : new DataDisplay[] { oldest };
		}
	}
}
