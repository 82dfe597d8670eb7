namespace Agilent.B1500.Test.Operation.PrimitiveTest
{
	/// <summary>
	/// The names of the kinds of classic test, as a setup's Profile.TestProfile.Name gives them.
	/// </summary>
	public static class PrimitiveTestKinds
	{
		public const string IvSweep = "IV Sweep";
		public const string MultiChannelIvSweep = "Multi Channel IV Sweep";
		public const string IvListSweep = "IV List Sweep";
		public const string IvtSampling = "IVt Sampling";
		public const string CvSweep = "CV Sweep";
		public const string SpguControl = "SPGU Control";
		public const string Matrix = "Matrix";
		public const string Versatile = "Versatile";
	}
}
