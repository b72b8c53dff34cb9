/*
 * Holds tunable player settings as a ScriptableObject asset that can be created from the editor's
 * asset menu. Each value is a serialized auto-property backing field, so it can be edited in the
 * Inspector but is read-only to other code.
 */
using UnityEngine;

namespace Configs
{
    [CreateAssetMenu(menuName = "ScriptableObject/PlayerConfig")]
    public class PlayerConfig : ScriptableObject
    {
        /// <summary>
        /// Nothing here keeps SpringMinDistance below SpringMaxDistance; the defaults span 1 to 5.
        /// </summary>
        [field: Header("SpringData")]
        [field: SerializeField] public float SpringMaxDistance { get; private set; } = 5f;
        [field: SerializeField] public float SpringMinDistance { get; private set; } = 1f;
        [field: SerializeField] public float SpringStrength { get; private set; } = 0.75f;

        /// <summary>
        /// A default of 1 &lt;&lt; 10 selects only layer index 10, and RootHoldLayer uses the same
        /// default.
        /// </summary>
        [field: Header("Collision")]
        [field: SerializeField] public LayerMask EnvironmentLayer { get; private set; } = 1 << 10;
        
        [field: Header("Movement")]
        [field: SerializeField] public float MovementIncrementDistance { get; private set; } = 10f;
        [field: SerializeField] public LayerMask RootHoldLayer { get; private set; } = 1 << 10;
        [field: SerializeField] public float MouseSpeed { get; private set; } = 4f;
        [field: SerializeField] public float FallGravity { get; private set; } = 2f;
        
        [field: Header("Camera")]
        [field: SerializeField] public float CameraZoomOutSmooth { get; private set; } = 2f;
        [field: SerializeField] public float CameraZoomOutSize { get; private set; } = 10f;
    }
}
