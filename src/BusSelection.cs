using UnityEngine;

/// <summary>
/// Vehicle selection screen; the other screens read only the chosen vehicle.
/// </summary>
public class BusSelection : MonoBehaviour
{
    public static int vehcileNumber;
}
