#if !DISABLE_PLAYTOMIC

using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Contains the logic for computing an MD5 hash
/// </summary>
internal class Playtomic_Encode
{
	/// <summary>
	/// Returns an MD5 hash for the string provided
	/// </summary>
	/// <param name="input">Input string ie: myname</param>
	/// <returns>Hash encoded string ie: 9c123eff64ba08e4da411430142b43a0</returns>
	public static string MD5(string input)
    {
        MD5CryptoServiceProvider x = new MD5CryptoServiceProvider();
        byte[] bs = System.Text.Encoding.UTF8.GetBytes(input);
        bs = x.ComputeHash(bs);
        System.Text.StringBuilder s = new System.Text.StringBuilder();
        foreach (byte b in bs)
        {
            s.Append(b.ToString("x2"));
        }
        return s.ToString();
    }

    public static string Base64(string data)
    {
        byte[] encdata = new byte[data.Length];
        encdata = System.Text.Encoding.UTF8.GetBytes(data);
        return Convert.ToBase64String(encdata);
    }
}

#endif
