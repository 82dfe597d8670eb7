// Stand-in for Agilent.B1500.Test.Products.ServiceInterface.IOnhandSetupListSet: the preset groups and which one is in use.
using System;
using Agilent.B1500.InterOpModels;
using System.Threading;
using Agilent.B1500.Nls;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.Transport.ServiceInterface;

namespace Agilent.B1500.Test.Products.ServiceInterface
{
	public interface IOnhandSetupListSet
	{
		/// <summary>The group in use.</summary>
		IOnhandSetupList EffectiveList { get; set; }
		/// <summary>Signalled when EffectiveList changes (SyncEvent asserter).</summary>
		EventAsserter EffectiveListChangeAsserter { get; }
		EventSyncer EffectiveListChangeSyncer { get; }
		IOnhandSetupList[] Enumerate();
		/// <summary>Adds a new empty group; throws DuplicateOnhandSetupListNameException on a name in use.</summary>
		IOnhandSetupList Add(string name);
		void Remove(IOnhandSetupList list);
		void SetName(IOnhandSetupList list, string name);
		/// <summary>Adds the groups of a package; returns the errors.</summary>
		NlsException[] Import(PackageTransporter transporter);
		/// <summary>Adds the group sourceName of a package as destinationName.</summary>
		NlsException[] Import(PackageTransporter transporter, string sourceName, string destinationName);
		PackageTransporter Export(IOnhandSetupList[] lists);
		PackageTransporter ExportEffectiveList();
		/// <summary>Throws DuplicateOnhandSetupNameException when the effective list has a setup of the package's name.</summary>
		void Exists(PackageTransporter transporter);
		/// <summary>Stores the setup of a package in the effective list (replacing a namesake); returns the errors.</summary>
		NlsException[] ImportSetup(PackageTransporter transporter);
		PackageTransporter ExportFavoriteSetup(ITestSetupProfile profile);
		void StartWarmingUpEffectiveList(TimeSpan delay);
		void StopWarmingUpEffectiveList();
	}
}
