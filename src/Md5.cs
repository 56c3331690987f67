using System;
using System.Security.Cryptography;
using System.Text;

//SERVE A FIRMARE I PUNTEGGI INVIATI AL SERVER
public class Md5
{
	// Lowercase hex MD5 of the string's UTF-8 bytes.
	public static string Md5Sum (string text)
	{
		return Convert.ToHexStringLower (MD5.HashData (Encoding.UTF8.GetBytes (text)));
	}
}
