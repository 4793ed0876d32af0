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
    }
}
