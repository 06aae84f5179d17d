/*
 * Checks that text survives a round trip through SecurityManager's Encrypt and Decrypt, and that
 * Decrypt reports a failure through its static errorMsg field.
 */
using TA.Core.Security;
using Xunit;

namespace TA.Core.Tests
{
    public class SecurityTests
    {
        [Fact]
        public void EncryptThenDecryptGivesTheTextBack()
        {
            string cipher = SecurityManager.Encrypt("password 1");

            Assert.NotEqual("password 1", cipher);
            Assert.Equal("password 1", SecurityManager.Decrypt(cipher));
            // errorMsg is static, so it is read right after the call whose outcome it describes.
            Assert.Equal("", SecurityManager.errorMsg);
        }

        [Fact]
        public void DecryptOfTextThatIsNotBase64GivesEmptyAndAnError()
        {
            Assert.Equal("", SecurityManager.Decrypt("not base64!"));
            Assert.NotEqual("", SecurityManager.errorMsg);
        }
    }
}
