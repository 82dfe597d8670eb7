// Stand-in for Agilent.B1500.GuiModels.StringProxy: the get/set (and candidates) delegates through which a text field reads and writes its owner's string.
using System;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Connects a string field to its owner. The owner gives the delegates; the field reads
	/// the value through GetValue, writes the user's text through SetValue and redraws when
	/// the owner calls AssertValueChange / AssertCandidatesChange.
	/// </summary>
	public class StringProxy : IStringProxyManip, IStringReadProxyManip
	{
		public delegate void SetValueMethod(string value);
		public delegate string GetValueMethod();
		public delegate void SetScriptMethod(string script);
		public delegate string GetScriptMethod();
		public delegate string[] EnumeratingMethod();

		private readonly SetValueMethod setValue;
		private readonly GetValueMethod getValue;
		private readonly SetScriptMethod setScript;
		private readonly GetScriptMethod getScript;
		private readonly EnumeratingMethod enumerating;

		public StringProxy(SetValueMethod setValue, GetValueMethod getValue)
			: this(setValue, getValue, null, null, null)
		{
		}

		public StringProxy(SetValueMethod setValue, GetValueMethod getValue, SetScriptMethod setScript, GetScriptMethod getScript, EnumeratingMethod enumerating)
		{
			this.setValue = setValue;
			this.getValue = getValue;
			this.setScript = setScript;
			this.getScript = getScript;
			this.enumerating = enumerating;
		}

		/// <summary>Raised by AssertValueChange: the fields showing this proxy redraw.</summary>
		public event EventHandler ValueChanged;

		/// <summary>Raised by AssertCandidatesChange: the fields reload their candidate list.</summary>
		public event EventHandler CandidatesChanged;

		/// <summary>False when the owner gave no set delegate (the value is read only).</summary>
		public bool CanSetValue
		{
			get { return this.setValue != null; }
		}

		/// <summary>The owner's value ("" when there is no get delegate or it gives null).</summary>
		public string GetValue()
		{
			string value = this.getValue != null ? this.getValue() : null;
			return value ?? string.Empty;
		}

		/// <summary>Writes the value to the owner; does nothing without a set delegate.</summary>
		public void SetValue(string value)
		{
			if (this.setValue != null)
			{
				this.setValue(value);
			}
		}

		/// <summary>The owner's script text, or null when it gives none.</summary>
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
		public string[] GetCandidates()
		{
			string[] candidates = this.enumerating != null ? this.enumerating() : null;
			return candidates ?? new string[0];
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
