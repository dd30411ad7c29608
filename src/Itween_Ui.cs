/*
 * On start, launches three independent linear iTween animations on this object in local space. The
 * move goes to (xNew, yNew, zNew) and back over movingtime, the rotation repeats over
 * rotatingtime, and the scale goes to the target and back over scalingtime.
 */
using UnityEngine;

public class Itween_Ui : MonoBehaviour
{
    public float xNew;
    public float yNew;
    public float zNew;
    public float xNewRot;
    public float yNewRot;
    public float zNewRot;
    public float xNewScl;
    public float yNewScl;
    public float zNewScl;

    public float movingtime;
    public float rotatingtime;
    public float scalingtime;
    // Start is called before the first frame update
    void Start()
    {
        iTween.MoveTo(gameObject, iTween.Hash("x", xNew, "y", yNew, "z", zNew, "islocal", true, "time", movingtime, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

        // The loop type restarts the rotation from its beginning each cycle instead of reversing
        // it like ping-pong.
        iTween.RotateTo(gameObject, iTween.Hash("x", xNewRot, "y", yNewRot, "z", zNewRot, "islocal", true, "time", rotatingtime, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));

        iTween.ScaleTo(gameObject, iTween.Hash("x", xNewScl, "y", yNewScl, "z", zNewScl, "islocal", true, "time", scalingtime, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
    }

}
