// Stand-in for Agilent.B1500.Transport.ServiceInterface.PackageImportFailureException: a package file held nothing usable.
using Agilent.B1500.Nls;

namespace Agilent.B1500.Transport.ServiceInterface
{
	public class PackageImportFailureException : NlsException
	{
		public PackageImportFailureException(string path)
		{
			this.Path = path;
		}

		/// <summary>The file that failed.</summary>
		public string Path { get; }

		public override string Message
		{
			get { return "Cannot import " + this.Path + "."; }
		}
	}
}
