/*
 * Holds inspector-set effect data, an audio trigger name and a damage event time, exposed
 * read-only.
 */
using UnityEngine;

public class VFXData : MonoBehaviour {
    #region Fields

    [SerializeField] private string audioTriggerName;
    [SerializeField] private float damageEventTime;
    #endregion

    #region Public Getters

    public string AudioTriggerName { get { return audioTriggerName; } }
    public float DamageEventTime { get { return damageEventTime; } }
    #endregion
}
