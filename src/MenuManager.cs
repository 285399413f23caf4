using UnityEngine;

/// <summary>
/// Shows and hides the scene's menu panels, indexed by the numbers that the callers pass: 1 is game
/// over, 2 the finished level and 3 the in-game controls.
/// </summary>
public class MenuManager : MonoBehaviour
{
    public GameObject[] menus;

    public void LoadMenu(int i)
    {
        menus[i].active = true;
    }

    public void UnLoadMenu(int i)
    {
        menus[i].active = false;
    }
}
