using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.IO;
using System.Xml.Serialization;



namespace quaveria.zenbeLia
{
    //Here are some support functions to deal with the volume id
    class Support
    {
        internal const int lngd = 15;

        [DllImport("kernel32.dll")]
        private static extern long GetVolumeInformation(
        string PathName,
        StringBuilder VolumeNameBuffer,
        UInt32 VolumeNameSize,
        ref UInt32 VolumeSerialNumber,
        ref UInt32 MaximumComponentLength,
        ref UInt32 FileSystemFlags,
        StringBuilder FileSystemNameBuffer,
        UInt32 FileSystemNameSize);


        internal static String GetVolumeSerial(string strDriveLetter)
        {
            try
            {
                uint serNum = 0;
                uint maxCompLen = 0;
                StringBuilder VolLabel = new StringBuilder(256);
                uint VolFlags = 0;
                StringBuilder FSName = new StringBuilder(256);
                strDriveLetter += ":\\";
                long Ret = GetVolumeInformation(strDriveLetter, VolLabel,
                (uint)VolLabel.Capacity, ref serNum, ref maxCompLen,
                ref VolFlags, FSName, (uint)FSName.Capacity);
                return System.Convert.ToString(serNum);
            }
            catch
            {
                return "30013002";
            }
        }


        internal static string Encrypt(
            string plainText,
            string passPhrase,
            string saltValue,
            string hashAlgorithm,
            int passwordIterations,
            int keySize)
        {

            const string iv = "@1B2c3D4e5F6g7H8"; // Vector Length (16 bytes)

            // Convert strings into byte arrays.
            // Let us assume that strings only contain ASCII codes.
            // If strings include Unicode characters, use Unicode, UTF7, or UTF8 
            // encoding.
            byte[] initVectorBytes = Encoding.ASCII.GetBytes(iv);
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(saltValue);

            // Convert our plaintext into a byte array.
            // Let us assume that plaintext contains UTF8-encoded characters.
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);

            // First, we must create a password, from which the key will be derived.
            // This password will be generated from the specified passphrase and 
            // salt value. The password will be created using the specified hash 
            // algorithm. Password creation can be done in several iterations.
            PasswordDeriveBytes password = new PasswordDeriveBytes(
                                                            passPhrase,
                                                            saltValueBytes,
                                                            hashAlgorithm,
                                                            passwordIterations);

            // Use the password to generate pseudo-random bytes for the encryption
            // key. Specify the size of the key in bytes (instead of bits).
            byte[] keyBytes = password.GetBytes(keySize / 8);

            // Create uninitialized Rijndael encryption object.
            RijndaelManaged symmetricKey = new RijndaelManaged();

            // It is reasonable to set encryption mode to Cipher Block Chaining
            // (CBC). Use default options for other symmetric key parameters.
            symmetricKey.Mode = CipherMode.CBC;

            // Generate encryptor from the existing key bytes and initialization 
            // vector. Key size will be defined based on the number of the key 
            // bytes.
            ICryptoTransform encryptor = symmetricKey.CreateEncryptor(
                                                             keyBytes,
                                                             initVectorBytes);

            // Define memory stream which will be used to hold encrypted data.
            MemoryStream memoryStream = new MemoryStream();

            // Define cryptographic stream (always use Write mode for encryption).
            CryptoStream cryptoStream = new CryptoStream(memoryStream,
                                                            encryptor,
                                                            CryptoStreamMode.Write);
            // Start encrypting.
            cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);

            // Finish encrypting.
            cryptoStream.FlushFinalBlock();

            // Convert our encrypted data from a memory stream into a byte array.
            byte[] cipherTextBytes = memoryStream.ToArray();

            // Close both streams.
            memoryStream.Close();
            cryptoStream.Close();

            // Convert encrypted data into a base64-encoded string.
            string cipherText = Convert.ToBase64String(cipherTextBytes);

