// Stand-in for Agilent.B1500.Test.Products.ServiceInterface.IOnhandSetupList: a favorites list (preset group) of stored setups.
using System;
using System.Collections.Generic;
using Agilent.B1500.DataModels;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Products.ServiceInterface
{
	/// <summary>A group is a descriptor too: the group selectors list the groups by name.</summary>
	public interface IOnhandSetupList : IDescriptor
	{
		string Name { get; }
		ITestSetupSequence Sequence { get; }
		/// <summary>Throws DuplicateOnhandSetupNameException when a stored setup has the name of the setup.</summary>
		void AssertUniqueness(ITestSetup setup);
		void AssertUniqueness(ITestSetupProfile profile);
		/// <summary>Adds a copy of the stored setup under a new name.</summary>
		void CopySetup(ITestSetupProfile profile);
		void RenameSetup(ITestSetupProfile profile, string name);
		/// <summary>The MD5 hash (hex) of the password, or "" when the list is not locked.</summary>
		string GetPassword();
		void SetPassword(string password);
		bool GetReadOnly();
		void SetReadOnly(bool readOnly);
		/// <summary>[0] the size of the list's file, [1] its size on disk.</summary>
		List<long> GetFileSize();
		/// <summary>The same for the files of its setups.</summary>
		List<long> GetChildrenFileSize();
		DateTime GetLastWriteTime();
	}
}
