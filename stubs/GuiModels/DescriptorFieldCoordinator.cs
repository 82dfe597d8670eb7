// Stand-in for Agilent.B1500.GuiModels.DescriptorFieldCoordinator (internal helper): the coordinator of a descriptor combo box and its DescriptorProxy.
using System;
using System.Globalization;
using System.Windows.Forms;
using Agilent.B1500.DataModels;

namespace Agilent.B1500.GuiModels
{
	/// <summary>
	/// Lists the proxy's candidates by name and selects the proxy's value. Picking an item (or
	/// typing a candidate's name and pressing Enter) sets it through the proxy.
	/// </summary>
	internal sealed class DescriptorFieldCoordinator : FieldCoordinatorBase, IDescriptorFieldCoordinator
	{
		private DescriptorProxy proxy;
		private IDescriptor[] candidates = new IDescriptor[0];
		private bool candidatesStale = true;

		public DescriptorFieldCoordinator(ComboBox field, object owner)
			: base(field, owner)
		{
			field.SelectionChangeCommitted += this.ComboBox_SelectionChangeCommitted;
		}

		public DescriptorProxy Proxy
		{
			get { return this.proxy; }
			set
			{
				if (this.proxy != null)
				{
					this.proxy.ValueChanged -= this.ProxyChanged;
					this.proxy.CandidatesChanged -= this.Proxy_CandidatesChanged;
				}
				this.proxy = value;
				this.candidatesStale = true;
				if (this.proxy != null)
				{
					this.proxy.ValueChanged += this.ProxyChanged;
					this.proxy.CandidatesChanged += this.Proxy_CandidatesChanged;
					this.Redraw();
				}
			}
		}

		private ComboBox ComboBox
		{
			get { return (ComboBox)this.Field; }
		}

		protected override bool HasProxy
		{
			get { return this.proxy != null; }
		}

		protected override bool CanWrite
		{
			get { return this.proxy != null && this.proxy.CanSetValue; }
		}

		/// <summary>Reloads the list when the candidates were declared changed.</summary>
		protected override void BeforeDraw()
		{
			if (!this.candidatesStale)
			{
				return;
			}
			this.candidatesStale = false;
			IDescriptorSet set = this.proxy.GetCandidates();
			int count = set != null ? set.Count : 0;
			IDescriptor[] loaded = new IDescriptor[count];
			string[] names = new string[count];
			for (int i = 0; i < count; i++)
			{
				loaded[i] = set[i];
				names[i] = NameOf(loaded[i]);
			}
			this.candidates = loaded;
			ComboBox comboBox = this.ComboBox;
			comboBox.BeginUpdate();
			try
			{
				comboBox.Items.Clear();
				comboBox.Items.AddRange(names);
			}
			finally
			{
				comboBox.EndUpdate();
			}
		}

		protected override string ReadText()
		{
			IDescriptor value = this.proxy.GetValue();
			int index = this.IndexOf(value);
			if (this.ComboBox.SelectedIndex != index)
			{
				this.ComboBox.SelectedIndex = index;
			}
			return value == null ? string.Empty : NameOf(value);
		}

		protected override void Write(string text)
		{
			int index = this.ComboBox.SelectedIndex;
			if (index < 0 || index >= this.candidates.Length || NameOf(this.candidates[index]) != text)
			{
				index = Array.FindIndex(this.candidates, c => NameOf(c) == text.Trim());
			}
			if (index < 0)
			{
				// Not a number format error: the field goes back to the selected item.
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "\"{0}\" is not one of the choices.", text.Trim()));
			}
			this.proxy.SetValue(this.candidates[index]);
		}

		private int IndexOf(IDescriptor value)
		{
			if (value == null)
			{
				return -1;
			}
			int index = Array.FindIndex(this.candidates, c => ReferenceEquals(c, value));
			return index >= 0 ? index : Array.FindIndex(this.candidates, c => NameOf(c) == NameOf(value));
		}

		private static string NameOf(IDescriptor descriptor)
		{
			if (descriptor == null)
			{
				return string.Empty;
			}
			return descriptor.Name ?? descriptor.ToString();
		}

		private void Proxy_CandidatesChanged(object sender, EventArgs e)
		{
			this.candidatesStale = true;
			this.Redraw();
		}

		private void ComboBox_SelectionChangeCommitted(object sender, EventArgs e)
		{
			int index = this.ComboBox.SelectedIndex;
			if (index >= 0 && index < this.candidates.Length)
			{
				this.ComboBox.Text = NameOf(this.candidates[index]);
			}
			this.Commit();
		}
	}
}
