// Stand-in for Agilent.B1500.Transport.ServiceInterface.TransportFunctionException: a package could not be read or written.
using Agilent.B1500.Nls;

namespace Agilent.B1500.Transport.ServiceInterface
{
	public class TransportFunctionException : NlsException
	{
		private readonly string text;

		public TransportFunctionException(string text)
		{
			this.text = text;
		}

		public override string Message
		{
			get { return this.text; }
		}
	}
}
