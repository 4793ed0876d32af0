using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DaldeRex;
using Xunit;

namespace DaldeRex.Tests
{
    public class CopyTests : ProgramTest
    {
        private const string Rows = "select string_agg(concat_ws('|', id, name, amount, seen, coalesce(name, 'null')), ';' order by id) from ";

        private static MainForm MainWithTables(int rows)
        {
            Pg.Exec(Pg.Source, "drop table if exists insights; create table insights (id integer, name text, amount numeric, seen timestamp);"
                + "insert into insights values (1, 'alpha', 12.50, '2026-01-02 03:04:05'), (2, null, -3, '1999-12-31 23:59:59'), (3, 'gamma', null, null)");
            Pg.Exec(Pg.Source, "delete from insights where id > " + rows);
            Pg.Exec(Pg.Destination, "drop table if exists customer; create table customer (id integer, name text, amount numeric, seen timestamp)");
            var main = new MainForm();
            Pg.Fill(MainForm.databasesConf, "insights", "customer");
            return main;
        }

        [Fact]
        public void CopyNowInsertsEveryRowWithItsValuesAndSaysHowMany()
        {
            using (var main = MainWithTables(3))
            using (var dialogs = new Dialogs())
            {
                Click(main, "downloadMenItem_Click");
                Assert.Equal(new[] { "3" + ResourceValues.lignesInserees }, dialogs.Texts);
            }
            Assert.Equal(Pg.Scalar(Pg.Source, Rows + "insights"), Pg.Scalar(Pg.Destination, Rows + "customer"));
            Assert.Contains("Information : 3" + ResourceValues.lignesTransferees, Log);
        }

        [Fact]
        public void FailedCopyIsLoggedWithoutMessage()
        {
            using (MainWithTables(3))
            using (var dialogs = new Dialogs())
            {
                MainForm.databasesConf.CTableName.Text = "missing_table";
                MainForm.moveData(false);
                Assert.Empty(dialogs.Texts);
            }
            Assert.Contains("Error : 42P01", Log);
            Assert.DoesNotContain(ResourceValues.lignesTransferees, Log);
        }

        [Fact]
        public void RepeatedCopiesGiveTheirConnectionsBack()
        {
            // More runs than the connection pool holds (100): each run must close what it opens.
            using (MainWithTables(1))
            {
                for (int run = 0; run < 101; run++)
                    MainForm.moveData(true);
            }
            Assert.Equal(101L, Pg.Scalar(Pg.Destination, "select count(*) from customer"));
            Assert.Equal(101, Log.Split('\n').Count(line => line.Contains(ResourceValues.lignesTransferees)));
        }

        [Fact]
        public void ScheduledCopyRunsAtStartThenAtEachRepeat()
        {
            using (var main = MainWithTables(1))
            using (new Dialogs(onForm: form =>
            {
                // The start time keeps hours and minutes only: stay clear of Quartz's one-minute
                // misfire threshold.
                while (DateTime.Now.Second > 40) Thread.Sleep(500);
                Field<DateTimePicker>(form, "dateTimePicker1").Value = DateTime.Now;
                Field<CheckBox>(form, "checkBox2").Checked = true;
                Field<NumericUpDown>(form, "numericUpDown1").Value = 1;
                Field<ComboBox>(form, "comboBox1").SelectedItem = "Seconds";
                Field<NumericUpDown>(form, "numericUpDown2").Value = 2;
                form.BeginInvoke(new Action(() => Click(form, "btnOK_Click")));
            }))
            {
                Click(main, "scheduleMenuItem_Click");
                Assert.True(Pump(() => Pg.Scalar(Pg.Destination, "select count(*) from customer").Equals(3L), 30));
                Thread.Sleep(2000);
            }
            Assert.Equal(3L, Pg.Scalar(Pg.Destination, "select count(*) from customer"));
            Assert.Equal(3, Log.Split('\n').Count(line => line.Contains(ResourceValues.lignesTransferees)));
        }
    }
}
