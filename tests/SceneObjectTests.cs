/*
 * Drives the cutscene camera, the tween components and the wave trigger through the engine clock,
 * then checks the objects they leave behind. Cutscene builds the camera with a 2 second run time
 * and a 1 second walk time. It gives the camera objects Camera components and the boss an Animator
 * with root motion on. It adds hidden particle children and sets a destination 7 units along x.
 * Each test then moves time forward with Engine.Run and checks active flags, animator bools and
 * transforms.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class SceneObjectTests : Host
{
    static DestroyMonsterCamera Cutscene()
    {
        return Open<DestroyMonsterCamera>(c =>
        {
            c.time = 2;
            c.timeForWalk = 1;
            c.gameObject.AddComponent<Camera>();
            c.camera.AddComponent<Camera>();
            // These start active so the test can see the cutscene switch each one off or destroy
            // it.
            foreach (GameObject g in new[] { c.camera, c.disableObject, c.mianObject, c.boss }) g.SetActive(true);
            c.boss.AddComponent<Animator>().applyRootMotion = true;
            // The hidden particle objects are the only children, so later checks reach them with
            // GetChild(0).
            Child(c.boss, "MouthParticles", false);
            Child(c.cam2, "Particles", false);
            c.destination.position = new Vector3(7, 0, 0);
        });
    }

    [Fact]
    public void CutsceneHidesTheGameThenBringsItBackAndTheBossWalksAndJumps()
    {
        // As soon as it opens, the player UI is fully transparent and takes no clicks, and the
        // gameplay object and the second camera are off.
        DestroyMonsterCamera cut = Cutscene();
        Assert.Equal(0f, cut.PlayerUi.alpha);
        Assert.False(cut.PlayerUi.interactable || cut.PlayerUi.blocksRaycasts);
        Assert.False(cut.disableObject.activeSelf || cut.camera.GetComponent<Camera>().enabled);
        GameObject walker = cut.agent.gameObject;
        // After one second the walk flag is on. One more zero frame starts the agent toward the
        // destination, so the remaining distance is just under 7.
        Engine.Run(1);
        Assert.True(cut.anim.GetBool("IsWalk"));
        Engine.Run(0);
        Assert.InRange(cut.agent.remainingDistance, 6.9f, 7f);
        // At two seconds, the time field, the gameplay object and camera are back and mianObject
        // is destroyed, but there is no jump yet.
        Engine.Run(1);
        Assert.True(cut.disableObject.activeSelf && cut.camera.GetComponent<Camera>().enabled);
        Assert.True(cut.mianObject == null);
        Assert.False(cut.anim.GetBool("IsJump"));
        // At 3.1 seconds the jump flag is set, the walker sits exactly on the destination, and its
        // agent has been replaced by a Rigidbody. Root motion stays on until one more second has
        // run.
        Engine.Run(1.1f);
        Assert.True(cut.anim.GetBool("IsJump"));
        Assert.Equal(new Vector3(7, 0, 0), walker.transform.position);
        Assert.NotNull(walker.GetComponent<Rigidbody>());
        Assert.Null(walker.GetComponent<NavMeshAgent>());
        Assert.True(cut.boss.GetComponent<Animator>().applyRootMotion);
        Engine.Run(1);
        Assert.False(cut.boss.GetComponent<Animator>().applyRootMotion);
    }

    [Fact]
    public void CutsceneAnimationEvents()
    {
        DestroyMonsterCamera cut = Cutscene();
        // These methods are called directly, the way animation events would call them.
        cut.DisableThisCam();
        Assert.False(cut.GetComponent<Camera>().enabled || cut.boss.activeSelf);
        cut.EnableBoss2();
        Assert.True(cut.boss2.activeSelf);
        cut.EnableSecondCam();
        Assert.True(cut.cam2.activeSelf);
        // The cam2 particle child turns on only after about half a second: it is still off at 0.4
        // s and on at 0.5 s.
        Engine.Run(0.4f);
        Assert.False(cut.cam2.transform.GetChild(0).gameObject.activeSelf);
        Engine.Run(0.1f);
        Assert.True(cut.cam2.transform.GetChild(0).gameObject.activeSelf);
        cut.EnableParticalmouth();
        Assert.True(cut.boss.transform.GetChild(0).gameObject.activeSelf);
        cut.EnableUi();
        Assert.True(cut.PlayerUi.alpha == 1f && cut.PlayerUi.interactable && cut.PlayerUi.blocksRaycasts);
    }

    [Fact]
    public void TweensMoveTurnAndScaleTowardTheirTargetsLoopingAsEachSays()
    {
        // Axes left unset target 0, so at 0.5 s of a 1 s tween this screen is halfway: position
        // (2,4,0) gives (1,2,0), and scale (1,1,1) toward (0,0,2) gives (0.5,0.5,1.5). It shows
        // the same values at 1.5 s, so it repeats.
        Itween_Ui ui = Open<Itween_Ui>(t =>
        {
            t.xNew = t.yNewRot = t.zNewScl = 2;
            t.yNew = 4;
            t.movingtime = t.rotatingtime = t.scalingtime = 1;
        });
        itweenMoveAndRotate moveAndRotate = Open<itweenMoveAndRotate>(t =>
        {
            t.zNew = t.xNewRot = t.yNewScl = 2;
            t.movingtime = t.rotatingtime = t.scalingtime = 1;
        });
        itweenOnlyScale once = Open<itweenOnlyScale>(t => { t.xNewScl = t.yNewScl = t.zNewScl = 2; t.scalingtime = 1; });
        itweenOnlyScale both = Open<itweenOnlyScale>(t => { t.xNewScl = t.yNewScl = t.zNewScl = 2; t.scalingtime = 1; t.Istrue = true; });
        itwenScalLoop loop = Open<itwenScalLoop>(t => { t.xNewScl = t.yNewScl = t.zNewScl = 2; t.scalingtime = 1; });
        // A zero-length frame first, so every tween has started before the half second is counted.
        Engine.Run(0);
        Engine.Run(0.5f);
        Assert.Equal(new Vector3(1, 2, 0), ui.transform.localPosition);
        Assert.Equal(new Vector3(0, 1, 0), ui.transform.localEulerAngles);
        Assert.Equal(new Vector3(0.5f, 0.5f, 1.5f), ui.transform.localScale);
        Engine.Run(1);
        Assert.Equal(new Vector3(1, 2, 0), ui.transform.localPosition);
        Assert.Equal(new Vector3(0, 1, 0), ui.transform.localEulerAngles);
        Assert.Equal(new Vector3(0.5f, 0.5f, 1.5f), ui.transform.localScale);
        // At 1.5 s the position and rotation are back at halfway, so they repeat. The scale sits
        // at its full target (0,2,0), so it does not.
        Assert.Equal(new Vector3(0, 0, 1), moveAndRotate.transform.localPosition);
        Assert.Equal(new Vector3(1, 0, 0), moveAndRotate.transform.localEulerAngles);
        Assert.Equal(new Vector3(0, 2, 0), moveAndRotate.transform.localScale);
        // Without Istrue the scale stops at the target (2,2,2). With Istrue, and in the loop
        // component, it is at 1.5 again at 1.5 s, so it keeps going.
        Assert.Equal(new Vector3(2, 2, 2), once.transform.localScale);
        Assert.Equal(new Vector3(1.5f, 1.5f, 1.5f), both.transform.localScale);
        Assert.Equal(new Vector3(1.5f, 1.5f, 1.5f), loop.transform.localScale);
    }

    [Fact]
    public void WaveStartTurnsOnTheSpawner()
    {
        // The spawner is added disabled, and one frame of the wave component is enough to enable
        // it.
        voidEnableWave wave = Open<voidEnableWave>(w => w.objectForEanble.AddComponent<uzAI.WaveSpawner>().enabled = false);
        Engine.Run(0);
        Assert.True(wave.objectForEanble.GetComponent<uzAI.WaveSpawner>().enabled);
    }
}
