/*
 * Keeps the player's coin balances in PlayerPrefs, rereading the stored value on every read and
 * write, so the static field only caches the last one seen. The current balance rises with adds
 * and falls with removals, while the absolute balance only accumulates adds.
 */
using UnityEngine;

public class UserWallet : MonoBehaviour
{
	static int m_CurrentBalance = 0;

	public static int CurrentBalance
	{
		get
		{
			m_CurrentBalance = PlayerPrefs.GetInt("currentBalance"); // Getting the coins
			return m_CurrentBalance;
		}
		
	}

	// Absolute balance is without transactions.
	public static int AbsoluteBalance
	{
		get
		{

			return PlayerPrefs.GetInt("absoluteBalance");
			
		}
	}

	/// <summary>
	/// Any nonzero int stored under the item id counts as bought; a missing key reads as 0, so it
	/// returns false.
	/// </summary>
	public static bool IsPurchased(string itemId)
	{
		if(PlayerPrefs.GetInt(itemId) == 0)
		{			
			return false;
		}
		else
		{
			return true;
		}
	}


	public static void AddMoneyToBalance(int n)
	{
		if (n < 0)
		{
			Debug.LogError("[UserWallet] Can't add a negative value to balance");
			return;
		}

		m_CurrentBalance = PlayerPrefs.GetInt("currentBalance");
		m_CurrentBalance += n;

		Debug.Log("Money added");
		
		PlayerPrefs.SetInt("currentBalance", m_CurrentBalance);

		// Only adds reach the absolute total; removals and SetUserBalance leave it as it was.
		int newAbsoluteBalance = PlayerPrefs.GetInt("absoluteBalance");
		newAbsoluteBalance += n;
		
		PlayerPrefs.SetInt("absoluteBalance", newAbsoluteBalance);

		PlayerPrefs.Save();
	}

	public static void RemoveMoneyFromBalance(int n)
	{
		if (n < 0)
		{
			Debug.LogError("[UserWallet] Can't remove negative value to balance");
			return;
		}

		m_CurrentBalance = PlayerPrefs.GetInt("currentBalance");
		
		m_CurrentBalance -= n;

		PlayerPrefs.SetInt("currentBalance", m_CurrentBalance);

		PlayerPrefs.Save();
	}

	// set User balance
	public static void SetUserBalance(int n)
	{
		m_CurrentBalance = n;

		PlayerPrefs.SetInt("currentBalance", m_CurrentBalance);
		PlayerPrefs.Save();
	}
	
}
