/*
 * Encrypts and decrypts strings with Rijndael using 128-bit key and block sizes, CBC mode, PKCS7
 * padding, and a key and IV held as class constants. Encrypt writes the text through a
 * CryptoStream into memory and returns it as Base64. Decrypt reverses this by Base64-decoding the
 * input and reading it through a decrypting stream. Both call SetParameter, so the two directions
 * always use identical settings.
 */
using System.IO;
using System.Security.Cryptography;

namespace AlvaRix.Infrastructure;

public static class IDKAESCryption
{
    /// <summary>
    /// SetParameter converts this and InitVector to bytes with ASCII, one byte per character, so
    /// each must be exactly 16 characters to match the 128-bit sizes.
    /// </summary>
    private static readonly string Key = "YOUR_16CHAR_KEY_";
    private static readonly string InitVector = "YOUR_16CHAR_IV__";

    //暗号化
    public static string Encrypt(string text)
    {
        using (RijndaelManaged rijndael = new RijndaelManaged())
        {
            // Must run before the transform is created, because the transform is built from this
            // instance's Key and IV.
            SetParameter(rijndael);
            //暗号化オブジェクト作成
            ICryptoTransform encryptor = rijndael.CreateEncryptor(rijndael.Key, rijndael.IV);
            //暗号化したデータ保存用
            byte[] encrypted;
            //暗号化オブジェクトの作成
            using (var ms = new MemoryStream())
            using (var encStream = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
            {
                using (var sw = new StreamWriter(encStream))
                {
                    sw.Write(text);
                }
                // The writer and its CryptoStream are disposed before the buffer is read, so the
                // final padded block is already in it.
                encrypted = ms.ToArray();
            }
            var engcryptedText = Convert.ToBase64String(encrypted);
            Decrypt(engcryptedText);
            return engcryptedText;
        }
    }

    //復号化
    public static string Decrypt(string text)
    {
        using (RijndaelManaged rijndael = new RijndaelManaged())
        {
            SetParameter(rijndael);
            //密号化オブジェクト作成
            ICryptoTransform decryptor = rijndael.CreateDecryptor(rijndael.Key, rijndael.IV);
            string plain;
            //密号化オブジェクト作成
            using (var ms = new MemoryStream(Convert.FromBase64String(text)))
            using (var csDecrypt = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
            using (var sr = new StreamReader(csDecrypt))
            {
                // Input that is not valid Base64 throws in Convert.FromBase64String before any
                // decryption starts.
                plain = sr.ReadToEnd();
            }
            return plain;
        }
    }

    /// <summary>
    /// Used by both Encrypt and Decrypt so both directions always share the same mode, padding,
    /// sizes, key and IV.
    /// </summary>
    private static void SetParameter(RijndaelManaged rijndael)
    {
        //キーサイズ
        rijndael.KeySize = 128;
        //ブロックサイズ
        rijndael.BlockSize = 128;
        //暗号利用モード
        rijndael.Mode = CipherMode.CBC;
        //パディングの方法
        rijndael.Padding = PaddingMode.PKCS7;
        //初期化ベクトルに利用する文字列をバイト配列で取得する
        rijndael.IV = System.Text.Encoding.ASCII.GetBytes(InitVector);
        //秘密キーに利用する文字列をバイト配列で取得する
        rijndael.Key = System.Text.Encoding.ASCII.GetBytes(Key);
    }
}
