using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DaldeRex;
using Xunit;

namespace DaldeRex.Tests
{
    public class LogTests : ProgramTest
    {
        [Fact]
        public void LevelChosenInTheTunnelSettingsKeepsLowerMessagesOut()
        {
            MainForm.WriteLog("written at the default level", MainForm.LogLevel.Information);
            new tunnelConfig().comboBox1.SelectedItem = "Error";
            MainForm.WriteLog("kept out", MainForm.LogLevel.Warning);
            MainForm.WriteLog("written as an error", MainForm.LogLevel.Error);

            Assert.Contains(" : Information : written at the default level", Log);
            Assert.DoesNotContain("kept out", Log);
            Assert.Contains(" : Error : written as an error", Log);
        }

        [Fact]
        public void LinesWrittenFromSeveralThreadsAtOnceAreAllKept()
        {
            var threads = Enumerable.Range(0, 8).Select(t => new Thread(() =>
            {
                for (int i = 0; i < 200; i++)
                    MainForm.WriteLog("thread " + t + " line " + i, MainForm.LogLevel.Information);
            })).ToList();
            threads.ForEach(thread => thread.Start());
            threads.ForEach(thread => thread.Join());

            Assert.Equal(1600, Log.Split('\n').Count(line => line.Contains(" : Information : thread ")));
        }

        [Fact]
        public void ViewerShowsTheLogAsItIsEachTimeItOpens()
        {
            var shown = new System.Collections.Generic.List<string>();
            using (var main = new MainForm())
            using (new Dialogs(onForm: form => shown.Add(Field<TextBox>(form, "logText").Text)))
            {
                Click(main, "logFilesMenuItem_Click");
                MainForm.WriteLog("a later line", MainForm.LogLevel.Information);
                Click(main, "logFilesMenuItem_Click");
            }
            Assert.Equal(2, shown.Count);
            Assert.Contains(ResourceValues.InitOK, shown[0]);
            Assert.DoesNotContain("a later line", shown[0]);
            Assert.Contains("a later line", shown[1]);
        }

        [Theory]
        [InlineData(DialogResult.Yes, false)]
        [InlineData(DialogResult.No, true)]
        public void EliminarLogAsksThenDeletesTheFile(DialogResult answer, bool kept)
        {
            using (var main = new MainForm())
            using (var dialogs = new Dialogs(answer))
            {
                Click(main, "deleteLogMenuItem_Click");
                Assert.Equal(new[] { ResourceValues.msgConfirmDelLogs }, dialogs.Texts);
            }
            Assert.Equal(kept, File.Exists(ResourceValues.logFilePath));
        }

        [Fact]
        public void ClosingTheWindowHidesItAndTheTrayShowsItAgain()
        {
            using (var main = new MainForm())
            {
                main.Show();
                main.Close();
                Assert.False(main.Visible);
                Assert.False(main.IsDisposed);
                Click(main, "notifyIcon1_DoubleClick");
                Assert.True(main.Visible);
                Assert.True(main.ShowInTaskbar);
            }
        }
    }
}
