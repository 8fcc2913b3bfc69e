// Stand-in for the promotion and ads service: counts retries and shows no ad.
using UnityEngine;

public class PromoManager : MonoBehaviour
{
	public static PromoManager Instance;
	public int Retries;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void IncrementRetries() => Retries++;

	public void ShowInterstitialForReviewer() => Debug.Log("[Promo] no interstitial ad is shown");
}
