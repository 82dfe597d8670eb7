/*
 * An NlsException subtype with no members of its own. Every constructor passes straight to the
 * base, and the serialization constructor lets instances be rebuilt from serialized data.
 */
using System;
using System.Runtime.Serialization;
using Agilent.B1500.Nls;

namespace Agilent.B1500.Test.Operation
{
	[Serializable]
	public class NotChangeTestSetupException : NlsException
	{
		public NotChangeTestSetupException()
		{
		}

		public NotChangeTestSetupException( SystemException e ) : base( e )
		{
		}

		public NotChangeTestSetupException( NotChangeTestSetupException e ) : base( e )
		{
		}

		public NotChangeTestSetupException(SerializationInfo info, StreamingContext context) : base( info, context )
		{
		}
	}
}
