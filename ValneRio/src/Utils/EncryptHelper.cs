/*
 * Static helpers for AES in ECB mode with PKCS7 padding, Base64 over a chosen text encoding, and
 * SHA-256 and MD5 digests written as hex text. HttpRequest relies on Base64Encode and SHA256Hash
 * to build and sign request bodies.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ValneRio.Utils
{
    class EncryptHelper
    {
        public static string AesEncrypt(string str, string key)
        {
            // Null or empty input gives null rather than an encrypted empty string.
            if (string.IsNullOrEmpty(str)) return null;
            byte[] toEncryptArray = Encoding.UTF8.GetBytes(str);
            // The key string's UTF-8 bytes must be 16, 24 or 32 long, or assigning Key throws. ECB
            // uses no IV, so equal plaintext blocks encrypt to equal output.
            RijndaelManaged rm = new RijndaelManaged
            {
                Key = Encoding.UTF8.GetBytes(key),
                Mode = CipherMode.ECB,
                Padding = PaddingMode.PKCS7
            };
            var cTransform = rm.CreateEncryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            return Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }

        /// <summary>  
        /// AES解密  
        /// </summary>  
        /// <param name="str">被解密的字符串</param>  
        /// <param name="key">密钥</param>  
        /// <returns></returns>  
        public static string AesDecrypt(string str, string key)
        {
            if (string.IsNullOrEmpty(str)) return null;
            // The input must be valid Base64, or this throws before any decryption starts.
            Byte[] toEncryptArray = Convert.FromBase64String(str);

            RijndaelManaged rm = new RijndaelManaged
            {
                Key = Encoding.UTF8.GetBytes(key),
                Mode = CipherMode.ECB,
                Padding = PaddingMode.PKCS7
            };

            var cTransform = rm.CreateDecryptor();
            Byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

            return Encoding.UTF8.GetString(resultArray);
        }


        /// <summary>
        /// Base64加密
        /// </summary>
        /// <param name="encodeType">编码类型</param>
        /// <param name="source">待加密的明文</param>
        public static string Base64Encode(Encoding encodeType, string source)
        {
            string result = string.Empty;
            // Encoding happens outside the try, so only a failure in the Base64 conversion falls
            // back to returning the source text.
            byte[] bytes = encodeType.GetBytes(source);
            try
            {
                result = Convert.ToBase64String(bytes);
            }
            catch
            {
                result = source;
            }
            return result;
        }

        /// <summary>
        /// Base64加密
        /// </summary>
        /// <param name="source">待加密的明文</param>
        /// <returns></returns>
        public static string Base64Encode(string source)
        {
            return Base64Encode(Encoding.UTF8, source);
        }

        public static string Base64Decode(string result)
        {
            return Base64Decode(UTF8Encoding.UTF8, result);
        }

        /// <summary>
        /// Base64解密
        /// </summary>
        /// <param name="encodeType">编码类型</param>
        /// <param name="result">加密后的密文</param>
        public static string Base64Decode(Encoding encodeType, string result)
        {
            string decode = string.Empty;
            // Malformed Base64 throws here. The catch below covers only decoding the bytes, and in
            // that case it returns the input unchanged.
            byte[] bytes = Convert.FromBase64String(result);
            try
            {
                decode = encodeType.GetString(bytes);
            }
            catch
            {
                decode = result;
            }
            return decode;
        }

        public static string SHA256Hash(string data)
        {
            byte[] dataToHash = Encoding.UTF8.GetBytes(data);
            byte[] hash = SHA256.Create().ComputeHash(dataToHash);
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                // Upper-case hex, two characters per byte and 64 characters in all.
                // GetbyteToString writes lower case, so the two formats differ.
                stringBuilder.Append(hash[i].ToString("X2"));
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// 获取字符串的MD5值
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string GetMD5String(string str)
        {
            MD5 md5 = System.Security.Cryptography.MD5.Create();

            byte[] retVal = md5.ComputeHash(Encoding.UTF8.GetBytes(str));
            return GetbyteToString(retVal);
        }

        /// <summary>
        /// 获取字符串的哈希值
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string GetMD5String(string str, HashAlgorithm hash)
        {
            // Despite its name, this digests with whatever algorithm is passed; for example,
            // SHA1.Create() gives 40 hex characters.
            byte[] retVal = hash.ComputeHash(Encoding.UTF8.GetBytes(str));
            return GetbyteToString(retVal);
        }


        /// <summary>
        /// 获取文件的MD5
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string GetMD5FromFile(string path)
        {
            MD5 md5 = MD5.Create();
            // A missing file yields an empty string rather than an exception.
            if (!File.Exists(path)) return "";

            using (FileStream file = File.OpenRead(path))
            {
                byte[] md5buf = md5.ComputeHash(file);
                return GetbyteToString(md5buf);
            }
        }

        private static string GetbyteToString(byte[] data)
        {
            StringBuilder sBuilder = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                // Lower-case hex, so an MD5 digest becomes 32 characters.
                sBuilder.Append(data[i].ToString("x2"));
            }
            return sBuilder.ToString();
        }
    }
}
