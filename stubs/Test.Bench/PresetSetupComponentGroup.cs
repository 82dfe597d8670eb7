// Stand-in for the bench's preset setups offered to an application test definition: the setups of each preset group, as Test Setup statements.
using System.Collections.Generic;
using Agilent.B1500.DataModels;
using Agilent.B1500.Profile;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	/// <summary>
	/// The preset groups of the bench as a component group: each setup of a group is offered as a
	/// Test Setup statement holding a copy of that setup.
	/// </summary>
	public class PresetSetupComponentGroup : IOnhandSetupPluginProviderGroup
	{
		private readonly OnhandSetupListSet groups;

		public PresetSetupComponentGroup(OnhandSetupListSet groups)
		{
			this.groups = groups;
		}

		public string Name
		{
			get { return "Preset Groups"; }
		}

		public IDescriptorSet PresetGroups
		{
			get
			{
				DescriptorSet set = new DescriptorSet();
				foreach (IOnhandSetupList list in this.groups.Enumerate())
				{
					set.ForceAdd(new Descriptor(list.Name));
				}
				return set;
			}
		}

		public IProgramComponentProvider[] Enumerate()
		{
			return this.Enumerate(new Descriptor(this.groups.Effective.Name));
		}

		public IProgramComponentProvider[] Enumerate(IDescriptor presetGroup)
		{
			List<IProgramComponentProvider> components = new List<IProgramComponentProvider>();
			OnhandSetupList list = presetGroup != null ? this.groups.Find(presetGroup.Name) : null;
			if (list != null)
			{
				foreach (ITestSetupSequenceItem item in list.Sequence.ToArray())
				{
					TestSetup setup = ((TestSetupSequenceItem)item).Setup;
					components.Add(new Offered(setup.Name, new TestSetupPlugin(setup.Clone(setup.Name))));
				}
			}
			return components.ToArray();
		}

		private class Offered : IProgramComponentProvider
		{
			public Offered(string name, object component)
			{
				this.Name = name;
				this.Component = component;
			}

			public string Name { get; private set; }

			public object Component { get; private set; }

			public override string ToString()
			{
				return this.Name;
			}
		}
	}
}
