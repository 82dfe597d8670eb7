// Stand-in for Agilent.B1500.Test.Bench.BenchException: an error of the bench shown to the user.
using System;
using System.Collections.Generic;
using System.Threading;
using Agilent.B1500.Nls;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.Test.Products.ServiceInterface;

namespace Agilent.B1500.Test.Bench
{
	/// <summary>An error of the bench shown to the user.</summary>
	public class BenchException : NlsException
	{
		private readonly string text;

		public BenchException(string text)
		{
			this.text = text;
		}

		public override string Message
		{
			get { return this.text; }
		}
	}
}
