// Stand-in for the UserIntel tracking service: the start of a game is logged.
using UnityEngine;

public class UserIntel : MonoBehaviour
{
	public static UserIntel Instance;

	void Awake() => Instance = this;

	public void StartGameplay() => Debug.Log("[UserIntel] gameplay started");
}
