// Stand-in for the uzAI wave spawner component: voidEnableWave only turns it on.
using UnityEngine;

namespace uzAI
{
    public class WaveSpawner : MonoBehaviour
    {
    }
}
