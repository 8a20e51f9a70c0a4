using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the ammo left in the current weapon on a UI text.
/// </summary>
public class ammoleft : MonoBehaviour
{
    public Text text;
    int ammo;

    public void setAmmo(int newAmmo)
    {
        ammo = newAmmo;
        text.text = ammo.ToString();
    }

    public void decAmmo()
    {
        setAmmo(ammo - 1);
    }
}
