/*
 * Checks the started program through ProgramFixture. The main window must be visible and must host
 * the session's GUI, Single must be enabled, and Classic Test must be checked. A single run under
 * a device id must add a result row that shows that id.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Agilent.B1500.Test.Operation.Tests
{
	public class MainWindowTests
	{
		[Fact]
		public void TheStartBuildsTheWholeModuleOnTheMainWindow()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				Assert.True(program.Window.Visible);
				Assert.Same(program.Window, program.Session.Gui.ParentForm);
				Assert.True(program.Window.SingleEnabled);
				Assert.True(program.Window.ClassicTestChecked);
				Assert.False(program.Window.GetWorkingArea().IsEmpty);
			}
		}

		[Fact]
		public void SingleFromTheMenuAddsARecordToTheResultList()
		{
			using (ProgramFixture program = new ProgramFixture())
			{
				// The tag is set on the bench before the run, and the new row must then contain
				// it.
				program.Session.Bench.TargetTag = "DUT-7";
				program.RunSingle();
				ListView list = program.ResultList();
				Pump.Until(() => list.Items.Count == 1);
				Assert.Contains("DUT-7", list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(cell => cell.Text));
			}
		}
	}
}
