// Stand-in for Agilent.B1500.DataModels.Descriptor: a plain named keyword.
using System;

namespace Agilent.B1500.DataModels
{
	/// <summary>
	/// A keyword held as its text; compares and prints as that text.
	/// </summary>
	public class Descriptor : IDescriptor, IComparable, IComparable<string>
	{
		private readonly string name;

		public Descriptor(string name)
		{
			this.name = name ?? string.Empty;
		}

		public string Name
		{
			get { return this.name; }
		}

		public int CompareTo(string other)
		{
			return string.CompareOrdinal(this.name, other);
		}

		public int CompareTo(object other)
		{
			IDescriptor descriptor = other as IDescriptor;
			return CompareTo(descriptor != null ? descriptor.Name : other == null ? null : other.ToString());
		}

		public override bool Equals(object obj)
		{
			Descriptor other = obj as Descriptor;
			return other != null && other.name == this.name;
		}

		public override int GetHashCode()
		{
			return this.name.GetHashCode();
		}

		public override string ToString()
		{
			return this.name;
		}
	}
}
