// Stand-in for Agilent.B1500.Test.Methods.ServiceInterface.ITestSetupSequence: the ordered items of a favorites list or preset group.
using Agilent.B1500.InterOpModels;
using System.Threading;

namespace Agilent.B1500.Test.Methods.ServiceInterface
{
	public interface ITestSetupSequence
	{
		int Count { get; }
		ITestSetupSequenceItem this[int index] { get; }
		ITestSetupSequenceItem[] ToArray();
		int IndexOf(ITestSetupSequenceItem item);
		/// <summary>The number of items that a quick test run includes.</summary>
		int CountSubjected();
		void Remove(ITestSetupSequenceItem item);
		/// <summary>Moves an item to another place in this sequence.</summary>
		void Move(int from, int to);
		/// <summary>Moves the items to the end of another sequence.</summary>
		void Move(int[] indices, ITestSetupSequence destination);
		/// <summary>Moves an item to a place in another sequence.</summary>
		void Move(int index, ITestSetupSequence destination, int destinationIndex);
		/// <summary>Copies the items to the end of another sequence.</summary>
		void Copy(int[] indices, ITestSetupSequence destination);
		/// <summary>Copies an item to a place in another sequence.</summary>
		void Copy(int index, ITestSetupSequence destination, int destinationIndex);
		/// <summary>Signalled on every change of the items (wrapped in an AsyncEvent).</summary>
		EventAsserter Changed { get; }
	}
}
