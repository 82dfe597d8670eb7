using Agilent.B1500.Nls;

namespace Agilent.B1500.Test.Operation.TracerTest
{
	/// <summary>
	/// Thrown when a setup title cannot be used to store the setup (empty, too long, or with a
	/// character a file name cannot hold).
	/// </summary>
	public class InvalidSetupTitleException : NlsException
	{
		private readonly string title;

		public InvalidSetupTitleException(string title)
		{
			this.title = title;
		}

		public override string Message
		{
			get
			{
				return string.IsNullOrEmpty(title)
					? "Enter a setup title."
					: "The setup title \"" + title + "\" cannot be used: it must be at most 64 characters, without \\ / : * ? \" < > |, and not begin or end with a space.";
			}
		}
	}
}
