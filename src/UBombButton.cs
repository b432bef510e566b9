using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drops a saved U-bomb on the mothership. BombsAway and BOM are read by MotherShipHealth, which
/// clears BOM once it has taken the hit.
/// </summary>
[RequireComponent(typeof(Button))]
public class UBombButton : MonoBehaviour
{
    public static UBombButton BB;
    public bool BombsAway;
    public bool BOM;

    private void Awake()
    {
        BB = this;
    }

    void Start()
    {
        GetComponent<Button>().onClick.AddListener(DropBomb);
    }

    void DropBomb()
    {
        if (SaveLoad.SL.UBombs > 0)
        {
            SaveLoad.SL.UBombs--;
            SaveLoad.SL.Save();
            BombsAway = true;
            BOM = true;
        }
    }
}
