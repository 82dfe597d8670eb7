// Stand-in for Agilent.B1500.GuiModels.DescriptorProxy: the get/set/enumerate delegates through which a descriptor combo box reads, offers and selects its owner's item.
using System;
using Agilent.B1500.DataModels;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Connects a descriptor field to its owner: the candidates come from the enumerating
	/// delegate, the selection from GetValue, and a user's pick goes to SetValue.
	/// </summary>
	public class DescriptorProxy : IDescriptorProxyManip
	{
		public delegate void SetValueMethod(IDescriptor value);
		public delegate IDescriptor GetValueMethod();
		public delegate void SetScriptMethod(string script);
		public delegate string GetScriptMethod();
		public delegate IDescriptorSet EnumeratingMethod();

		private readonly SetValueMethod setValue;
		private readonly GetValueMethod getValue;
		private readonly SetScriptMethod setScript;
		private readonly GetScriptMethod getScript;
		private readonly EnumeratingMethod enumerating;

		public DescriptorProxy(SetValueMethod setValue, GetValueMethod getValue, SetScriptMethod setScript, GetScriptMethod getScript, EnumeratingMethod enumerating)
		{
			this.setValue = setValue;
			this.getValue = getValue;
			this.setScript = setScript;
			this.getScript = getScript;
			this.enumerating = enumerating;
		}

		/// <summary>Raised by AssertValueChange: the fields redraw their selection.</summary>
		public event EventHandler ValueChanged;

		/// <summary>Raised by AssertCandidatesChange: the fields reload their list.</summary>
		public event EventHandler CandidatesChanged;

		public bool CanSetValue
		{
			get { return this.setValue != null; }
		}

		public IDescriptor GetValue()
		{
			return this.getValue != null ? this.getValue() : null;
		}

		public void SetValue(IDescriptor value)
		{
			if (this.setValue != null)
			{
				this.setValue(value);
			}
		}

		public string GetScript()
		{
			return this.getScript != null ? this.getScript() : null;
		}

		public bool SetScript(string script)
		{
			if (this.setScript == null)
			{
				return false;
			}
			this.setScript(script);
			return true;
		}

		/// <summary>The owner's candidates, or null when it gives none.</summary>
		public IDescriptorSet GetCandidates()
		{
			return this.enumerating != null ? this.enumerating() : null;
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
