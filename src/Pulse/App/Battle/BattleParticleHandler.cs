/*
 * Inspector-editable settings for one battle particle effect: placement, which of the four Parent
 * anchors it starts from and moves to, optional travel, random offsets or rotation, and delay and
 * loop values. The component has no behaviour of its own.
 */
using DG.Tweening;
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
    public class BattleParticleHandler : MonoBehaviour
    {
        public Vector3 scale = new Vector3(1, 1, 1);
        public Vector3 position = new Vector3(0, 0, 0);
        public Parent from;
        public Parent to;

        public bool needToMove = false;
        public RotationAxis rotationAxis;
        public float moveDuration;
        public bool randomPosition = false;
        public float randomXOffset = 0f;
        public float randomZOffset = 0f;
        public bool randomRotation = false;

        public float damageDelay = 0.25f;
        public float destroyDelay = 1.5f;

        public int loop = 1;
        public float randomYRotation = 180f;

        public enum Parent {
            Attacker,
            Target,
            AttackerGroup,
            TargetGroup
        }
    }
}
