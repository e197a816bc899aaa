using System.Security.Cryptography;
using Xunit;

public class EncryptDecryptTests
{
    [Fact]
    public void EncryptGivesTwoUpperCaseHexDigitsPerByte()
    {
        string hex = new Encrypt_Decrypt().StringToEncrypt("8 chars!");

        Assert.Matches("^[0-9A-F]{32}$", hex);
    }

    [Fact]
    public void TextThatIsNotWholeBlocksThrows()
    {
        Assert.ThrowsAny<CryptographicException>(() => new Encrypt_Decrypt().StringToEncrypt("seven.."));
    }
}
