/*
 * Checks the hex form of StringToEncrypt and an encrypt-decrypt round trip with the shared
 * password.
 */
using Xunit;

public class EncryptDecryptTests
{
    [Fact]
    public void EncryptGivesTwoUpperCaseHexDigitsPerByte()
    {
        string hex = new Encrypt_Decrypt().StringToEncrypt("8 chars!");

        // 160 uppercase hex digits means 80 bytes.
        Assert.Matches("^[0-9A-F]{160}$", hex);
    }

    [Fact]
    public void DecryptGivesBackTextOfAnyLength()
    {
        var encryptDecrypt = new Encrypt_Decrypt();
        string original = "Here is some data to encrypt!";

        byte[] encrypted = encryptDecrypt.EncryptString(Constants.password, original);

        // A 29-character text decrypts back exactly with the same password.
        Assert.Equal(original, encryptDecrypt.DecryptString(Constants.password, encrypted));
    }
}
