/*
 * Encrypts or decrypts in place every file with the .db extension under a directory tree, using
 * Rijndael with a key and IV taken from two static strings. A file counts as plain when its text
 * contains the SQLite 2.1 header line. dbEncrypt changes only plain files, and dbDecrypt changes
 * only files without that line, so either call can be repeated over a mixed tree. Subdirectories
 * are handled before the files of the current directory.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.IO;

namespace ValnoLia.U3.SQLite
{
    public class SQLiteAES
    {
        static List<string> dbFullName = new List<string>();
        private static string key = "KEY_HERE";
        private static string iv = "IV__HERE";

        /// <summary>
        /// A root that does not exist is silently ignored.
        /// </summary>
        public static void dbEncrypt(string UserDataRootPath)
        {
            DirectoryInfo root = new DirectoryInfo(UserDataRootPath);
            if (root.Exists)
            {
                FileInfo[] files = root.GetFiles();
                DirectoryInfo[] folds = root.GetDirectories();
                foreach (DirectoryInfo fold in folds)
                {
                    dbEncrypt(fold.FullName);
                }
                foreach (FileInfo file in files)
                {
                    // The extension comparison is exact and case-sensitive, so a file ending in
                    // .DB is skipped.
                    if (file.Extension != ".db") continue;
                    byte[] data = File.ReadAllBytes(file.FullName);
                    // The whole file is read into memory and rewritten in full.
                    if(isDecrypted(data))File.WriteAllBytes(file.FullName, encrypt(data));
                }
            }
        }
        public static void dbDecrypt(string UserDataRootPath)
        {
            DirectoryInfo root = new DirectoryInfo(UserDataRootPath);
            if (root.Exists)
            {
                FileInfo[] files = root.GetFiles();
                DirectoryInfo[] folds = root.GetDirectories();
                foreach (DirectoryInfo fold in folds)
                {
                    dbDecrypt(fold.FullName);
                }
                foreach (FileInfo file in files)
                {
                    if (file.Extension != ".db") continue;
                    byte[] data = File.ReadAllBytes(file.FullName);
                    if (!isDecrypted(data)) File.WriteAllBytes(file.FullName, decrypt(data));
                }
            }
        }

        private static byte[] encrypt(byte[] data)
        {
            // Empty input is returned unchanged, so an empty file stays empty.
            if (data.Length == 0)
            {
                return data;
            }

            RijndaelManaged manager = new RijndaelManaged();
            // Key and IV bytes are the UTF-16 encoding of the two strings. RijndaelManaged's
            // default padding makes the output a whole number of blocks, and decrypt strips that
            // padding again.
            ICryptoTransform tr = manager.CreateEncryptor(Encoding.Unicode.GetBytes(key), Encoding.Unicode.GetBytes(iv));
            return tr.TransformFinalBlock(data, 0, data.Length);
        }
        private static byte[] decrypt(byte[] data)
        {
            if (data.Length == 0)
            {
                return data;
            }
            RijndaelManaged manager = new RijndaelManaged();
            ICryptoTransform tr = manager.CreateDecryptor(Encoding.Unicode.GetBytes(key), Encoding.Unicode.GetBytes(iv));
            return tr.TransformFinalBlock(data, 0, data.Length);
        }

        private static bool isDecrypted(byte[] data)
        {
            // Decodes the whole file in the system default code page and searches it for the
            // header text.
            return Encoding.Default.GetString(data).Contains("** This file contains an SQLite 2.1 database **");
        }


    }
}
