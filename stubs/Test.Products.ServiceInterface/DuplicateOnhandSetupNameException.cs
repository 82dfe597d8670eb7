// Stand-in for Agilent.B1500.Test.Products.ServiceInterface.DuplicateOnhandSetupNameException: a favorites list already holds a setup of that name.
using Agilent.B1500.Nls;

namespace Agilent.B1500.Test.Products.ServiceInterface
{
	public class DuplicateOnhandSetupNameException : NlsException
	{
		public DuplicateOnhandSetupNameException(string name)
		{
			this.Name = name;
		}

		/// <summary>The setup name in use.</summary>
		public string Name { get; }

		public override string Message
		{
			get { return "A setup named \"" + this.Name + "\" already exists."; }
		}
	}
}
