using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

/// <summary>
/// This code is designed to perform AES encryption/decryption on a string.
/// </summary>
public class Encrypt_Decrypt
{

    public Encrypt_Decrypt()
    {
    
    }


    /// <summary>
    /// Encrypts the string passed as input and returns it as hex.
    /// </summary>
    /// <returns>String.</returns>
    public string StringToEncrypt(string input)
    {
            byte[] buf = EncryptString(Constants.password, input);
            // BitConverter gives "0A-FF"; removing dashes leaves "0AFF", two uppercase hex digits
            // per byte.
            return BitConverter.ToString(buf).Replace("-", "");
        
    }

    /// <summary>
    /// Encrypts the string passed as input
    /// ref: http://stackoverflow.com/questions/202011/encrypt-and-decrypt-a-string-in-c-sharp
    /// ref: https://msdn.microsoft.com/en-us/library/system.security.cryptography.rfc2898derivebytes(v=vs.110).aspx
    /// </summary>
    /// <param name="password"></param>
    /// <param name="message"></param>
    /// <returns>byte[]</returns>
   public byte[] EncryptString(string password, string message)
    {
          byte[] encrypted;           

        using (Rijndael rijAlg = new RijndaelManaged())
        {
            // The salt is the password's own ASCII bytes, so one password always gives the same
            // 16-byte AES-128 key.
            rijAlg.Key = new Rfc2898DeriveBytes(password, Encoding.ASCII.GetBytes(password)).GetBytes(16);
            rijAlg.Mode = CipherMode.CBC;
            // PKCS7 padding fills out the last 16-byte block, so text of any length encrypts.
            rijAlg.Padding = PaddingMode.PKCS7;

            // Create an encryptor to perform the stream transform.
            var encryptor = rijAlg.CreateEncryptor(rijAlg.Key, rijAlg.IV);
            using (var memoryStream = new MemoryStream())
            {
                // The random IV goes first, unencrypted, so that DecryptString can read it back.
                memoryStream.Write(rijAlg.IV, 0, rijAlg.IV.Length);
                using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                {
                    // The text is followed by keyGen's 32 bytes, which DecryptString verifies.
                    var data = UnicodeEncoding.Unicode.GetBytes(message).Concat(keyGen(password)).ToArray();
                    cryptoStream.Write(data, 0, data.Length);
                    // Flushing first puts the last block into memoryStream before ToArray copies
                    // it.
                    cryptoStream.FlushFinalBlock();

                    encrypted = memoryStream.ToArray();
                    cryptoStream.Clear();
                }
            }
            rijAlg.Clear();
        }

        return encrypted;

    }

   byte[] ComputeHmacSha256(byte[] dataToMac, byte[] key)
   {
       using (var hmac = new HMACSHA256(key))
       {
           return hmac.ComputeHash(dataToMac);
       }
   }
  

    /// <summary>
    /// Decrypts the string input
    /// </summary>
    /// <returns>String</returns>
    public string StringToDecrypt(string input)
    {
        byte[] secret2 = StringToByteArray("D1F4730630AF711A327DCDF232E5060F");

        string input2Dec = DecryptString(Constants.password, secret2);

        return input2Dec;

    }

