/*
 * On start, runs linear iTween animations on this object in local space. The move ping-pongs to
 * (xNew, yNew, zNew) over movingtime, with its loop type given as a string. The rotation repeats
 * over rotatingtime, and the scale runs only once, over scalingtime.
 */
using UnityEngine;

public class itweenMoveAndRotate : MonoBehaviour
{
    // Start is called before the first frame update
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
    void Start()
    {
        iTween.MoveTo(gameObject, iTween.Hash("x", xNew, "y", yNew, "z", zNew, "islocal", true, "time", movingtime, "easetype", iTween.EaseType.linear, "looptype", "pingpong"));

        iTween.RotateTo(gameObject, iTween.Hash("x", xNewRot, "y", yNewRot, "z", zNewRot, "islocal", true, "time", rotatingtime, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));

        iTween.ScaleTo(gameObject, iTween.Hash("x", xNewScl, "y", yNewScl, "z", zNewScl, "islocal", true, "time", scalingtime, "easetype", iTween.EaseType.linear));
    }

}
