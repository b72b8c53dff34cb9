/*
 * Plain holders the player code passes around. ReusableData carries values written in one place
 * and read in another: the cursor movement that HandleInput copies each frame, the ground flag set
 * by collisions and the flight flag set by the slingshot coroutine. The other classes hold
 * animator parameter hashes, the spring's release delay and the two sound clips.
 */
using System;
using UnityEngine;

namespace Data
{
    public class ReusableData
    {
        public Vector2 CursorMovement { get; set; }
        public bool PlayerGrounded { get; set; }
        public bool IsFlying { get; set; }
    }

    public class PlayerAnimationData
    {
        public int IdleParameterHash { get; } = Animator.StringToHash("Idle");
        public int HoldParameterHash { get; } = Animator.StringToHash("Hold");
        public int FlyingParameterHash { get; } = Animator.StringToHash("Flying");
        public int DyingParameterHash { get; } = Animator.StringToHash("Dying");
    }

    [Serializable]
    public class SpringData
    {
        /// <summary>
        /// How long the spring still pulls after the release.
        /// </summary>
        [field: SerializeField] public float ReleaseDelay { get; private set; } = 0.2f;
    }

    [Serializable]
    public class PlayerSEData
    {
        [field: SerializeField] public AudioClip HoldingClip { get; private set; }
        [field: SerializeField] public AudioClip FlyingClip { get; private set; }
    }
}