   public string DecryptString(string password, byte[] secret)
   {
       string plaintext = null;            // decrypted text
      
       using (Rijndael rijAlg = new RijndaelManaged())
       {
           rijAlg.Key = new Rfc2898DeriveBytes(password, Encoding.ASCII.GetBytes(password)).GetBytes(16);
           rijAlg.Mode = CipherMode.CBC;
           rijAlg.Padding = PaddingMode.PKCS7;
           // The first 16 bytes are the IV that EncryptString wrote.
           rijAlg.IV = secret.Take(16).ToArray();

           // Create a decrytor to perform the stream transform.
           var decryptor = rijAlg.CreateDecryptor(rijAlg.Key, rijAlg.IV);
           using (var memoryStream = new MemoryStream(secret, 16, secret.Length - 16))
           {
               using (var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
               {

                   var decryptedBytes = ReadToEnd(cryptoStream);
                   // ToHex then StringToByteArray gives back the same bytes.
                   var decryptedData = StringToByteArray(ToHex(decryptedBytes));

                   var key = keyGen(password);
                   if(!VerifyByteArray(decryptedData,key))
                   { 
                    throw new Exception("password does not match ~ HMAC of salted password failed to verify in decrypt");
                   }

                   // The bytes before the last 32 are the text; VerifyByteArray has checked the last
                   // 32 against the key.
                   plaintext = UnicodeEncoding.Unicode.GetString(decryptedData.Take(decryptedData.Length - key.Length).ToArray());
               }
          
           }
           
       }

       return plaintext;
   }

   byte[] ReadToEnd(CryptoStream cryptoStream)
   {
       int data;
       var bytes = new List<byte>();
       // ReadByte returns -1 at end of stream and 0 to 255 otherwise, so Convert.ToByte never
       // overflows.
       while ((data = cryptoStream.ReadByte()) != -1)
       {
           bytes.Add(Convert.ToByte(data));
       }
       return bytes.ToArray();
   }

   byte[] keyGen(string password)
   {
   
       var data = System.Text.Encoding.ASCII.GetBytes(password);
            
           var hash_md5 = new MD5CryptoServiceProvider();            
           var hashed_md5 = hash_md5.ComputeHash(data);

           var hash_sha256 = new SHA256Managed();
           // MD5 gives 16 bytes, SHA-256 turns them into 32, and the HMAC keyed with that hash
           // gives 32 more.
           var hashed_sha256 = hash_sha256.ComputeHash(hashed_md5);

           var hmac_sha256 = new HMACSHA256();
           hmac_sha256.Key = hashed_sha256;

           return hmac_sha256.ComputeHash(hashed_sha256);
       
   }

   string ToHex(byte[] data) {
       var result = new StringBuilder();
       for (int i = 0; i < data.Length; i++) {
           byte b = data[i];
           // For 0xA7, b1 is 10 and b2 is 7, which gives "a7".
           int b1 = (b >> 4) & 0x0F;
           int b2 = b & 0x0F;
           result.Append(Digit(b1));
           result.Append(Digit(b2));
       }
       return result.ToString();
   }

   char Digit(int n) {
       if (n < 0 || n > 15) throw new InvalidOperationException("invalid nybble");
       // 97 is 'a' and 48 is '0', so 12 maps to 'c' and 5 to '5'; digits are lowercase.
       return (n > 9) ? (char)(97 + n - 10) : (char)(48 + n);
   }

   public void Example()
   {
       string original = "Here is some data to encrypt!";

       // Encrypt the string to an array of bytes.
       byte[] encrypted = EncryptString(Constants.password, original);

       // Decrypt the bytes to a string.
       string roundtrip = DecryptString(Constants.password, encrypted);

       //Display the original data and the decrypted data.
       Console.WriteLine("Original:   {0}", original);
       Console.WriteLine("Round Trip: {0}", roundtrip);
   }

   bool VerifyByteArray(byte[] checksumBuffer, byte[] computedChecksumBuffer)
   {
       if (checksumBuffer == null)
           throw new ArgumentNullException("checksumBuffer");

       if (computedChecksumBuffer == null)
           throw new ArgumentNullException("computedChecksumBuffer");

       // A buffer shorter than the key cannot end with it.
       if (checksumBuffer.Length < computedChecksumBuffer.Length)
           return false;


       var differences = 0;
       var offset = checksumBuffer.Length - computedChecksumBuffer.Length;

       // Byte i+offset of checksumBuffer is compared with byte i of the key. The loop never stops
       // early, so it takes the same steps wherever bytes differ.
       for (var i = 0; i < computedChecksumBuffer.Length; i++)
               if (checksumBuffer[i+offset] != computedChecksumBuffer[i])
                       differences++;

       return (differences == 0);
   }

    #region AES

   /// <summary>
   /// Converts a string in HEX to a byte array
   /// ref:http://stackoverflow.com/questions/321370/how-can-i-convert-a-hex-string-to-a-byte-array
   /// </summary>
   /// <param name="hex"></param>
   /// <returns>byte[]</returns>
   public static byte[] StringToByteArray(string hex)
       {
           // An odd length such as "ABC" cannot split into pairs.
           if (hex.Length % 2 == 1)
               throw new ArgumentException("String must be even number of characters.");

           // "0AFF" becomes {0x0A, 0xFF}; either letter case parses, but a non-hex pair throws
           // FormatException.
           return Enumerable.Range(0, hex.Length / 2).Select(x => byte.Parse(hex.Substring(2 * x, 2), System.Globalization.NumberStyles.HexNumber)).ToArray();
       }

   #endregion


}
