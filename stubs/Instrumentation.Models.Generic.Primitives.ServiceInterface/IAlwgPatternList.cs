// Stand-in for Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface.IAlwgPatternList: a list of ALWG patterns found by name.
using Agilent.B1500.Transport.ServiceInterface;

namespace Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface
{
	/// <summary>
	/// A list of ALWG patterns with unique names.
	/// </summary>
	public interface IAlwgPatternList
	{
		int Count { get; }

		IAlwgPattern this[int index] { get; }

		IAlwgPattern this[string name] { get; }

		/// <summary>
		/// Adds a pattern; a pattern with the same name is replaced.
		/// </summary>
		void Add(IAlwgPattern pattern);

		void Clear();

		bool Contains(string name);

		/// <summary>
		/// Reads a pattern from a package without adding it to the list.
		/// </summary>
		IAlwgPattern ImportPattern(PackageTransporter package);

		/// <summary>
		/// Adds the patterns of another list whose names are not in this list yet.
		/// </summary>
		void Merge(IAlwgPatternList other);
	}
}
