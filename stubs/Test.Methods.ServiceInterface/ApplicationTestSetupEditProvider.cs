// Stand-in for Agilent.B1500.Test.Methods.ServiceInterface.ApplicationTestSetupEditProvider: finds the editor for an application test setup among the editors registered for it.
using System.Collections.Generic;
using Agilent.B1500.GuiModels;

namespace Agilent.B1500.Test.Methods.ServiceInterface
{
	/// <summary>
	/// Makes editors for application test setups. The module that holds the editors registers
	/// their providers with <see cref="Register"/>; the first that accepts a setup makes its editor.
	/// </summary>
	public class ApplicationTestSetupEditProvider : IObjectGuiMediatorProvider
	{
		private static readonly List<IObjectGuiMediatorProvider> providers = new List<IObjectGuiMediatorProvider>();

		/// <summary>
		/// Adds an editor provider; a provider of the same class replaces the earlier one.
		/// </summary>
		public static void Register(IObjectGuiMediatorProvider provider)
		{
			lock (providers)
			{
				providers.RemoveAll(p => p.GetType() == provider.GetType());
				providers.Add(provider);
			}
		}

		public bool Test(object setup)
		{
			return Find(setup) != null;
		}

		public IObjectGuiMediator Create(object setup)
		{
			IObjectGuiMediatorProvider provider = Find(setup);
			return provider == null ? null : provider.Create(setup);
		}

		private static IObjectGuiMediatorProvider Find(object setup)
		{
			lock (providers)
			{
				return providers.Find(p => p.Test(setup));
			}
		}
	}
}
