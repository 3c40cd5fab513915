/*
 * Serializable pairing of a name with an array of audio clips.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class AudioClips
{
    public string name;
    public AudioClip[] audio;
}
