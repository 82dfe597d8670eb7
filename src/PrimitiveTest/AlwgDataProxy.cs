/*
 * Turns the owner's getter and setter delegates into an IAlwgDataProxy, so fields read and write
 * ALWG data without holding the owner. Reads go straight to the delegates and nothing is cached.
 * Each write through Value or Script calls AssertValueChange, which raises ValueChanged; the owner
 * can also call it directly.
 */
using System;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Operation.PrimitiveTest
{
	/// <summary>
	/// An ALWG data proxy over the accessor methods of its owner. The script accessors may be null
	/// when the parameter takes no script.
	/// </summary>
	public class AlwgDataProxy : IAlwgDataProxy
	{
		public delegate void SetValueMethod(IAlwgData value);

		public delegate IAlwgData GetValueMethod();

		public delegate void SetScriptMethod(string script);

		public delegate string GetScriptMethod();

		private readonly SetValueMethod setValue;
		private readonly GetValueMethod getValue;
		private readonly SetScriptMethod setScript;
		private readonly GetScriptMethod getScript;

		public AlwgDataProxy(SetValueMethod setValue, GetValueMethod getValue, SetScriptMethod setScript, GetScriptMethod getScript)
		{
			// The value accessors are required, but the script accessors may be null.
			if (setValue == null || getValue == null)
			{
				throw new ArgumentNullException();
			}
			this.setValue = setValue;
			this.getValue = getValue;
			this.setScript = setScript;
			this.getScript = getScript;
		}

		public event EventHandler ValueChanged;

		public IAlwgData Value
		{
			get { return getValue(); }
			set
			{
				setValue(value);
				AssertValueChange();
			}
		}

		public bool ScriptSupported
		{
			// Both script delegates must be present for support. With only a getter, Script can
			// still be read; with only a setter, it can still be written.
			get { return setScript != null && getScript != null; }
		}

		public string Script
		{
			get { return getScript == null ? null : getScript(); }
			set
			{
				if (setScript == null)
				{
					throw new InvalidOperationException("This parameter takes no script.");
				}
				setScript(value);
				AssertValueChange();
			}
		}

		public void AssertValueChange()
		{
			// Copies the handler first, so a handler removed between the null check and the call
			// cannot cause a null invocation.
			EventHandler handler = ValueChanged;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}
	}
}
