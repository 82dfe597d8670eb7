/*
 * Builds the text for the information dialog in one StringBuilder: a kind line only when the
 * profile names a test kind, then a title line, then the profile description after a blank line,
 * then one line per numeric parameter after another blank line.
 */
using System.Globalization;
using System.Text;
using Agilent.B1500.Test.Methods.ServiceInterface;

namespace Agilent.B1500.Test.Operation.PrimitiveTest
{
	/// <summary>
	/// Writes the information of a test setup as text: kind, title, description and values.
	/// </summary>
	public static class TestInformation
	{
		public static string Describe(ITestSetup setup)
		{
			StringBuilder text = new StringBuilder();
			ITestSetupProfile profile = setup.Profile;
			IEditableTestSetup editable = setup as IEditableTestSetup;
			if (profile != null && profile.TestProfile != null)
			{
				text.AppendLine("Test: " + profile.TestProfile.Name);
			}
			// The title line is always written: the editable setup's Title when the setup is one,
			// else the profile's name, else empty.
			text.AppendLine("Setup title: " + (editable != null ? editable.Title : (profile != null ? profile.Name : string.Empty)));
			if (profile != null && !string.IsNullOrEmpty(profile.Description))
			{
				text.AppendLine();
				text.AppendLine(profile.Description);
			}
			if (editable != null && editable.Parameters != null && editable.Parameters.Length > 0)
			{
				text.AppendLine();
				foreach (object p in editable.Parameters)
				{
					// Parameters that are not ITestSetupParameter are skipped without a line.
					ITestSetupParameter number = p as ITestSetupParameter;
					if (number != null)
					{
						// G6 keeps six significant digits, so 0.0012345678 prints as 0.00123457;
						// TrimEnd drops the trailing space left when the unit is empty.
						text.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0} = {1:G6} {2}", number.Name, number.Value, number.Unit).TrimEnd());
					}
				}
			}
			return text.ToString();
		}
	}
}