            // Return encrypted string.
            return cipherText;
        }


        internal static string Decrypt(
            string cipherText,
            string passPhrase,
            string saltValue,
            string hashAlgorithm,
            int passwordIterations,
            int keySize)
        {
            const string iv = "@1B2c3D4e5F6g7H8"; // Vector Length (16 bytes)
            // Convert strings defining encryption key characteristics into byte
            // arrays. Let us assume that strings only contain ASCII codes.
            // If strings include Unicode characters, use Unicode, UTF7, or UTF8
            // encoding.
            byte[] initVectorBytes = Encoding.ASCII.GetBytes(iv);
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(saltValue);

            // Convert our ciphertext into a byte array.
            byte[] cipherTextBytes = Convert.FromBase64String(cipherText);

            // First, we must create a password, from which the key will be 
            // derived. This password will be generated from the specified 
            // passphrase and salt value. The password will be created using
            // the specified hash algorithm. Password creation can be done in
            // several iterations.
            PasswordDeriveBytes password = new PasswordDeriveBytes(
                                                            passPhrase,
                                                            saltValueBytes,
                                                            hashAlgorithm,
                                                            passwordIterations);

            // Use the password to generate pseudo-random bytes for the encryption
            // key. Specify the size of the key in bytes (instead of bits).
            byte[] keyBytes = password.GetBytes(keySize / 8);

            // Create uninitialized Rijndael encryption object.
            RijndaelManaged symmetricKey = new RijndaelManaged();

            // It is reasonable to set encryption mode to Cipher Block Chaining
            // (CBC). Use default options for other symmetric key parameters.
            symmetricKey.Mode = CipherMode.CBC;

            // Generate decryptor from the existing key bytes and initialization
            // vector. Key size will be defined based on the number of the key
            // bytes.
            ICryptoTransform decryptor = symmetricKey.CreateDecryptor(
                                                             keyBytes,
                                                             initVectorBytes);

            // Define memory stream which will be used to hold encrypted data.
            MemoryStream memoryStream = new MemoryStream(cipherTextBytes);

            // Define cryptographic stream (always use Read mode for encryption).
            CryptoStream cryptoStream = new CryptoStream(memoryStream,
                                                          decryptor,
                                                          CryptoStreamMode.Read);

            // Since at this point we don't know what the size of decrypted data
            // will be, allocate the buffer long enough to hold ciphertext;
            // plaintext is never longer than ciphertext.
            byte[] plainTextBytes = new byte[cipherTextBytes.Length];

            // Start decrypting.
            int decryptedByteCount = cryptoStream.Read(plainTextBytes,
                                                        0,
                                                        plainTextBytes.Length);

            // Close both streams.
            memoryStream.Close();
            cryptoStream.Close();

            // Convert decrypted data into a string.
            // Let us assume that the original plaintext string was UTF8-encoded.
            string plainText = Encoding.UTF8.GetString(plainTextBytes,
                                                        0,
                                                        decryptedByteCount);

            // Return decrypted string.
            return plainText;
        }


        internal static bool Lianne(string s)
        {
            string drive = Functions.Left(System.Environment.SystemDirectory, 1, false);
            string salt = GetVolumeSerial(drive);
            string key = "SALT_PLACEHOLDER";
            const string hash = "SHA1";
            try
            {
                byte[] hex = Encoding.ASCII.GetBytes("KEY_PLACEHOLDER");
                string pretext1 = System.Text.Encoding.ASCII.GetString(hex);
                string cipher = Encrypt(pretext1, salt, key, hash, 2, 256);
                string check = Encrypt(pretext1, pretext1, key, hash, 2, 256);
                string test = Functions.Left(s, 6, false);
                string newTest = Functions.Left(s, 12, false);
                if (test == Functions.Left(cipher, 6, false) || VerifyHash(newTest))
                {
                    SaveDate(DateTime.Parse("01/01/2016", System.Globalization.CultureInfo.InvariantCulture));
                    return true;
                }

            }
            catch 
            {
                return false;
            }
            return false;
        }


        /// <summary>
        /// Reads the date that SaveDate stored. True only for the mark that Lianne saves for an
        /// accepted key; otherwise remaining is what is left of the trial that began on that date.
        /// A first start begins the trial now.
        /// </summary>
        internal static bool LoadDefaults(out TimeSpan remaining, out DateTime buildDate)
        {
            remaining = TimeSpan.Zero;
            buildDate = DateTime.MinValue;
            string drive = Functions.Left(System.Environment.SystemDirectory, 1, false);
            string salt = System.Windows.Forms.Application.ProductName + GetVolumeSerial(drive);
            string key = "SALT_PLACEHOLDER";
            const string hash = "SHA1";
            try
            {
                string cipher = (string)System.Windows.Forms.Application.UserAppDataRegistry.GetValue("Welcome");
                if (cipher == null)
                {
                    SaveDate(DateTime.Now);
                    cipher = (string)System.Windows.Forms.Application.UserAppDataRegistry.GetValue("Welcome");
                }
                buildDate = DateTime.Parse(Decrypt(cipher, salt, key, hash, 2, 256), System.Globalization.CultureInfo.InvariantCulture);
            }
            catch
            {
                return false;
            }
            if (buildDate == DateTime.Parse("01/01/2016", System.Globalization.CultureInfo.InvariantCulture))
            {
                remaining = TimeSpan.FromDays(lngd);
                return true;
            }
            remaining = buildDate.AddDays(lngd) - DateTime.Now;
            return false;
        }


        internal static bool SaveDate(System.DateTime dt)
        {
            string drive = Functions.Left(System.Environment.SystemDirectory, 1, false);
            string pretext = dt.ToString(System.Globalization.CultureInfo.InvariantCulture);
            string salt = System.Windows.Forms.Application.ProductName + GetVolumeSerial(drive);
            string key = "SALT_PLACEHOLDER";
            const string hash = "SHA1";
            string cipher = Encrypt(pretext, salt, key, hash, 2, 256);
            try
            {
                System.Windows.Forms.Application.UserAppDataRegistry.SetValue("Welcome", cipher);
                IpcReg.SetWindowString("Guid", cipher);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }


        internal static string ComputeHash(string plainText, byte[] saltBytes)
        {
            // If salt is not specified, generate it on the fly.
            if (saltBytes == null)
            {
                int minSaltSize = 3;
                saltBytes = new byte[minSaltSize]; 
                RNGCryptoServiceProvider rngCsp = new RNGCryptoServiceProvider();
                rngCsp.GetNonZeroBytes(saltBytes);
            }

            // Convert plain text into a byte array.
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);

            // Allocate array, which will hold plain text and salt.
            byte[] ecpBytes = new byte[plainTextBytes.Length + saltBytes.Length];
            // Copy plain text bytes into resulting array.
            int i;
            for (i = 0; i < plainTextBytes.Length; i++)
            {
                ecpBytes[i] = plainTextBytes[i];
            }

            // Append salt bytes to the resulting array.
            for (i = 0; i < saltBytes.Length; i++)
            {
                ecpBytes[plainTextBytes.Length + i] = saltBytes[i];
            }

            HashAlgorithm hash = new SHA1Managed();
            byte[] hashBytes = hash.ComputeHash(ecpBytes);

            // Create array which will hold hash and original salt bytes.
            byte[] hashWithSaltBytes = new byte[saltBytes.Length + 6];
            for (i = 14; i < hashBytes.Length; i++)
            {
                hashWithSaltBytes[i-14] = hashBytes[i];
            }
            for (i = 0; i < saltBytes.Length; i++)
            {
                hashWithSaltBytes[6+i] = saltBytes[i];
            }

            // Convert result into a base64-encoded string.
            string hashValue = Convert.ToBase64String(hashWithSaltBytes);

            // Return result.
            return hashValue;
        }

        internal static bool VerifyHash(string s)
        {
            // Convert result from a base64-encoded string to a byte array.
            byte[] hashWithSaltBytes = Convert.FromBase64String(s);

            // The truncated hash has a size of 6 bytes.
            int hashSizeInBytes = 6; 

            // Make sure that hashWithSaltBytes has enough bytes to hold hash.
            if (hashWithSaltBytes.Length < hashSizeInBytes)
                return false; 

            // Allocate array to hold original salt bytes retrieved from hash.
            byte[] saltBytes = new byte[hashWithSaltBytes.Length -
                                        hashSizeInBytes];

            // Copy salt from the end of the hash to the new array.
            int i;
            for (i = 0; i < saltBytes.Length; i++)
                saltBytes[i] = hashWithSaltBytes[hashSizeInBytes + i];
            byte[] hex2 = Encoding.ASCII.GetBytes("KEY_PLACEHOLDER");
            string pretext2 = System.Text.Encoding.ASCII.GetString(hex2);
            string expectedHashString = ComputeHash(pretext2, saltBytes);
            return s == expectedHashString;

        }
    }
}
