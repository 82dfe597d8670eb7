// Stand-in for Agilent.B1500.Test.Bench.TestSetupSequence: the ordered stored setups of a preset group.
using System;
using Agilent.B1500.InterOpModels;
using System.Collections.Generic;
using System.Threading;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	public class TestSetupSequence : ITestSetupSequence
	{
		private readonly List<TestSetupSequenceItem> items = new List<TestSetupSequenceItem>();
		private readonly Signal changed = new Signal();
		private readonly OnhandSetupList owner;

		public TestSetupSequence(OnhandSetupList owner)
		{
			this.owner = owner;
		}

		public EventAsserter Changed
		{
			get { return this.changed.Handle; }
		}

		public Signal ChangeSignal
		{
			get { return this.changed; }
		}

		public int Count
		{
			get { lock (this.items) { return this.items.Count; } }
		}

		public ITestSetupSequenceItem this[int index]
		{
			get { lock (this.items) { return this.items[index]; } }
		}

		public TestSetupSequenceItem ItemAt(int index)
		{
			lock (this.items)
			{
				return this.items[index];
			}
		}

		public ITestSetupSequenceItem[] ToArray()
		{
			lock (this.items)
			{
				return this.items.ToArray();
			}
		}

		public int IndexOf(ITestSetupSequenceItem item)
		{
			lock (this.items)
			{
				return this.items.IndexOf(item as TestSetupSequenceItem);
			}
		}

		/// <summary>The index of the item with that setup name, or -1.</summary>
		public int IndexOf(string name)
		{
			lock (this.items)
			{
				return this.items.FindIndex(i => i.Key == name);
			}
		}

		public int CountSubjected()
		{
			lock (this.items)
			{
				return this.items.FindAll(i => i.Subjected).Count;
			}
		}

		public void Remove(ITestSetupSequenceItem item)
		{
			lock (this.items)
			{
				TestSetupSequenceItem mine = item as TestSetupSequenceItem;
				if (mine == null || !this.items.Remove(mine))
				{
					return;
				}
				mine.Owner = null;
			}
			this.Commit();
		}

		public void Move(int from, int to)
		{
			lock (this.items)
			{
				if (from < 0 || from >= this.items.Count)
				{
					return;
				}
				TestSetupSequenceItem item = this.items[from];
				this.items.RemoveAt(from);
				this.items.Insert(Math.Max(0, Math.Min(to, this.items.Count)), item);
			}
			this.Commit();
		}

		public void Move(int[] indices, ITestSetupSequence destination)
		{
			this.Transfer(indices, (TestSetupSequence)destination, -1, true);
		}

		public void Move(int index, ITestSetupSequence destination, int destinationIndex)
		{
			this.Transfer(new int[] { index }, (TestSetupSequence)destination, destinationIndex, true);
		}

		public void Copy(int[] indices, ITestSetupSequence destination)
		{
			this.Transfer(indices, (TestSetupSequence)destination, -1, false);
		}

		public void Copy(int index, ITestSetupSequence destination, int destinationIndex)
		{
			this.Transfer(new int[] { index }, (TestSetupSequence)destination, destinationIndex, false);
		}

		/// <summary>Adds a stored setup, replacing the item of the same name (at its place) or at index (-1 = end).</summary>
		public TestSetupSequenceItem Put(TestSetupSequenceItem item, int index)
		{
			lock (this.items)
			{
				int existing = this.items.FindIndex(i => i.Key == item.Key);
				if (existing >= 0)
				{
					this.items[existing].Owner = null;
					this.items[existing] = item;
				}
				else if (index < 0 || index > this.items.Count)
				{
					this.items.Add(item);
				}
				else
				{
					this.items.Insert(index, item);
				}
				item.Owner = this.owner;
			}
			return item;
		}

		/// <summary>Saves the list and signals Changed.</summary>
		public void Commit()
		{
			this.owner.Save();
			this.RaiseChanged();
		}

		public void RaiseChanged()
		{
			this.changed.Raise();
		}

		private void Transfer(int[] indices, TestSetupSequence destination, int destinationIndex, bool move)
		{
			List<TestSetupSequenceItem> picked = new List<TestSetupSequenceItem>();
			lock (this.items)
			{
				foreach (int index in indices)
				{
					if (index >= 0 && index < this.items.Count)
					{
						picked.Add(this.items[index]);
					}
				}
				if (move)
				{
					foreach (TestSetupSequenceItem item in picked)
					{
						this.items.Remove(item);
					}
				}
			}
			int at = destinationIndex;
			foreach (TestSetupSequenceItem item in picked)
			{
				TestSetupSequenceItem copy = new TestSetupSequenceItem(item.Setup.Clone(item.Setup.Name));
				copy.Owner = null;
				CopyFlags(item, copy);
				destination.Put(copy, at);
				if (at >= 0)
				{
					at++;
				}
			}
			if (move && !object.ReferenceEquals(destination, this))
			{
				this.Commit();
			}
			destination.Commit();
		}

		private static void CopyFlags(TestSetupSequenceItem from, TestSetupSequenceItem to)
		{
			to.Subjected = from.Subjected;
			to.Recording = from.Recording;
			to.TestRepeatCount = from.TestRepeatCount;
		}
	}
}
