// Stand-in for the Facebook plug-in's friend marker: a friend's name and best score.
using UnityEngine;

public class FacebookFriendInformations : MonoBehaviour
{
	public string Name;
	public float Score;
}
