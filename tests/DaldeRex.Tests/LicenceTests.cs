using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DaldeRex;
using LicenceManager;
using Xunit;

namespace DaldeRex.Tests
{
    public class LicenceTests : ProgramTest
    {
        // The tests' own secret: the product's is never used to make a key.
        private const string Secret = "0123456789abcdef";
        private static readonly string Board = LicenceInfo.GetBoardId();

        private static LicenceInfo Licence(LicenceType type, string board, int endInDays, int lastUsedInDays)
        {
            return new LicenceInfo
            {
                LicenceType = type, MachineId = board, Name = "Test client",
                StartDate = DateTime.Today.AddDays(-10), EndDate = DateTime.Today.AddDays(endInDays),
                LastUsedDate = DateTime.Now.AddDays(lastUsedInDays)
            };
        }

        [Fact]
        public void FullLicenceForThisBoardIsValidAndReadBack()
        {
            var manager = new LicenceKeyManager(Secret);
            byte[] key = manager.GenerateKey(Licence(LicenceType.Full, Board, -1, -1), Algorithm.AES);

            Assert.NotEqual("", Board);
            Assert.True(manager.Validate(key, Algorithm.AES));
            LicenceInfo info = manager.GetLicenceInfo(key, Algorithm.AES);
            Assert.Equal(LicenceType.Full, info.LicenceType);
            Assert.Equal(Board, info.MachineId);
            Assert.Equal("Test client", info.Name);
        }

        [Theory]
        [InlineData(LicenceType.Full, "another-board", 30)]
        [InlineData(LicenceType.Trial, null, -1)]
        public void LicenceForAnotherBoardOrAnExpiredTrialFails(LicenceType type, string board, int endInDays)
        {
            var manager = new LicenceKeyManager(Secret);
            byte[] key = manager.GenerateKey(Licence(type, board ?? Board, endInDays, -1), Algorithm.AES);

            Assert.False(manager.Validate(key, Algorithm.AES));
        }

        [Fact]
        public void TrialLastUsedInTheFutureThrows()
        {
            var manager = new LicenceKeyManager(Secret);
            byte[] key = manager.GenerateKey(Licence(LicenceType.Trial, Board, 30, 2), Algorithm.AES);

            Assert.Throws<Exception>(() => manager.Validate(key, Algorithm.AES));
        }

        [Fact]
        public void KeyGivenAsHexStringIsValid()
        {
            var manager = new LicenceKeyManager(Secret);
            byte[] key = manager.GenerateKey(Licence(LicenceType.Trial, Board, 30, -1), Algorithm.AES);
            string hex = BitConverter.ToString(key).Replace("-", "");

            Assert.True(manager.Validate(hex, Algorithm.AES));
            Assert.Equal(DateTime.Today.AddDays(30), manager.GetLicenceInfo(hex, Algorithm.AES).EndDate);
        }

        [Fact]
        public void DesKeyWithEightCharacterSecretIsValid()
        {
            var manager = new LicenceKeyManager("8-secret");
            byte[] key = manager.GenerateKey(Licence(LicenceType.Full, Board, -1, -1), Algorithm.DES);

            Assert.True(manager.Validate(key, Algorithm.DES));
            Assert.Equal("Test client", manager.GetLicenceInfo(key, Algorithm.DES).Name);
        }

        [Fact]
        public void FileThatIsNoLicenceIsRefusedWithTheErrorMessage()
        {
            var form = new LicenceForm();

            var error = Assert.Throws<Exception>(() => form.CheckLicenceKey(Encoding.ASCII.GetBytes("this file is no licence")));
            Assert.Equal(AppText.errorMessage, error.Message);
            Assert.False(File.Exists(AppText.licenceFile));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void StartWithoutAValidLicenceOpensTheDialogWithTheBoardId(bool storedFileThatIsNoLicence)
        {
            if (storedFileThatIsNoLicence)
                File.WriteAllBytes(ResourceValues.licenceFile, Encoding.ASCII.GetBytes("this file is no licence"));
            string shownBoard = null;
            using (var main = new MainForm())
            using (var dialogs = new Dialogs(onForm: form => shownBoard = Field<TextBox>(form, "textBoxBoardId").Text))
            {
                Assert.False(main.CheckLicence());
                Assert.Equal(new[] { "LicenceForm" }, dialogs.Forms);
                Assert.Empty(dialogs.Texts);
            }
            Assert.Equal(Board, shownBoard);
        }

        [Fact]
        public void AboutBoxShowsTheAssemblyAndTheLicenceInUse()
        {
            string texts = null;
            using (var main = new MainForm())
            using (new Dialogs(onForm: form =>
            {
                var about = (AboutForm)form;
                texts = string.Join("|", Field<Label>(about, "labelProductName").Text, Field<Label>(about, "labelCompanyName").Text,
                    about.labLicenceType.Text, about.labLicenceTo.Text, about.labExpiredDate.Text);
            }))
            {
                main.licenceInfo = Licence(LicenceType.Trial, Board, 30, -1);
                Click(main, "aboutMenuItem_Click");
            }
            Assert.Contains("DaldeRex", texts);
            Assert.Contains("1.0.0.0", texts);
            Assert.Contains("Contoso", texts);
            Assert.Contains("Trial", texts);
            Assert.Contains("Test client", texts);
            Assert.Contains(DateTime.Today.AddDays(30).ToString("dd-MM-yyyy"), texts);
        }
    }
}
