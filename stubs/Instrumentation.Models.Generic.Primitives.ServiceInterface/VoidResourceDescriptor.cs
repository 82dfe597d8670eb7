// Stand-in for Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface.VoidResourceDescriptor: names a resource (a channel) by its name only.
namespace Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface
{
	/// <summary>
	/// Names a resource, such as an output channel, without holding it.
	/// </summary>
	public class VoidResourceDescriptor
	{
		public VoidResourceDescriptor(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }
	}
}
