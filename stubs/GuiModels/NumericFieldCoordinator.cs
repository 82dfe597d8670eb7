// Stand-in for Agilent.B1500.GuiModels.NumericFieldCoordinator (internal helper): the coordinator of a numeric field (text box or strip text box) and its NumericProxy.
using System;
using System.Globalization;
using System.Windows.Forms;
using Agilent.B1500.DataModels;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Shows the proxy's value (whole numbers as they are, others with an SI prefix, then the
	/// unit). The user's text is read back with an optional prefix and unit ("1.5m", "20 V")
	/// and set through the proxy; text that is no number goes to the proxy's script delegate
	/// when it has one, and is refused otherwise.
	/// </summary>
	internal sealed class NumericFieldCoordinator : FieldCoordinatorBase, INumericTextFieldCoordinator
	{
		private readonly Func<bool> keypadOnEntry;
		private NumericProxy proxy;
		private NumericKeyPad keypad;

		public NumericFieldCoordinator(TextBoxBase field, object owner, Func<bool> keypadOnEntry)
			: base(field, owner)
		{
			this.keypadOnEntry = keypadOnEntry;
			field.DoubleClick += this.Field_DoubleClick;
			field.Enter += this.Field_Enter;
		}

		public NumericProxy Proxy
		{
			get { return this.proxy; }
			set
			{
				if (this.proxy != null)
				{
					this.proxy.ValueChanged -= this.ProxyChanged;
				}
				this.proxy = value;
				if (this.proxy != null)
				{
					this.proxy.ValueChanged += this.ProxyChanged;
					this.Redraw();
				}
			}
		}

		public void SetKeypad(NumericKeyPad keypad)
		{
			this.keypad = keypad;
		}

		/// <summary>True when the text reads as a number (with optional prefix and unit).</summary>
		public bool CanParse(string text)
		{
			double value;
			return this.TryParse(text, out value);
		}

		protected override bool HasProxy
		{
			get { return this.proxy != null; }
		}

		protected override bool CanWrite
		{
			get { return this.proxy != null && this.proxy.CanSetValue; }
		}

		protected override string ReadText()
		{
			string script = this.proxy.GetScript();
			if (!string.IsNullOrEmpty(script))
			{
				return script;
			}
			IQualifiedDouble value = this.proxy.GetValue();
			if (value == null || !value.IsValid)
			{
				return string.Empty;
			}
			string number = value is IntegralQualifiedDouble
				? value.Value.ToString("0", NumberFormatInfo.InvariantInfo)
				: UnitPrefixConverter.ConvertToString(value.Value);
			return number + this.proxy.GetUnit();
		}

		protected override void Write(string text)
		{
			double value;
			if (!this.TryParse(text, out value))
			{
				string script = text.Trim();
				if (script.Length > 0 && this.proxy.SetScript(script))
				{
					return;
				}
				throw new FormatException(string.Format(CultureInfo.InvariantCulture, "\"{0}\" is not a number.", text.Trim()));
			}
			IQualifiedDouble current = this.proxy.GetValue();
			IQualifiedDouble written = current is IntegralQualifiedDouble
				? (IQualifiedDouble)new IntegralQualifiedDouble(value)
				: new QualifiedDouble(value);
			this.proxy.SetValue(written);
		}

		private bool TryParse(string text, out double value)
		{
			value = double.NaN;
			string number = (text ?? string.Empty).Trim();
			string unit = this.proxy != null ? this.proxy.GetUnit() : string.Empty;
			if (unit.Length > 0 && number.Length > unit.Length && number.EndsWith(unit, StringComparison.Ordinal))
			{
				number = number.Substring(0, number.Length - unit.Length).TrimEnd();
			}
			try
			{
				value = UnitPrefixConverter.ConvertToDouble(number);
				return true;
			}
			catch (FormatException)
			{
				return false;
			}
			catch (OverflowException)
			{
				return false;
			}
		}

		private void OpenKeypad()
		{
			if (this.keypad != null && this.CanWrite)
			{
				this.keypad.Open((TextBoxBase)this.Field, this.Commit);
			}
		}

		private void Field_DoubleClick(object sender, EventArgs e)
		{
			this.OpenKeypad();
		}

		private void Field_Enter(object sender, EventArgs e)
		{
			if (this.keypadOnEntry != null && this.keypadOnEntry())
			{
				this.OpenKeypad();
			}
		}
	}
}
