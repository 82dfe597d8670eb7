using System.Windows.Forms;
using Xunit;

namespace Agilent.B1500.Test.Operation.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void MainWindowOpensAndCloses()
        {
            using (MainWindow window = new MainWindow())
            {
                window.Show();
                Application.DoEvents();
                Assert.True(window.Visible);
                Assert.False(window.GetWorkingArea().IsEmpty);
                window.Close();
                Assert.True(window.IsDisposed);
            }
        }
    }
}
