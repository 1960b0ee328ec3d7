/*
 * Encrypts and decrypts data with Triple DES in CBC mode, taking the key and IV as strings that
 * are turned into bytes. The byte-array Encrypt and Decrypt overloads do the cipher work. The
 * string overloads encode text and delegate to them, and the four-argument overloads add Base64 on
 * top. The two Test methods build their own cipher with zero padding and carry Base64 themselves.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace UtilityCrService.TripleDESNamespace
{
    public class TripleDESEx
    {

        #region 원본 코드

        /// <summary>
        /// The key string must encode to 16 or 24 bytes and the IV to 8, or the property setters
        /// throw. Padding stays at the PKCS7 default, so output is the next multiple of 8 above the
        /// input length: 10 bytes give 16, and 8 bytes also give 16.
        /// </summary>
        public static byte[] Encrypt(byte[] plainData, string sKey, string vector)
        {
            TripleDESCryptoServiceProvider tdsp = new TripleDESCryptoServiceProvider();
            tdsp.Mode = CipherMode.CBC;
            byte[] tmpKey = Encoding.UTF8.GetBytes(sKey);
            byte[] tmpVector = Encoding.UTF8.GetBytes(vector);

            tdsp.Key = tmpKey;
			tdsp.IV = tmpVector;
			
			ICryptoTransform ct = tdsp.CreateEncryptor();
            byte[] encryptedData = ct.TransformFinalBlock(plainData, 0, plainData.Length);
            return encryptedData;
        }

        /// <summary>
        /// Input length must be a multiple of the 8-byte block, and the trailing PKCS7 padding is
        /// checked and removed.
        /// </summary>
        public static byte[] Decrypt(byte[] encryptedData, string sKey, string vector)
        {
            TripleDESCryptoServiceProvider tdsp = new TripleDESCryptoServiceProvider();

            tdsp.Mode = CipherMode.CBC;
            tdsp.Padding = PaddingMode.PKCS7;

            byte[] tmpKey = Encoding.ASCII.GetBytes(sKey);
            byte[] tmpVector = Encoding.ASCII.GetBytes(vector);

            tdsp.Key = tmpKey;
            tdsp.IV = tmpVector;

            ICryptoTransform ct = tdsp.CreateDecryptor();
            byte[] plainData = ct.TransformFinalBlock(encryptedData, 0, encryptedData.Length);
            return plainData;
        }

        /// <summary>
        /// Encodes the text as UTF-8 and then encrypts those bytes.
        /// </summary>
        public static byte[] Encrypt(string plainData, string sKey, string vector)
        {
            byte[] tmpData = Encoding.UTF8.GetBytes(plainData);
            return Encrypt(tmpData, sKey, vector);
        }

        public static byte[] Decrypt(string encryptedData, string sKey, string vector)
        {
            byte[] tmpData = Encoding.ASCII.GetBytes(encryptedData);
            return Decrypt(tmpData, sKey, vector);
        }

        /// <summary>
        /// Returns the ciphertext as Base64. On any failure it shows the message in a box and
        /// rethrows the same exception, so callers must still handle it.
        /// </summary>
        public static string Encrypt(string plainData, string sKey, string vector, string require)
        {
            string returnStr = "";

            try
            {
                byte[] tmpData = Encrypt(plainData, sKey, vector);
                returnStr = Convert.ToBase64String(tmpData);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                throw;
            }

            return returnStr;
        }

        /// <summary>
        /// Reverses the Base64 overload by decoding Base64, decrypting, then decoding the result as
        /// UTF-8. Malformed Base64 takes the same show-and-rethrow path.
        /// </summary>
        public static string Decrypt(string encryptedData, string sKey, string vector, string require)
        {
            string returnStr = "";

            try
            {
                byte[] tmpData = Convert.FromBase64String(encryptedData);
                byte[] finData = Decrypt(tmpData, sKey, vector);

                returnStr = Encoding.UTF8.GetString(finData);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                throw;
            }

            return returnStr;
        }

        /// <summary>
        /// Zero padding fills the data to a multiple of 8 with zero bytes. For example, 5 bytes of
        /// text become 8 bytes, which is a 12-character Base64 string. Input that is already a
        /// multiple of 8 gains no extra block.
        /// </summary>
        public static string encryptTest(string _key24, string _iv, string _data)
        {
            if (_key24.Length != 24)
                throw new Exception("Key length should by 24 characters.");

            if (_iv.Length % 8 != 0)
                throw new Exception("Vector length should by 8 characters.");

            // ASCII gives one byte per character, so 24 characters always yield a 24-byte key.
            byte[] key_24 = Encoding.ASCII.GetBytes(_key24);
            byte[] iv_bytes = Encoding.ASCII.GetBytes(_iv);
            byte[] data_bytes = Encoding.UTF8.GetBytes(_data);
            byte[] enc_bytes = new byte[0];

            TripleDES triDes = TripleDES.Create();
            triDes.Mode = CipherMode.CBC;
            triDes.Padding = PaddingMode.Zeros;
            triDes.IV = iv_bytes;
            triDes.Key = key_24;
            ICryptoTransform encTransform = triDes.CreateEncryptor();

            enc_bytes = encTransform.TransformFinalBlock(data_bytes, 0, data_bytes.Length);

            return Convert.ToBase64String(enc_bytes);
        }

        public static string decryptTest(string _key24, string _iv, string _data)
        {
            if (_key24.Length != 24)
                throw new Exception("Key length should by 24 characters.");

            if (_iv.Length % 8 != 0)
                throw new Exception("Vector length should by 8 characters");

            byte[] key_24 = Encoding.ASCII.GetBytes(_key24);
            byte[] iv_bytes = Encoding.ASCII.GetBytes(_iv);
            byte[] data_bytes = Convert.FromBase64String(_data);
            byte[] enc_bytes = new byte[0];

            TripleDES triDes = TripleDES.Create();
            triDes.Mode = CipherMode.CBC;
            triDes.Padding = PaddingMode.Zeros;
            triDes.IV = iv_bytes;
            triDes.Key = key_24;
            ICryptoTransform decrypt = triDes.CreateDecryptor();

            enc_bytes = decrypt.TransformFinalBlock(data_bytes, 0, data_bytes.Length);

            string resultstr = System.Text.Encoding.UTF8.GetString(enc_bytes);

            // Zero padding cannot be told apart from data, so every NUL character is stripped,
            // including any that were in the original text.
            resultstr = resultstr.Replace("\0", "");

            return resultstr;
        }

        #endregion

    }
}
