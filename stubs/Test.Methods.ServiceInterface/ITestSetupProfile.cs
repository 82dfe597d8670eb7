// Stand-in for Agilent.B1500.Test.Methods.ServiceInterface.ITestSetupProfile: the name and description of a stored setup.
namespace Agilent.B1500.Test.Methods.ServiceInterface
{
	public interface ITestSetupProfile
	{
		/// <summary>The setup title, unique within a favorites list.</summary>
		string Name { get; }
		string Description { get; }
		/// <summary>The kind of test the setup belongs to.</summary>
		ITestProfile TestProfile { get; }
	}
}
