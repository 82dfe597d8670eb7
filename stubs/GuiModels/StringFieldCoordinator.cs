// Stand-in for Agilent.B1500.GuiModels.StringFieldCoordinator (internal helper): the coordinator of a string field (text box, strip text box or combo box) and its StringProxy.
using System;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Shows the proxy's string; the user's text goes back through the proxy. In a combo box
	/// the proxy's candidates fill the list (reloaded when the list opens), and picking one
	/// writes it at once.
	/// </summary>
	internal sealed class StringFieldCoordinator : FieldCoordinatorBase, IStringTextFieldCoordinator
	{
		private StringProxy proxy;

		public StringFieldCoordinator(Control field, object owner)
			: base(field, owner)
		{
			ComboBox comboBox = field as ComboBox;
			if (comboBox != null)
			{
				comboBox.SelectionChangeCommitted += this.ComboBox_SelectionChangeCommitted;
				comboBox.DropDown += this.ComboBox_DropDown;
			}
		}

		public StringProxy Proxy
		{
			get { return this.proxy; }
			set
			{
				if (this.proxy != null)
				{
					this.proxy.ValueChanged -= this.ProxyChanged;
					this.proxy.CandidatesChanged -= this.ProxyChanged;
				}
				this.proxy = value;
				if (this.proxy != null)
				{
					this.proxy.ValueChanged += this.ProxyChanged;
					this.proxy.CandidatesChanged += this.ProxyChanged;
					this.Redraw();
				}
			}
		}

		protected override bool HasProxy
		{
			get { return this.proxy != null; }
		}

		protected override bool CanWrite
		{
			get { return this.proxy != null && this.proxy.CanSetValue; }
		}

		protected override void BeforeDraw()
		{
			this.LoadCandidates();
		}

		protected override string ReadText()
		{
			string script = this.proxy.GetScript();
			return string.IsNullOrEmpty(script) ? this.proxy.GetValue() : script;
		}

		protected override void Write(string text)
		{
			this.proxy.SetValue(text);
		}

		/// <summary>Fills a combo box's list with the proxy's candidates.</summary>
		private void LoadCandidates()
		{
			ComboBox comboBox = this.Field as ComboBox;
			if (comboBox == null || this.proxy == null)
			{
				return;
			}
			string[] candidates = this.proxy.GetCandidates();
			comboBox.BeginUpdate();
			try
			{
				comboBox.Items.Clear();
				comboBox.Items.AddRange(candidates);
			}
			finally
			{
				comboBox.EndUpdate();
			}
		}

		private void ComboBox_DropDown(object sender, EventArgs e)
		{
			if (this.proxy != null && !this.Modified)
			{
				this.Draw();
			}
		}

		private void ComboBox_SelectionChangeCommitted(object sender, EventArgs e)
		{
			ComboBox comboBox = (ComboBox)this.Field;
			if (comboBox.SelectedIndex >= 0)
			{
				comboBox.Text = comboBox.Items[comboBox.SelectedIndex].ToString();
			}
			this.Commit();
		}
	}
}
