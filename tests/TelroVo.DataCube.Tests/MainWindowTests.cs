/*
 * Opens the window that Factory.CreateFormMain builds, drains the message queue and checks that it
 * is visible.
 */
using System.Windows.Forms;
using Xunit;

namespace TelroVo.DataCube.Tests
{
    [StaticsZuruecksetzen]
    public class MainWindowTests
    {
        [Fact]
        public void StartOeffnetHauptfensterDerEdition()
        {
            using (var dialoge = new Dialoge())
            using (FormMain f = Factory.CreateFormMain())
            {
                f.Show();
                Application.DoEvents();
                Assert.True(f.Visible);
                // IsType demands exactly FormMain, not a type derived from it.
                Assert.IsType<FormMain>(f);
                f.Close();
            }
        }
    }
}
