using System.IO;
using System.Linq;
using System.Windows.Forms;
using DaldeRex;
using XmlSettings;
using Xunit;

namespace DaldeRex.Tests
{
    public class SettingsTests : ProgramTest
    {
        [Fact]
        public void TunnelSettingsAreSavedUnderTheirNamesAndReadBackByANewDialog()
        {
            var config = new tunnelConfig();
            Assert.Equal("", new SettingsFile(AppText.ce).GetElement(AppText.te));
            config.proxyUrl.Text = "http://proxy.example:3128";
            config.tokenUrl.Text = "http://127.0.0.1:9000";
            config.userName.Text = "user";
            config.password.Text = "secret";
            config.webSocketUrl.Text = "ws://127.0.0.1:9000/tunnel";
            config.localPort.Text = "15432";
            config.comboBox1.SelectedItem = "Error";
            Assert.Equal("Error", MainForm.logLevelSetting);
            Assert.True(Field<Button>(config, "btnSave").Enabled);
            Click(config, "btnSave_event");
            Assert.False(Field<Button>(config, "btnSave").Enabled);

            var again = new tunnelConfig();
            Assert.Equal(new[] { "http://proxy.example:3128", "http://127.0.0.1:9000", "user", "secret", "ws://127.0.0.1:9000/tunnel", "15432", "Error" },
                new[] { again.proxyUrl.Text, again.tokenUrl.Text, again.userName.Text, again.password.Text, again.webSocketUrl.Text, again.localPort.Text, again.comboBox1.Text });
            Assert.Equal("ws://127.0.0.1:9000/tunnel", new SettingsFile(AppText.ce).GetElement("WebSocketUrl"));
            Assert.False(Field<Button>(again, "btnSave").Enabled);
        }

        [Fact]
        public void DatabaseSettingsStartWithDefaultsAndAnEditedTimeoutAloneCanBeSaved()
        {
            var config = new databasesConfig();
            Assert.Equal(AppText.df6, config.NHost.Text);
            Assert.Equal(AppText.df19, config.CTableName.Text);
            Assert.False(Field<Button>(config, "SveBtn").Enabled);
            config.CTimeOut.Text = "45";
            Assert.True(Field<Button>(config, "SveBtn").Enabled);
            Click(config, "SveBtnclk");
            Pg.Fill(config, "src_t", "dst_same");
            Click(config, "SveBtnclk");

            var again = new databasesConfig();
            Assert.Equal(new[] { "127.0.0.1", Pg.Port, "postgres", "", Pg.Source, "public", "src_t", "127.0.0.1", Pg.Port, "postgres", "", Pg.Destination, "public", "dst_same", "30" },
                new[] { again.NHost.Text, again.NPort.Text, again.NUser.Text, again.NPassword.Text, again.NDatabaseName.Text, again.NSchemaName.Text, again.NTableName.Text,
                        again.CHost.Text, again.CPort.Text, again.CUser.Text, again.CPassword.Text, again.CDatabaseName.Text, again.CSchemaName.Text, again.CTableName.Text, again.CTimeOut.Text });
            Assert.Equal("dst_same", new SettingsFile(AppText.sConfigFile).GetElement(AppText.CTableName1));
        }

        [Fact]
        public void TunnelSettingsFileWithoutAnElementLoadsTheOthersAndSaveAddsIt()
        {
            File.WriteAllText(AppText.ce, "<Settings><ProxyUrl></ProxyUrl><TokenUrl>http://127.0.0.1:9000</TokenUrl></Settings>");
            using (var dialogs = new Dialogs())
            {
                var config = new tunnelConfig();
                Assert.Empty(dialogs.Texts);
                Assert.Equal("http://127.0.0.1:9000", config.tokenUrl.Text);
                config.comboBox1.SelectedItem = "Error";
                Click(config, "btnSave_event");
            }
            Assert.Equal("Error", new SettingsFile(AppText.ce).GetElement(AppText.re));
        }

        [Fact]
        public void SettingsFilesThatCannotBeReadAreWrittenAnewOnSave()
        {
            File.WriteAllText(AppText.ce, "<Settings><ProxyUrl>");
            File.WriteAllText(AppText.sConfigFile, "<Settings><NHost>");
            using (var dialogs = new Dialogs())
            {
                var tunnel = new tunnelConfig();
                var databases = new databasesConfig();
                Assert.Equal(2, dialogs.Texts.Count);
                tunnel.tokenUrl.Text = "http://127.0.0.1:9000";
                databases.NHost.Text = "127.0.0.1";
                Click(tunnel, "btnSave_event");
                Click(databases, "SveBtnclk");
            }
            Assert.Equal("http://127.0.0.1:9000", new tunnelConfig().tokenUrl.Text);
            Assert.Equal("127.0.0.1", new databasesConfig().NHost.Text);
        }

        [Theory]
        [InlineData("dst_same", "30", true, AppText.msg5)]
        [InlineData("dst_same", "0", true, AppText.msg5)]
        [InlineData("dst_type", "30", true, AppText.msg3)]
        [InlineData("dst_name", "30", true, AppText.msg4)]
        [InlineData("dst_missing", "30", true, AppText.msg2)]
        [InlineData("a.b", "30", true, "Invalid schema or table name.")]
        [InlineData("dst_same", "30", false, "Failed to connect")]
        public void DatabaseTestComparesTheTwoTables(string destinationTable, string timeout, bool reachable, string message)
        {
            Pg.Exec(Pg.Source, "drop table if exists src_t; create table src_t (id integer, name text, amount numeric)");
            Pg.Exec(Pg.Destination, "drop table if exists dst_same, dst_type, dst_name, dst_missing;"
                + "create table dst_same (id integer, name text, amount numeric); create table dst_type (id integer, name integer, amount numeric);"
                + "create table dst_name (id integer, label text, amount numeric); create table dst_missing (id integer, name text)");
            var config = new databasesConfig();
            Pg.Fill(config, "src_t", destinationTable, timeout);
            if (!reachable) config.NPort.Text = "1";

            using (var dialogs = new Dialogs())
            {
                Click(config, "dbconnclk");
                Assert.Single(dialogs.Texts);
                Assert.StartsWith(message, dialogs.Texts[0]);
            }
        }

        [Fact]
        public void DatabaseTestPressedMoreTimesThanThePoolHoldsMatchesEachTime()
        {
            Pg.Exec(Pg.Source, "drop table if exists src_t; create table src_t (id integer, name text)");
            Pg.Exec(Pg.Destination, "drop table if exists dst_same; create table dst_same (id integer, name text)");
            var config = new databasesConfig();
            Pg.Fill(config, "src_t", "dst_same");

            // Each Test opens two connections: 101 runs are more than the pool (100) or the server holds.
            using (var dialogs = new Dialogs())
            {
                for (int run = 0; run < 101; run++)
                    Click(config, "dbconnclk");
                Assert.Equal(Enumerable.Repeat(AppText.msg5, 101), dialogs.Texts);
            }
        }
    }
}
