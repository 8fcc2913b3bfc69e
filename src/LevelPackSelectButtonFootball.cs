/*
 * A pack button's action records its id and pack on LevelManager, then shows that pack's level
 * select.
 */
using UnityEngine;

public class LevelPackSelectButtonFootball : MonoBehaviour {

    public int PackId;

	public void Action ()
    {
        LevelManager.Instance.CurrentPackId = PackId;
        LevelManager.Instance.CurrentPack = Level.GetPackById(PackId);
        UIController.Instance.ShowLevelSelect(PackId, 0);
    }
}
