using UnityEngine;

/// <summary>
/// Sits on each level button; LevelSelect turns on the images of the skulls earned.
/// </summary>
public class LevelSkulls : MonoBehaviour
{
    public GameObject skull1;
    public GameObject skull2;
    public GameObject skull3;
}
