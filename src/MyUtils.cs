/*
 * Static wrappers over Unity's PlayerPrefs for ints, strings and bools, with bools kept as ints.
 */
using UnityEngine;

public class MyUtils : MonoBehaviour
{

#region INTEGER
	public static void SetInt ( string key, int value )
	{
		PlayerPrefs.SetInt ( key, value );
	}

	public static int GetInt ( string key )
	{
		return PlayerPrefs.GetInt ( key );
	}
#endregion

#region STRING
	public static void SetString ( string key, string value )
	{
		PlayerPrefs.SetString ( key, value );
	}

	public static string GetString ( string key )
	{
		return PlayerPrefs.GetString ( key );
	}
#endregion

#region BOOL
	/// <summary>
	/// True is written as 1 and false as 0, so the same key also reads back through GetInt.
	/// </summary>
	public static void SetBool ( string key, bool value )
	{
		if ( value == true ) {
			PlayerPrefs.SetInt ( key, 1 );
		} else {
			PlayerPrefs.SetInt ( key, 0 );
		}
	}

	/// <summary>
	/// A missing key makes PlayerPrefs.GetInt return 0, so it reads as false; any stored value
	/// other than 1, such as 2, also reads as false.
	/// </summary>
	public static bool GetBool ( string key )
	{
		int tempValue = PlayerPrefs.GetInt ( key );

		if ( tempValue == 1 ) {
			return true;
		}
		return false;
	}
#endregion
}
