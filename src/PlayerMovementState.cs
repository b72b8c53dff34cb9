/*
 * Base of the player states: Enter and Exit attach and detach input callbacks through overridable
 * hooks, and HandleInput copies the cursor value into the shared ReusableData each frame.
 */
using StateMachine;
using UnityEngine;

public abstract class PlayerMovementState : IState
{
    protected PlayerMovementStateMachine _stateMachine;

    public PlayerMovementState(PlayerMovementStateMachine playerMovementStateMachine)
    {
        _stateMachine = playerMovementStateMachine;
    }

    public virtual void Enter() => AddInputActionsCallBacks();
    public virtual void Exit() => RemoveInputActionsCallBacks();
    /// <summary>
    /// ReadValue gives a zero vector when the action holds no value, such as after a release.
    /// </summary>
    public virtual void HandleInput() => _stateMachine.ReusableData.CursorMovement = _stateMachine.PlayerController.InputHandler.PlayerActions.CursorMovement.ReadValue<Vector2>();
    public virtual void Update() { }
    public virtual void PhysicsUpdate() { }
    public virtual void OnAnimationEnterEvent() { }
    public virtual void OnAnimationExitEvent() { }
    public virtual void OnAnimationTransitionEvent() { }

    protected virtual void AddInputActionsCallBacks() { }
    protected virtual void RemoveInputActionsCallBacks() { }

    protected void StartAnimation(int hash) => _stateMachine.PlayerController.Animator.SetBool(hash, true);
    protected void StopAnimation(int hash) => _stateMachine.PlayerController.Animator.SetBool(hash, false);

    /// <summary>
    /// Uses the distance the caller passes rather than measuring it. Past maxDistance, the follower
    /// is pulled along its direction onto the circle around the anchor: anchor (0, 0), follower (6,
    /// 8), distance 10 and max 5 give (3, 4).
    /// </summary>
    protected void KeepDistance(Transform anchor, Transform follower, float distance, float maxDistance)
    {
        if (distance > maxDistance)
        {
            follower.position = (Vector2)anchor.position + ((Vector2)follower.position - (Vector2)anchor.position).normalized * maxDistance;
        }
    }
}
