/*
 * Serializable groups of scene references, filled in the Unity Inspector: dialogue panels and
 * texts, per-level setup with optional timing, and sound sources and clips. No behaviour is
 * defined here.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

[System.Serializable]
public class Game_Dialogues
{
    public GameObject LevelComplete;
    public GameObject FinalComplete;
    public GameObject LevelFailed, GameExit, Instruction_Panel, ScoreUploadDilod,LoadingScreen,Timer;
    public Text Timer_txt,InstructionText;
}
[System.Serializable]
public class Level_Data
{
    public GameObject LevelObject;
    public Transform SpawnPoint;
    public int Objective;
    [Tooltip("Level Time will not be considered if this field is unchecked.")]
    public bool isTimeBased;
    public float LevelTime;
    [Multiline]
    public string Instruction;
}
[System.Serializable]
public class SFX_Objects
{
    public GameObject Background_SFX;
   
    public AudioSource FXAudioSource;
    public AudioClip LevelCompleteSFX;
    public AudioClip LevelFailedSFX;
    /// <summary>
    /// Unlike the other sound entries, the countdown sound is held as a GameObject, not an
    /// AudioClip.
    /// </summary>
    public GameObject CoundDownSFX;
}
