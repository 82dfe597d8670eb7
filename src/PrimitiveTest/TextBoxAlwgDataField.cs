using System;
using System.Windows.Forms;
using Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Operation.PrimitiveTest
{
	/// <summary>
	/// A read-only text box that sums up the ALWG data of its proxy ("3 patterns, 2 channels,
	/// 4 steps"). Double-click, Enter or F4 opens the ALWG editor on a copy of the data; OK
	/// writes the edited data through the proxy.
	/// </summary>
	public class TextBoxAlwgDataField : TextBox
	{
		private readonly FieldCoordinator coordinator;

		public TextBoxAlwgDataField()
		{
			ReadOnly = true;
			coordinator = new FieldCoordinator(this);
		}

		/// <summary>
		/// Raised after the user replaced the data in the editor.
		/// </summary>
		public event EventHandler ValueEdited;

		/// <summary>
		/// Gets the coordinator that connects this field to its proxy.
		/// </summary>
		public FieldCoordinator Coordinator
		{
			get { return coordinator; }
		}

		/// <summary>
		/// Opens the ALWG editor on the data; returns true when the data was replaced.
		/// </summary>
		public bool EditValue()
		{
			IAlwgDataProxy proxy = coordinator.Proxy;
			if (proxy == null || !Enabled || proxy.Value == null)
			{
				return false;
			}
			IAlwgData edited = AlwgEditorFormCoordinator.Instance.Edit(proxy.Value);
			if (edited == null)
			{
				return false;
			}
			proxy.Value = edited;
			ValueEdited?.Invoke(this, EventArgs.Empty);
			return true;
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			EditValue();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.F4)
			{
				EditValue();
				e.Handled = true;
			}
		}

		/// <summary>
		/// Shows the proxy's data on the field and follows its changes.
		/// </summary>
		public class FieldCoordinator
		{
			private readonly TextBoxAlwgDataField field;
			private IAlwgDataProxy proxy;

			internal FieldCoordinator(TextBoxAlwgDataField field)
			{
				this.field = field;
			}

			/// <summary>
			/// Gets or sets the proxy shown; null empties the field.
			/// </summary>
			public IAlwgDataProxy Proxy
			{
				get { return proxy; }
				set
				{
					if (proxy != null)
					{
						proxy.ValueChanged -= Proxy_ValueChanged;
					}
					proxy = value;
					if (proxy != null)
					{
						proxy.ValueChanged += Proxy_ValueChanged;
					}
					Show();
				}
			}

			private void Proxy_ValueChanged(object sender, EventArgs e)
			{
				Show();
			}

			private void Show()
			{
				IAlwgData data = proxy == null ? null : proxy.Value;
				if (data == null)
				{
					field.Text = string.Empty;
					return;
				}
				IAlwgPatternSequenceList sequences = data.PatternSequenceList;
				field.Text = string.Format("{0} patterns, {1} channels, {2} steps",
					data.PatternList.Count, sequences.Count, sequences.SequenceLength);
			}
		}
	}
}
