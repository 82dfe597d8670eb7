// Stand-in for Agilent.B1500.Nls.NlsManifestAttribute: names the resources where an NLS exception's messages are.
using System;

namespace Agilent.B1500.Nls
{
	/// <summary>
	/// Put on an NlsException subclass whose messages are not in resources of its own name:
	/// <paramref name="baseName"/> is the resource base name (e.g. "Agilent.B1500.Test.Operation.ResourceNLS_Test"),
	/// looked up in the subclass's assembly.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
	public sealed class NlsManifestAttribute : Attribute
	{
		public NlsManifestAttribute(string name, string baseName)
		{
			this.Name = name;
			this.BaseName = baseName;
		}

		public string Name { get; private set; }

		public string BaseName { get; private set; }
	}
}
