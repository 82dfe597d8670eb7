// Stand-in for Agilent.B1500.Profile.DescriptorSet: a list of descriptors in which each one appears once.
using System.Collections;
using System.Collections.Generic;
using Agilent.B1500.DataModels;

namespace Agilent.B1500.Profile
{
	/// <summary>
	/// Descriptors in the order added; the same instance is never held twice.
	/// </summary>
	public class DescriptorSet : IDescriptorSet, IEnumerable<IDescriptor>
	{
		private readonly List<IDescriptor> items = new List<IDescriptor>();

		public int Count
		{
			get { return this.items.Count; }
		}

		public IDescriptor this[int index]
		{
			get { return this.items[index]; }
		}

		/// <summary>
		/// Adds the descriptor, even when another member has the same name; a descriptor that
		/// is already a member (the same instance) is not added again. Null is ignored.
		/// </summary>
		public void ForceAdd(IDescriptor item)
		{
			if (item == null)
			{
				return;
			}
			foreach (IDescriptor member in this.items)
			{
				if (ReferenceEquals(member, item))
				{
					return;
				}
			}
			this.items.Add(item);
		}

		public IEnumerator<IDescriptor> GetEnumerator()
		{
			return this.items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
