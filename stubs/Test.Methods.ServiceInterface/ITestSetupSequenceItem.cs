// Stand-in for Agilent.B1500.Test.Methods.ServiceInterface.ITestSetupSequenceItem: a stored setup in a favorites list or preset group.
using System;
using System.Collections.Generic;

namespace Agilent.B1500.Test.Methods.ServiceInterface
{
	public interface ITestSetupSequenceItem
	{
		/// <summary>The key of the item (its setup name).</summary>
		string Key { get; }
		ITestSetupProfile Profile { get; }
		/// <summary>True when a quick test run includes the item.</summary>
		bool Subjected { get; set; }
		/// <summary>True when a quick test run records the item's results.</summary>
		bool Recording { get; set; }
		/// <summary>How many times a quick test run repeats the item.</summary>
		int TestRepeatCount { get; set; }
		/// <summary>[0] the size of the item's file, [1] its size on disk.</summary>
		List<long> GetFileSize();
		/// <summary>The same for the files the item refers to.</summary>
		List<long> GetChildrenFileSize();
		DateTime GetLastWriteTime();
	}
}
