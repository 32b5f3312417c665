/*
 * Defines a pair of string operations in which Decrypt reverses Encrypt for the same engine.
 */
namespace Login.Libraries.Encrypt
{
    public interface IEncryptEngine
    {
        string Encrypt(string inputValue);
        string Decrypt(string encryptedValue);
    }
}
