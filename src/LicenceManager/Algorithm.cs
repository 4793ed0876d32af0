namespace LicenceManager
{
    /// <summary>
    /// Cipher used to encrypt and decrypt a licence key
    /// </summary>
    public enum Algorithm
    {
        AES,
        DES
    }
}
