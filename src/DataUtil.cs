/*
 * Static helpers over PlayerPrefs used by Data. Missing int and bool keys read as 0 and false, and
 * floats take the caller's default.
 */
using UnityEngine;

public class DataUtil
{

	public static void SetString(string name, string val)
	{
		PlayerPrefs.SetString(name,val);	
	}
	
	public static string GetString(string name)
	{
		return PlayerPrefs.GetString(name);
	}
	
	public static void SetInt(string name, int val)
	{
		PlayerPrefs.SetInt(name,val);	
	}
	
	public static int GetInt(string name)
	{
		return PlayerPrefs.GetInt(name,0);
	}
	
	public static void SetFloat(string name, float val)
	{
		PlayerPrefs.SetFloat(name, val);
	}
	
	public static float GetFloat(string name, float def)
	{
		return PlayerPrefs.GetFloat(name, def);
	}
	
	public static void SetBool(string name, bool val)
	{
		// Bools are stored as the int 1 or 0; GetBool treats any non-zero stored int as true.
		PlayerPrefs.SetInt(name, val ? 1 : 0);
	}
	
	public static bool GetBool(string name)
	{
		return PlayerPrefs.GetInt(name, 0) != 0;
	}
}
