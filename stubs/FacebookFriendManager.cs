// Stand-in for the Facebook sign-in and friends service: holds the friends (name, best score) its
// host gives it and places their markers on the field.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class FacebookFriendManager : MonoBehaviour
{
	public static FacebookFriendManager Instance;
	public Dictionary<string, float> Friends = new Dictionary<string, float>();

	void Awake() => Instance = this;

	// Places a marker for each of the first max friends where Gameplay puts that friend's score.
	public void SpawnInGameFriends(int max)
	{
		foreach (var friend in Friends.Take(max))
		{
			FacebookFriendInformations marker = new GameObject("Friend " + friend.Key).AddComponent<FacebookFriendInformations>();
			marker.Name = friend.Key;
			marker.Score = friend.Value;
			marker.transform.position = Gameplay.Instance.GetFriendPositionFromScore(friend.Value);
			Debug.Log("[Friends] " + friend.Key + " (" + friend.Value + ") at " + marker.transform.position);
		}
	}
}
