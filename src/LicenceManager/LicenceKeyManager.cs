namespace LicenceManager
{
    #region "Using Directives"

    using System;
    using System.IO;
    using System.Management;
    using System.Security.Cryptography;
    using System.Text;

    #endregion

    /// <summary>
    /// Encrypts LicenceInfo.ToString into a key and reverses it. Key and IV are both the ASCII
    /// bytes of secretKey, so its length is fixed by the algorithm: 8 characters for DES, and
    /// exactly 16 for AES because the AES IV must be 16 bytes.
    /// </summary>
    public class LicenceKeyManager
    {
        /// <summary>
        /// Secret Key
        /// </summary>
        /// <Reference>https://social.microsoft.com/Forums/en-US/c95001f6-f5ea-4862-86cf-fe2cabbd0f71/des-encryption-bad-data?forum=csharpgeneral</Reference>
        public string secretKey { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public LicenceKeyManager()
        {
        }

        /// <summary>
        /// Overloaded Constructor
        /// </summary>
        /// <param name="_secretkey"></param>
        public LicenceKeyManager(string _secretkey)
        {
            secretKey = _secretkey;
        }

        /// <summary>
        /// Method to GenerateKey
        /// </summary>
        /// <param name="licenceInfo"></param>
        /// <returns>licenceKey</returns>
        public byte[] GenerateKey(LicenceInfo licenceInfo, Algorithm encryptionAlgorithm)
        {
            // Any value other than Algorithm.AES selects DES.
            byte[] licenceKey = null;
            if (encryptionAlgorithm == Algorithm.AES)
                licenceKey = AesEncryption(licenceInfo.ToString(), secretKey);
            else licenceKey = DesEncrypt(licenceInfo.ToString(), secretKey);

            return licenceKey;
        }


        /// <summary>
        /// Get the Licence Information String
        /// </summary>
        /// <param name="licenceKey"></param>
        /// <returns>LicenceInfo</returns>
        public LicenceInfo GetLicenceInfo(string licenceKey, Algorithm encryptionAlgorithm)
        {
            //Declaration and Initialization
            string[] LicenceArray;
            string licenceInfo = "";
            LicenceInfo LicInfo = new LicenceInfo();

            //Getting Byte 
            byte[] byteStr = getBytes(licenceKey);

            //Decoding of Licence Algorithm - Decrypting the licence key and create a licence info array 
            if (encryptionAlgorithm == Algorithm.AES)
                try { licenceInfo = AesDecryption(byteStr, secretKey); } catch (Exception) { return null; } // no AES cipher text: invalid key
            else licenceInfo = DesDecrypt(byteStr, secretKey);

            //Splitting the Licence Information
            LicenceArray = licenceInfo.Split(",".ToCharArray());

            //If its Full and Trial Version
            if (LicenceArray[0] == LicenceType.Full.ToString()
                || LicenceArray[0] == LicenceType.Trial.ToString())
            {
                //Pasing and Loading it into the licence info object
                LicInfo.LicenceType = (LicenceType)Enum.Parse(typeof(LicenceType), LicenceArray[0]);  //LicenceType Enum
                LicInfo.MachineId = LicenceArray[1]; //Machine 
                LicInfo.Name = LicenceArray[2];   //Name
                // A null provider means the current culture is used. The format must match
                // LicenceInfo.ToString exactly, or FormatException is thrown.
                LicInfo.StartDate = DateTime.ParseExact(LicenceArray[3], "dd-MM-yyyy", null);   //Start Date
                LicInfo.EndDate = DateTime.ParseExact(LicenceArray[4], "dd-MM-yyyy", null);  //End Date
                LicInfo.LastUsedDate = DateTime.ParseExact(LicenceArray[5], "dd-MM-yyyy HH:mm:ss", null); //Last Used Date & Time
                return LicInfo;
            }
            else
                return null;
        }

        /// <summary>
        /// Get the Licence Information String
        /// </summary>
        /// <param name="licenceKey"></param>
        /// <returns>LicenceInfo</returns>
        public LicenceInfo GetLicenceInfo(byte[] licenceKey, Algorithm encryptionAlgorithm)
        {
            //Declaration and Initialization
            string[] LicenceArray;
            string licenceInfo = "";
            LicenceInfo LicInfo = new LicenceInfo();

            //Decoding of Licence Algorithm - Decrypting the licence key and create a licence info array 
            if (encryptionAlgorithm == Algorithm.AES)
                try { licenceInfo = AesDecryption(licenceKey, secretKey); } catch (Exception) { return null; } // no AES cipher text: invalid key
            else licenceInfo = DesDecrypt(licenceKey, secretKey);

            //Splitting the Licence Information
            LicenceArray = licenceInfo.Split(",".ToCharArray());

            //If its Full and Trial Version
            if (LicenceArray[0] == LicenceType.Full.ToString()
                || LicenceArray[0] == LicenceType.Trial.ToString())
            {
                //Pasing and Loading it into the licence info object
                LicInfo.LicenceType = (LicenceType)Enum.Parse(typeof(LicenceType), LicenceArray[0]);  //LicenceType Enum
                LicInfo.MachineId = LicenceArray[1]; //Machine 
                LicInfo.Name = LicenceArray[2];   //Name
                LicInfo.StartDate = DateTime.ParseExact(LicenceArray[3], "dd-MM-yyyy", null);   //Start Date
                LicInfo.EndDate = DateTime.ParseExact(LicenceArray[4], "dd-MM-yyyy", null);  //End Date
                LicInfo.LastUsedDate = DateTime.ParseExact(LicenceArray[5], "dd-MM-yyyy HH:mm:ss", null); //Last Used Date & Time
                return LicInfo;
            }
            else
                return null;
        }

        /// <summary>
        /// Method to Validate
        /// </summary>
        public bool Validate(string licenceKey, Algorithm encryptionAlgorithm)
        {
            //Get LicenceInfo Object
            LicenceInfo LicInfo = GetLicenceInfo(licenceKey, encryptionAlgorithm);

            //If LicenceKey is NULLL or Invalid
            if (LicInfo == null)
                return false;
            //If it is a invalid key with mismatching of MachineId
            else if (LicInfo.MachineId != LicenceInfo.GetBoardId())
                return false;
            else
            {
                //If its a full version assumed to be valid
                if (LicInfo.LicenceType == LicenceType.Full)
                    return true;
                else
                {
                    //Check Last Used Back dated usage
                    if (LicInfo.LastUsedDate > DateTime.Now)
                       throw new Exception("License time issue, please contact system administrator "+
                                           "or solution provider.");
                    //Checking Expiration
                    else if (LicInfo.EndDate < DateTime.Now)
                        return false;
                    else
                    {
                        return true;
                    }
                }
            }
        }

        /// <summary>
        /// Method to Validate
        /// </summary>
        public bool Validate(byte[] licenceKey, Algorithm encryptionAlgorithm)
        {
            //Get LicenceInfo Object
            LicenceInfo LicInfo = GetLicenceInfo(licenceKey, encryptionAlgorithm);

            //If LicenceKey is NULLL or Invalid
            if (LicInfo == null)
                return false;
            //If it is a invalid key with mismatching of MachineId
            else if (LicInfo.MachineId != LicenceInfo.GetBoardId())
                return false;
            else
            {
                //If its a full version assumed to be valid
                if (LicInfo.LicenceType == LicenceType.Full)
                    return true;
                else
                {
                    //Check Last Used Back dated usage
                    if (LicInfo.LastUsedDate > DateTime.Now)
                        throw new Exception("License time issue, please contact system administrator " +
                                            "or solution provider.");
                    //Checking Expiration
                    else if (LicInfo.EndDate < DateTime.Now)
                        return false;
                    else return true;
                }
            }
        }

        /// <summary>
		/// Convert a string to byte array.
		/// </summary>
		/// <param name="input">The input string.</param>
		/// <returns>The byte array.</returns>
		public static byte[] getBytes(string input)
        {
            // An odd-length input drops its last character, and non-hex characters throw
            // FormatException. Example: "0AFF" gives {0x0A, 0xFF}.
            byte[] output = new byte[input.Length / 2];

            for (int i = 0; i < (input.Length / 2); i++)
            {
                output[i] = Convert.ToByte(input.Substring((2 * i), 2), 16);
            }

            return output;
        }

        /// <summary>
        /// Method to EncryptString
        /// </summary>
        /// <param name="Message"></param>
        /// <param name="Passphrase"></param>
        /// <returns>bytes byte[]</returns>
        private byte[] DesEncrypt(string Message, string Passphrase)
        {
            //Declaration and Initialization			
            DESCryptoServiceProvider dcryptcsp;

            //Converting each string into ASCII Character Array
            dcryptcsp = new DESCryptoServiceProvider();
            // DES requires exactly 8 key bytes, and the same bytes also serve as the IV.
            dcryptcsp.Key = UTF8Encoding.ASCII.GetBytes(Passphrase);
            dcryptcsp.IV = UTF8Encoding.ASCII.GetBytes(Passphrase);

            //PaddingMode: The method to align the data when using block ciphers. This is dependent on the method of encryption, completely unrelated to the block length.
            //The default is usually PKCS #7, although you can set it to ANSI X.923, several ISO variations or no padding at all.
            //The main thing to make sure of, is to set the same Padding mode for all processes

            if (Message != "")
            {
                // Appends between 9 and 16 spaces so the length becomes a multiple of 8. Example:
                // length 45 gives padding 3, 11 spaces, length 56. An empty message gets no
                // spaces.
                for (int padding = 8 - (Message.Length % 8), i = 0; i < padding + 8; i++)
                {
                    Message += " ";
                }
            }

            //Coverts Back the string as array of bytes
            var plaintextBytes = System.Text.Encoding.ASCII.GetBytes(Message);

            //Encryption 
            MemoryStream msEncrypt;
            CryptoStream csEncrypt;
            //Creates streams to encrypt and accpets the data and create a object with the encrypted
            msEncrypt = new MemoryStream();
            csEncrypt = new CryptoStream(msEncrypt, dcryptcsp.CreateEncryptor(dcryptcsp.Key, dcryptcsp.IV),
                                            CryptoStreamMode.Write);
            //Data is Transformed and written to the stream
            csEncrypt.Write(plaintextBytes, 0, plaintextBytes.Length);

            //Return the encrypted stream as the bytes
            return msEncrypt.ToArray();
        }

        /// <summary>
        /// Method to DecryptString
        /// </summary>
        /// <param name="encrMessage"></param>
        /// <param name="Passphrase"></param>
        /// <returns>Decrypted String DecryptString</returns>
        private string DesDecrypt(byte[] encrMessage, string Passphrase)
        {
            //Declaration and Initialization
            DESCryptoServiceProvider dcryptcsp;

            //Converting each string into ASCII Character Array
            dcryptcsp = new DESCryptoServiceProvider();
            dcryptcsp.Key = UTF8Encoding.ASCII.GetBytes(Passphrase);
            dcryptcsp.IV = UTF8Encoding.ASCII.GetBytes(Passphrase);

            //Creates a stream to decrypt together with byte readers
            MemoryStream msDecrypted;
            CryptoStream csDecrypt;
            msDecrypted = new MemoryStream();
            csDecrypt = new CryptoStream(msDecrypted, dcryptcsp.CreateDecryptor(dcryptcsp.Key, dcryptcsp.IV), CryptoStreamMode.Write);
            //Writes the encrypted bytes 
            csDecrypt.Write(encrMessage, 0, encrMessage.Length);
            //Returns the decrypted data as the bytes
            return ASCIIEncoding.ASCII.GetString(msDecrypted.ToArray()).Trim();
        }

        #region "AES"
        /// <summary>
        /// Method to AesEncryption
        /// </summary>
        /// <param name="message"></param>
        /// <param name="passphrase"></param>
        /// <returns>encrypted cipher byte []</returns>
        private byte[] AesEncryption(string message, string passphrase)
        {
            //Declaration
            byte[] encrypted;

            //Creates the AES cryptography service provider
            using (AesCryptoServiceProvider aes = new AesCryptoServiceProvider())
            {
                //Encode the Keys using ASCII Array
                aes.Key = UTF8Encoding.ASCII.GetBytes(passphrase);
                // Setting a 16-byte IV requires a 16-character passphrase, which also gives a
                // 128-bit key.
                aes.IV = UTF8Encoding.ASCII.GetBytes(passphrase);

                //Encryptor 
                var encryptor = aes.CreateEncryptor(aes.Key, aes.IV);

                //Encrypt and write the data to stream
                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                    {
                        // StreamWriter encodes the message as UTF-8, while decryption reads it
                        // back with StreamReader's default detection.
                        swEncrypt.Write(message);
                    }

                    // Read only after the inner using has closed the writer and stream, so the
                    // final padded block is included.
                    encrypted = msEncrypt.ToArray();
                }
            }

            return encrypted;
        }

        /// <summary>
        /// Method to AES encryption`
        /// </summary>
        /// <param name="encrMessage"></param>
        /// <param name="passphrase"></param>
        /// <returns>decryptedString string</returns>
        private string AesDecryption(byte[] encrMessage, string passphrase)
        {
            //Declaration 
            string decryptedString = null;

            //Creates the AES cryptography service provider
            using (AesCryptoServiceProvider aes = new AesCryptoServiceProvider())
            {
                //Encode the Keys using ASCII Array
                aes.Key = UTF8Encoding.ASCII.GetBytes(passphrase);
                aes.IV = UTF8Encoding.ASCII.GetBytes(passphrase);

                //Decryptor
                var decryptor = aes.CreateDecryptor(aes.Key, aes.IV);

                //Decrypt and return the string
                using (MemoryStream msDecrypt = new MemoryStream(encrMessage))
                {
                    // A wrong key or corrupted data throws CryptographicException, which
                    // GetLicenceInfo turns into null.
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                    {
                        decryptedString = srDecrypt.ReadToEnd();
                    }
                }
            }

            //return 
            return decryptedString;
        }

        #endregion
    }
}
