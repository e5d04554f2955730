/*
 * Stores typed values in PlayerPrefs as encrypted strings: each Set turns the value into text,
 * encrypts both the key and the text, and saves them; each Get encrypts the key the same way to
 * find the entry, decrypts it and parses it back. Lookups work because Encrypt derives the same
 * AES key and IV from the device identifier on every call, so a given key name always maps to the
 * same stored name. Saves therefore read back only on a device reporting the same identifier.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.IO;

public class PlayerSaves : MonoBehaviour {
	
		//Save files are encrypted to prevent editing
	
		//Classifications for saving and loading
		
		// SetInt							|	GetInt
		// SetLong/Int64				|	GetLong/Int64
		// SetFloat						|	GetFloat
		// SetString						|	GetString
		// SetVector2					|	GetVector2
		// SetVector3					|	GetVector3
		// SetBool							|	GetBool
		
	//----------------------------------------------------
	//SaveInt
	public static void SetInt(string key, int value){
		PlayerPrefs.SetString(Encrypt(key), Encrypt(value.ToString()));			
		}
	
	//GetInt
	public static int GetInt(string key){
		// int.Parse throws a FormatException if the decrypted text is not an integer, such as
		// "2.5" written by SetFloat under the same key.
		return (int.Parse(Decrypt(PlayerPrefs.GetString(Encrypt(key)))));					
		}
	
	//----------------------------------------------------------
	//SaveLong/Int64
	public static void SetLong(string key, long value){
		PlayerPrefs.SetString(Encrypt(key), Encrypt(value.ToString()));			
		}
	
	//GetLong/Int64
	public static long GetLong(string key){
		return (long.Parse(Decrypt(PlayerPrefs.GetString(Encrypt(key)))));					
		}

	//------------------------------------------------------
	//SaveFloat
	public static void SetFloat(string key, float value){
		PlayerPrefs.SetString(Encrypt(key), Encrypt(value.ToString()));			
		}
	
	//GetFloat
	public static float GetFloat(string key){
		return (float.Parse(Decrypt(PlayerPrefs.GetString(Encrypt(key)))));					
		}
	//--------------------------------------------------------
	//SaveString
	public static void SetString(string key, string value){
		PlayerPrefs.SetString(Encrypt(key), Encrypt(value.ToString()));			
		}
	
	//GetString
	public static string GetString(string key){
		return (Decrypt(PlayerPrefs.GetString(Encrypt(key))));					
		}
	//------------------------------------------------------------
	//SaveVector2
	public static void SetVector2(string key, Vector2 value){
		// Each component is saved as its own entry under the key plus "-x" or "-y", so GetVector2
		// must read the same suffixed names.
		PlayerPrefs.SetString(Encrypt(key+"-x"), Encrypt(value.x.ToString()));
		PlayerPrefs.SetString(Encrypt(key+"-y"), Encrypt(value.y.ToString()));	
		}
	
	//GetVector2
	public static Vector2 GetVector2(string key){
		return new Vector2(float.Parse(Decrypt(PlayerPrefs.GetString(Encrypt(key+"-x")))), float.Parse(Decrypt(PlayerPrefs.GetString(Encrypt(key+"-y")))));					
		}
	//-----------------------------------------------------------
	//SaveVector3
	public static void SetVector3(string key, Vector3 value){
		PlayerPrefs.SetString(Encrypt(key+"-x"), Encrypt(value.x.ToString()));
		PlayerPrefs.SetString(Encrypt(key+"-y"), Encrypt(value.y.ToString()));	
		PlayerPrefs.SetString(Encrypt(key+"-z"), Encrypt(value.z.ToString()));	
		}
	
	//GetVector3
	public static Vector3 GetVector3(string key){
		return new Vector3(float.Parse(Decrypt(PlayerPrefs.GetString(Encrypt(key+"-x")))), float.Parse(Decrypt(PlayerPrefs.GetString(Encrypt(key+"-y")))), float.Parse(Decrypt(PlayerPrefs.GetString(Encrypt(key+"-z")))));					
		}
	//------------------------------------------------------------------
	//SaveBool
	public static void SetBool(string key, bool value){
		PlayerPrefs.SetString(Encrypt(key), Encrypt(value.ToString()));			
		}
	
	//GetBool
	public static bool GetBool(string key){
		// SetBool writes bool.ToString(), which is "True" or "False"; any decrypted text other
		// than exactly "True" reads as false.
		if (Decrypt(PlayerPrefs.GetString(Encrypt(key))) == "True"){
			return true;	
		}else{
			return false;
		}				
	}
	//-------------------------------------------------------------------
	//Encryption Code stuff
	
	static string Encrypt(string clearText)
    {
        // The key material is the device's identifier, so the same text encrypts alike on one
        // device and differently on another.
        string EncryptionKey = SystemInfo.deviceUniqueIdentifier;
        // Text is encoded as UTF-16, and Decrypt must decode with the same encoding.
        byte[] clearBytes = System.Text.Encoding.Unicode.GetBytes(clearText);
        using (Aes encryptor = Aes.Create())
        {
			
            Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(EncryptionKey, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
            // Successive GetBytes calls continue one derived stream: the first 32 bytes form an
            // AES-256 key and the next 16 the IV, so Decrypt must request them in this same order
            // and size.
            encryptor.Key = pdb.GetBytes(32);
            encryptor.IV = pdb.GetBytes(16);
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, encryptor.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    try
                    {
                        cs.Write(clearBytes, 0, clearBytes.Length);
                        // Closing the crypto stream writes the final padded block into ms before
                        // it is read below.
                        cs.Close();
                    }
                    catch
                    {
                       
                    }
                }
                // Cipher bytes are Base64-encoded so they can be stored as a PlayerPrefs string.
                clearText = System.Convert.ToBase64String(ms.ToArray());
            }
        }

        return clearText;

    }

    /// <summary>
    /// Reverses Encrypt: Base64 decode, decrypt with the same derived key and IV, then UTF-16
    /// decode.
    /// </summary>
    static string Decrypt(string cipherText)
    {
        string EncryptionKey = SystemInfo.deviceUniqueIdentifier;
        byte[] cipherBytes = System.Convert.FromBase64String(cipherText);
        using (Aes encryptor = Aes.Create())
        {
            Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(EncryptionKey, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
            encryptor.Key = pdb.GetBytes(32);
            encryptor.IV = pdb.GetBytes(16);
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, encryptor.CreateDecryptor(), CryptoStreamMode.Write))
                {
                    try
                    {
                        cs.Write(cipherBytes, 0, cipherBytes.Length);
                        cs.Close();
                    }
                    catch
                    {
                    }
                }
                cipherText = System.Text.Encoding.Unicode.GetString(ms.ToArray());
            }
        }

        return cipherText;
    }
}
