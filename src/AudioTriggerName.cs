/*
 * Holds an audio trigger name as a public field that Unity shows in the Inspector.
 */
using UnityEngine;

public class AudioTriggerName : MonoBehaviour
{
    public string audioTriggerName;
}
