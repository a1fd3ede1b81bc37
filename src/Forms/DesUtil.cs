/*
 * Encrypts and decrypts skin files with DES in ECB mode, using a key fetched as an ANSI string
 * from a native getKey call. The file-to-file methods read the whole source into memory and
 * overwrite the target. The one-argument DecryptFile returns the plaintext as a rewound
 * MemoryStream for Image.FromStream. A static flag, set by BmpInfo after its first decryption,
 * lets later loads skip the plain read.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Runtime.InteropServices;

namespace AndroidSkinTool.Forms
{
    public class DesUtil
    {
       
        /// <summary>
        /// Shared by all callers; BmpInfo.LoadBmpInfo reads it and sets it.
        /// </summary>
        private static bool hasEncrypt = false;

        public static bool getHasEncrypt()
        {
            return hasEncrypt;
        }

        public static void setHasEncrypt(bool value)
        {
            hasEncrypt = value;
        }

        //文件加密  
        public static void EncryptFile(string srcFile, string dstFile)
        {
            if (!File.Exists(srcFile))
            {
                throw new FileNotFoundException("not found source file", srcFile);
            }
            // The key bytes come from the system ANSI code page, and DES needs exactly 8 of them
            // or creating the encryptor throws.
            byte[] bKey = Encoding.Default.GetBytes(Marshal.PtrToStringAnsi(UnsafeNativeMethods.getKey()));

            DESCryptoServiceProvider csp = new DESCryptoServiceProvider();
            csp.Mode = CipherMode.ECB;
            byte[] srcData = System.IO.File.ReadAllBytes(srcFile);
            using (FileStream fs = new FileStream(dstFile, FileMode.Create, FileAccess.Write))
            {
                try
                {
                    using (CryptoStream cStream = new CryptoStream(fs, csp.CreateEncryptor(bKey, null), CryptoStreamMode.Write))
                    {
                        cStream.Write(srcData, 0, srcData.Length);
                        // With the default PKCS7 padding, output is rounded up to the next
                        // multiple of 8 bytes. For example, a 13-byte file becomes 16 bytes and a
                        // 16-byte file becomes 24.
                        cStream.FlushFinalBlock();
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine(ex);
                    // Rethrows after logging, so the target file may remain partly written.
                    throw;
                }
                finally
                {
                    fs.Close();
                }
            }
        }

        //文件解密  
        public static void DecryptFile(string srcFile, string dstFile)
        {
            //获取原始密钥  
            if (!File.Exists(srcFile))
            {
                throw new FileNotFoundException("not found source file", srcFile);
            }
            byte[] bKey = Encoding.Default.GetBytes(Marshal.PtrToStringAnsi(UnsafeNativeMethods.getKey()));

            DESCryptoServiceProvider csp = new DESCryptoServiceProvider();
            csp.Mode = CipherMode.ECB;
            byte[] srcData = File.ReadAllBytes(srcFile);
            using (FileStream fs = new FileStream(dstFile, FileMode.Create, FileAccess.Write))
            {
                try
                {
                    using (CryptoStream cStream = new CryptoStream(fs, csp.CreateDecryptor(bKey, null), CryptoStreamMode.Write))
                    {
                        cStream.Write(srcData, 0, srcData.Length);
                        // A wrong key or bad padding makes this throw a CryptographicException,
                        // which is logged and rethrown.
                        cStream.FlushFinalBlock();
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine(ex.StackTrace);
                    throw;
                }
                finally
                {
                    fs.Close();
                }
            }
        }

        //内存流返回，可以通过 Image.FromStream 获取内存中解密好的图片对象
        public static Stream DecryptFile(string srcFile)
        {
            //获取原始密钥  
            if (!File.Exists(srcFile))
            {        
                // A missing source throws rather than returning null; only failures during
                // decryption return null.
                throw new FileNotFoundException("not found source file", srcFile);
            }
            byte[] bKey = Encoding.Default.GetBytes(Marshal.PtrToStringAnsi(UnsafeNativeMethods.getKey()));
            DESCryptoServiceProvider csp = new DESCryptoServiceProvider();
            csp.Mode = CipherMode.ECB;
            byte[] srcData = File.ReadAllBytes(srcFile);
            MemoryStream ms = new MemoryStream();
            try
            {
                // The CryptoStream is not disposed, because disposing it would also close ms,
                // which the caller still needs to read.
                CryptoStream cStream = new CryptoStream(ms, csp.CreateDecryptor(bKey, null), CryptoStreamMode.Write);
                cStream.Write(srcData, 0, srcData.Length);
                cStream.FlushFinalBlock();
                // Rewinds so Image.FromStream reads from the start. The caller owns the stream and
                // must dispose it.
                ms.Position = 0;
                return ms;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
