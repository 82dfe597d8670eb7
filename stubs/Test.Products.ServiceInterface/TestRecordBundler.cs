// Stand-in for Agilent.B1500.Test.Products.ServiceInterface.TestRecordBundler: finds the records that belong together (a chain of appended runs).
using System;
using System.Collections.Generic;

namespace Agilent.B1500.Test.Products.ServiceInterface
{
	public class TestRecordBundler
	{
		/// <summary>Which related records a bundle takes in.</summary>
		[Flags]
		public enum Scopes
		{
			/// <summary>The record only.</summary>
			NONE = 0,
			/// <summary>The root of the record's application test too.</summary>
			ROOT = 1,
			/// <summary>Every record of the same application test.</summary>
			APPLICATION = 2,
			/// <summary>The other runs of the record's chain of appended runs.</summary>
			SIBLING = 4,
			/// <summary>Every linked record of the bundler's list.</summary>
			Filtered = 8,
			/// <summary>Every linked record, the given one included.</summary>
			AllExceptSelection = 16,
		}

		private readonly ITestRecord[] records;

		/// <summary>Bundles are taken from these records, in their order.</summary>
		public TestRecordBundler(ITestRecord[] records)
		{
			this.records = records ?? new ITestRecord[0];
		}

		public ITestRecord[] Bundle(ITestRecord record, Scopes scope)
		{
			return this.Bundle(new ITestRecord[] { record }, scope);
		}

		/// <summary>The records and the ones related to them by the scope, each once, in list order (records not in the list last).</summary>
		public ITestRecord[] Bundle(ITestRecord[] selection, Scopes scope)
		{
			List<ITestRecord> picked = new List<ITestRecord>();
			foreach (ITestRecord candidate in this.records)
			{
				foreach (ITestRecord record in selection)
				{
					if (record != null && Belongs(candidate, record, scope))
					{
						picked.Add(candidate);
						break;
					}
				}
			}
			foreach (ITestRecord record in selection)
			{
				if (record != null && !picked.Contains(record))
				{
					picked.Add(record);
				}
			}
			return picked.ToArray();
		}

		/// <summary>Like Bundle, for saving edits: the whole bundle of each record.</summary>
		public ITestRecord[] BundleRestoring(ITestRecord[] selection, Scopes scope)
		{
			return this.Bundle(selection, scope | Scopes.SIBLING);
		}

		private static bool Belongs(ITestRecord candidate, ITestRecord record, Scopes scope)
		{
			if (candidate.Equals(record))
			{
				return true;
			}
			// Records are linked only in chains of appended runs; the bench makes no leaf records of
			// application tests, so ROOT and APPLICATION take in no other record.
			return (scope & (Scopes.SIBLING | Scopes.Filtered | Scopes.AllExceptSelection)) != 0 && candidate.IsLinkedWith(record);
		}
	}
}
