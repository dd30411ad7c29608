using UnityEngine;



public class itweenOnlyScale : MonoBehaviour
{

    // Start is called before the first frame update

    public float xNewScl;
    public float yNewScl;
    public float zNewScl;
    public float scalingtime;
    public bool Istrue;
    void Start()
    {
        // Always scales once to the target. When Istrue, a ping-pong scale with the same target
        // and time is started as well.
        iTween.ScaleTo(gameObject, iTween.Hash("x", xNewScl, "y", yNewScl, "z", zNewScl, "islocal", true, "time", scalingtime, "easetype", iTween.EaseType.linear));

        if(Istrue)
        {
            iTween.ScaleTo(gameObject, iTween.Hash("x", xNewScl, "y", yNewScl, "z", zNewScl, "islocal", true, "time", scalingtime, "easetype", iTween.EaseType.linear, "looptype", "pingpong"));

        }
    }


    // Update is called once per frame
    void Update()
    {

    }
}
