using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VALVIVEX.PdWixTest;
using Xunit;
using static PVDBUtility.Tests.Harness;

namespace PVDBUtility.Tests
{
    /// <summary>
    /// One test for each job of ../shared/JOBS.md, numbered as there, run through the main
    /// window the way a user runs it.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void Job01_StartShowsMediaOracleHomeAndDatabase()
        {
            MakeDatabase("PVDB");
            string ini = WriteIni("localhost:1521/PVDB");
            WithForm(new[] { "/ini", ini, "/productxml", Path.Combine(Repo, "example", "product.xml") }, form =>
            {
                Assert.StartsWith("VALVIVEX Vision DB Utility v.", form.Text);
                Assert.Equal("VALVIVEX Vision v5.0.100 (01.06.2026) \"Example\"", Get<TextBox>(form, "teltevoVisionVersionTextBox").Text);
                Assert.Equal("OraDB19Home1", Get<ComboBox>(form, "oraHomeNameComboBox").Text);
                Assert.Equal(Home, Get<TextBox>(form, "oracleHomeTextBox").Text);
                Assert.Equal("19.0.0.0.0 (oraclient19.dll)", Get<TextBox>(form, "oracleHomeVersionTextBox").Text);
                Assert.Equal("localhost:1521/PVDB", Get<TextBox>(form, "dbConnectString").Text);
                Assert.Equal("4.6.11226 (GPS_NOR)", Get<TextBox>(form, "currentVersionTextBox").Text);
                Assert.Equal("AMERICA_AMERICAN.AL32UTF8", Get<TextBox>(form, "databaseCharsetTextBox").Text);
                Assert.Same(Get<TabPage>(form, "tabUpgrade"), Get<TabControl>(form, "tabControl1").SelectedTab);
            });
        }
    }
}
