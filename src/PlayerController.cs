/*
 * Owns the player's movement state machine and forwards each engine callback to it: Update runs
 * the state's input step and then its update, FixedUpdate runs its physics step, and the animation
 * event goes to whatever state is current. Awake caches the sibling components and the
 * LevelManager and builds the machine, so it must run before Start, which enters the idle state.
 * Collisions set the shared ground flag, a Hazard trigger forces the death state, and the
 * slingshot coroutine lets the spring go after a delay and marks the flight.
 */
using System.Collections;
using Configs;
using Data;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    [field: SerializeField] public PlayerConfig PlayerConfig { get; private set; }
    [field: SerializeField] public SpringData SpringData { get; private set; } = new SpringData();
    [field: SerializeField] public PlayerSEData PlayerSEData { get; private set; } = new PlayerSEData();
    public PlayerAnimationData PlayerAnimationData { get; } = new PlayerAnimationData();

    public Rigidbody2D Rigidbody { get; private set; }
    public SpringJoint2D SpringJoint2D { get; private set; }
    public AudioSource SEAudioSource { get; private set; }
    public Animator Animator { get; private set; }
    public PlayerInputHandler InputHandler { get; private set; }
    public LevelManager LevelManager { get; private set; }
    public Transform TargetTransform => SpringJoint2D.connectedBody.transform;

    private PlayerMovementStateMachine _playerMovementStateMachine;

    public void Awake()
    {
        Rigidbody = GetComponent<Rigidbody2D>();
        SpringJoint2D = GetComponent<SpringJoint2D>();
        SEAudioSource = GetComponent<AudioSource>();
        Animator = GetComponent<Animator>();
        InputHandler = GetComponent<PlayerInputHandler>();
        LevelManager = GameObject.FindGameObjectWithTag("LevelManager").GetComponent<LevelManager>();

        // PlayerConfig is passed as it stands at this moment, so it has to be assigned before
        // Awake runs.
        _playerMovementStateMachine = new PlayerMovementStateMachine(this, PlayerConfig);
    }

    public void Start() => _playerMovementStateMachine.ChangeState(_playerMovementStateMachine.IdleState);

    public void Update()
    {
        _playerMovementStateMachine.HandleInput();
        _playerMovementStateMachine.Update();
    }

    public void FixedUpdate() => _playerMovementStateMachine.PhysicsUpdate();

    public void OnCollisionEnter2D(Collision2D collision) => SetGrounded(collision, true);
    public void OnCollisionExit2D(Collision2D collision) => SetGrounded(collision, false);

    void SetGrounded(Collision2D collision, bool grounded)
    {
        // Only layers in the EnvironmentLayer mask count: for layer 10 the test is bit 1 << 10 =
        // 1024, and any other layer leaves the flag untouched.
        if ((PlayerConfig.EnvironmentLayer & (1 << collision.gameObject.layer)) != 0)
        {
            _playerMovementStateMachine.ReusableData.PlayerGrounded = grounded;
        }
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Hazard"))
        {
            // ChangeState does not compare states, so a second hazard while dying exits and enters
            // the death state again.
            _playerMovementStateMachine.ChangeState(_playerMovementStateMachine.DeathState);
        }
    }

    /// <summary>
    /// The spring still pulls for releaseDelay seconds, then lets go and the flight begins.
    /// </summary>
    public void StartSlingShotCoroutine(float releaseDelay, SpringJoint2D springJoint2D) => StartCoroutine(SlingShot(releaseDelay, springJoint2D));

    IEnumerator SlingShot(float releaseDelay, SpringJoint2D springJoint2D)
    {
        // The joint keeps pulling during the wait, and IsFlying is set only once the joint is off.
        yield return new WaitForSeconds(releaseDelay);
        springJoint2D.enabled = false;
        _playerMovementStateMachine.ReusableData.IsFlying = true;
    }

    public void OnAnimationTransitionEvent() => _playerMovementStateMachine.OnAnimationTransitionEvent();
}
