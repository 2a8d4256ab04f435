/*
 * Tests the program's start. Running the assembly's entry point must open FormTbLevelOne on its
 * first row. ConnectionManager must name the application key it could not find when a required
 * data source has no configuration entry.
 */
using System.Configuration;
using System.Reflection;
using System.Windows.Forms;
using MicroFour.StrataFrame.Data;
using MicroFour.StrataFrame.UI.Windows.Forms;
using Xunit;

namespace AppTesteStrataFrame.Tests
{
    public class StartTests
    {
        [Fact]
        public void Main_opens_FormTbLevelOne_on_the_first_row()
        {
            TestDatabase.Create("ALPHA", "BETA");
            string name = null;
            int children = -1;
            TestDatabase.WhenShown<FormTbLevelOne>(form =>
            {
                name = TestDatabase.Get<Textbox>(form, "txtNameLevelOne").Text;
                children = TestDatabase.Get<System.Windows.Forms.ListView>(form, "listView1").Items.Count;
                // The callback reads the fields and then closes the form, so that the entry
                // point's invocation can return.
                form.Close();
            });

            typeof(FormTbLevelOne).Assembly.EntryPoint.Invoke(null, null);

            Assert.Equal("ALPHA", name);
            Assert.Equal(0, children);
        }

        [Fact]
        public void A_missing_connection_entry_is_reported_by_its_name()
        {
            // ApplicationKey is static, so it is saved here and restored in finally for the other
            // tests.
            string key = ConnectionManager.ApplicationKey;
            ConnectionManager.ApplicationKey = "NoSuchApplication";
            try
            {
                ConnectionManager.AddRequiredDataSourceItem("", "SQL Connection", DataSourceTypeOptions.SQL, "MyDatabase", "");
                // SetConnections must fail for the registered data source, and the message must
                // quote the unknown key.
                ConfigurationErrorsException error = Assert.Throws<ConfigurationErrorsException>(() => ConnectionManager.SetConnections());
                Assert.Contains("'NoSuchApplication'", error.Message);
            }
            finally
            {
                ConnectionManager.ApplicationKey = key;
            }
        }
    }
}
