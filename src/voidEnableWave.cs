using UnityEngine;

public class voidEnableWave : MonoBehaviour
{

    public GameObject objectForEanble;
    // Start is called before the first frame update
    void Start()
    {
        // Throws if the object is unassigned or lacks a WaveSpawner.
        objectForEanble.GetComponent<uzAI.WaveSpawner>().enabled = true;
    }

   
}
