/*
 * Builds the proxy from four private accessors over the target parameter and installs it in the
 * text box field's coordinator. Dispose sets that proxy back to null, so the field no longer
 * reaches the parameter.
 */
using System.Windows.Forms;

using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Operation
{
	using Agilent.B1500.InterOpModels;

	using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

	using Agilent.B1500.Test.Methods.ServiceInterface;

	using Agilent.B1500.Test.Operation.PrimitiveTest;

	/// <summary>
	/// Connects an ALWG waveform parameter to a text box field through a data proxy. Both the value
	/// and script accessors are wired.
	/// </summary>
	public class AlwgValueField : SingleAutoRefHolder, IObjectGuiMediator
	{
		public AlwgValueField(IALWaveformParameter target)
			:base(target)
		{
			this.target = target;
			gui = new TextBoxAlwgDataField();
			proxy = new AlwgDataProxy(
				new AlwgDataProxy.SetValueMethod(SetAlwgDataValue),
				new AlwgDataProxy.GetValueMethod(GetAlwgDataValue),
				new AlwgDataProxy.SetScriptMethod(SetAlwgDataScript),
				new AlwgDataProxy.GetScriptMethod(GetAlwgDataScript));
			gui.Coordinator.Proxy = proxy;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				gui.Coordinator.Proxy = null;
			}
			base.Dispose(disposing);
		}

		#region IObjectGuiMediator メンバ

		public object Target
		{
			get { return target; }
		}

		public Control Gui
		{
			get { return gui; }
		}

		#endregion

		private void SetAlwgDataValue(IAlwgData value)
		{
			target.Value = value;
		}

		private IAlwgData GetAlwgDataValue()
		{
			return target.Value;
		}

		private void SetAlwgDataScript(string value)
		{
			// Null and empty scripts both clear the parameter's script by storing null. Any other
			// text is stored as given.
			target.ValueScript = (value != null && value != string.Empty) ? value : null;
		}

		private string GetAlwgDataScript()
		{
			return target.ValueScript;
		}

		private IALWaveformParameter target;
		private TextBoxAlwgDataField gui;
		private IAlwgDataProxy proxy;
	}
}
