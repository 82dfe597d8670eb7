// Stand-in for Agilent.B1500.GuiModels.NumericProxy: the get/set (candidates, unit) delegates through which a numeric field reads and writes its owner's value.
using System;
using Agilent.B1500.DataModels;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Connects a numeric field to its owner. The owner gives the delegates; the field shows
	/// GetValue (with GetUnit), writes the parsed text through SetValue and redraws when the
	/// owner calls AssertValueChange.
	/// </summary>
	public class NumericProxy : INumericProxyManip
	{
		public delegate void SetValueMethod(IQualifiedDouble value);
		public delegate IQualifiedDouble GetValueMethod();
		public delegate void SetScriptMethod(string script);
		public delegate string GetScriptMethod();
		public delegate IQualifiedDouble[] EnumeratingMethod();
		public delegate string GetUnitMethod();

		private readonly SetValueMethod setValue;
		private readonly GetValueMethod getValue;
		private readonly SetScriptMethod setScript;
		private readonly GetScriptMethod getScript;
		private readonly EnumeratingMethod enumerating;
		private readonly GetUnitMethod getUnit;

		public NumericProxy(SetValueMethod setValue, GetValueMethod getValue)
			: this(setValue, getValue, null, null, null, null)
		{
		}

		public NumericProxy(SetValueMethod setValue, GetValueMethod getValue, SetScriptMethod setScript, GetScriptMethod getScript, EnumeratingMethod enumerating, GetUnitMethod getUnit)
		{
			this.setValue = setValue;
			this.getValue = getValue;
			this.setScript = setScript;
			this.getScript = getScript;
			this.enumerating = enumerating;
			this.getUnit = getUnit;
		}

		/// <summary>Raised by AssertValueChange: the fields showing this proxy redraw.</summary>
		public event EventHandler ValueChanged;

		/// <summary>Raised by AssertCandidatesChange.</summary>
		public event EventHandler CandidatesChanged;

		public bool CanSetValue
		{
			get { return this.setValue != null; }
		}

		/// <summary>The owner's value, or null when there is no get delegate.</summary>
		public IQualifiedDouble GetValue()
		{
			return this.getValue != null ? this.getValue() : null;
		}

		/// <summary>Writes the value to the owner; does nothing without a set delegate.</summary>
		public void SetValue(IQualifiedDouble value)
		{
			if (this.setValue != null)
			{
				this.setValue(value);
			}
		}

		/// <summary>The physical unit shown after the number ("" when none).</summary>
		public string GetUnit()
		{
			string unit = this.getUnit != null ? this.getUnit() : null;
			return unit ?? string.Empty;
		}

		/// <summary>The owner's script (a name in place of a number), or null.</summary>
		public string GetScript()
		{
			return this.getScript != null ? this.getScript() : null;
		}

		/// <summary>Writes a script to the owner; false when it takes no script.</summary>
		public bool SetScript(string script)
		{
			if (this.setScript == null)
			{
				return false;
			}
			this.setScript(script);
			return true;
		}

		/// <summary>The values the owner offers (empty when it offers none).</summary>
		public IQualifiedDouble[] GetCandidates()
		{
			IQualifiedDouble[] candidates = this.enumerating != null ? this.enumerating() : null;
			return candidates ?? new IQualifiedDouble[0];
		}

		public void AssertValueChange()
		{
			EventHandler handler = this.ValueChanged;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		public void AssertCandidatesChange()
		{
			EventHandler handler = this.CandidatesChanged;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}
	}
}
