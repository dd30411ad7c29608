/*
 * On enable, hides the player UI and disableObject and turns off the Camera component on `camera`,
 * then runs two independent timers: after `time` seconds the camera and disableObject come back
 * and mianObject is destroyed, and after `timeForWalk` seconds the agent walks to `destination`.
 * Update waits for arrival, then switches the boss to physics and a jump animation. The public
 * methods are entry points for other code, which uses them to swap in boss2 and cam2 and to
 * restore the UI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class DestroyMonsterCamera : MonoBehaviour
{
    public float time;
    public float timeForWalk;
    public GameObject camera;
    public GameObject disableObject;
    public GameObject mianObject;
    public Animator anim;
    public NavMeshAgent agent;
    public Transform destination;
    bool IsStop;
    bool IsWalk;
    public GameObject boss;
    public GameObject boss2;
    public GameObject cam2;

    public CanvasGroup PlayerUi;

    /// <summary>
    /// Both coroutines start in the same frame. With time 2 and timeForWalk 1, the walk begins a
    /// second before the camera switches back.
    /// </summary>
    private void OnEnable()
    {
        this.disableObject.SetActive(false);
        this.camera.GetComponent<Camera>().enabled = false;
        StartCoroutine(wait());
        StartCoroutine(StartWalk());

        // Alpha 0 only hides the UI. Clearing interactable and blocksRaycasts also stops it taking
        // clicks, and EnableUi restores all three.
        PlayerUi.alpha = 0f;
        PlayerUi.interactable = false;
        PlayerUi.blocksRaycasts = false;

    }
    IEnumerator StartWalk()
    {
        yield return new WaitForSeconds(timeForWalk);
        agent.SetDestination(destination.position);
        anim.SetBool("IsWalk", true);
        // IsWalk is set last, after SetDestination, and this arms the arrival check in Update.
        IsWalk = true;
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(time);
        this.camera.GetComponent<Camera>().enabled = true;
        this.disableObject.SetActive(true);
        Destroy(this.mianObject);
    }

    // Update is called once per frame
    void Update()
    {
        // IsWalk stays false until the walk has started, and remainingDistance is not known while
        // the path is pending, so the arrival check never fires before the path is ready.
        if (IsWalk && !agent.pathPending && agent.remainingDistance <= agent.stoppingDistance)
        {

            Debug.Log("Boss Reached");
            // Clearing IsWalk makes this block run once, so later frames short-circuit before
            // reading the destroyed agent.
            IsWalk = false;
            IsStop = true;
            anim.SetBool("IsJump", true);
            // The Rigidbody lets physics move the object once the NavMeshAgent is gone.
            agent.gameObject.AddComponent<Rigidbody>();
            Destroy(agent);
            // This is invoked by name a second later, so renaming WaitForDownForce means changing
            // this string too.
            Invoke("WaitForDownForce", 1f);
            return;

        }
    }
    void WaitForDownForce()
    {
        boss.GetComponent<Animator>().applyRootMotion = false;
    }


    public void DisableThisCam()
    {
        Debug.Log("bossssssssssssssssssssssssss");
        // This disables the Camera on this script's own object, not the one held in the `camera`
        // field.
        this.GetComponent<Camera>().enabled = false;
        boss.SetActive(false);
    }
    public void EnableBoss2()
    {
        boss2.SetActive(true);
    }

    public void EnableSecondCam()
    {
        cam2.SetActive(true);
        // cam2's first child is shown half a second after cam2 itself.
        Invoke("EnablePartical",0.5f);
    }
    void EnablePartical()
    {
        cam2.transform.GetChild(0).gameObject.SetActive(true);
    }

    public void EnableParticalmouth()
    {
        boss.transform.GetChild(0).gameObject.SetActive(true);
    }
    public void EnableUi()
    {
        PlayerUi.alpha = 1f;
        PlayerUi.interactable = true;
        PlayerUi.blocksRaycasts = true;
    }
}
