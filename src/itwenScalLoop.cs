/*
 * On start, scales this object in local space to (xNewScl, yNewScl, zNewScl) and back endlessly,
 * linearly over scalingtime.
 */
using UnityEngine;



public class itwenScalLoop : MonoBehaviour
{

    // Start is called before the first frame update

    public float xNewScl;
    public float yNewScl;
    public float zNewScl;
    public float scalingtime;

    void Start()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("x", xNewScl, "y", yNewScl, "z", zNewScl, "islocal", true, "time", scalingtime, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
    }
}
