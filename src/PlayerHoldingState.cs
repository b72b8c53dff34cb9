/*
 * Handles the aiming phase of the sling. Entry pins the anchor body, switches off the player's
 * gravity and the spring joint, and stops the player. Each physics step can then drag the player
 * toward the cursor, within the maximum spring distance, and set the joint length from that
 * stretch. Releasing Grab launches into the flying state, while Cancel drops back to idle. Exit
 * gives back gravity and the joint, but the anchor body stays kinematic and frozen.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class PlayerHoldingState : PlayerMovementState
{
    public PlayerHoldingState(PlayerMovementStateMachine playerMovementStateMachine) : base(playerMovementStateMachine)
    {
    }

    public override void Enter()
    {
        base.Enter();

        StartAnimation(_stateMachine.PlayerController.PlayerAnimationData.HoldParameterHash);

        _stateMachine.PlayerController.SpringJoint2D.connectedBody.bodyType = RigidbodyType2D.Kinematic;
        _stateMachine.PlayerController.SpringJoint2D.connectedBody.constraints = RigidbodyConstraints2D.FreezeAll;
        _stateMachine.PlayerController.Rigidbody.gravityScale = 0;
        _stateMachine.PlayerController.SpringJoint2D.enabled = false;
        // Zeroing velocity drops any momentum carried in, so aiming starts from rest.
        _stateMachine.PlayerController.Rigidbody.velocity = Vector2.zero;

        _stateMachine.PlayerController.SEAudioSource.clip = _stateMachine.PlayerController.PlayerSEData.HoldingClip;
        _stateMachine.PlayerController.SEAudioSource.Play();
        _stateMachine.PlayerController.SEAudioSource.loop = false;
    }

    public override void Exit()
    {
        base.Exit();

        StopAnimation(_stateMachine.PlayerController.PlayerAnimationData.HoldParameterHash);

        _stateMachine.PlayerController.Rigidbody.gravityScale = 1;
        _stateMachine.PlayerController.SpringJoint2D.enabled = true;
    }

    public override void PhysicsUpdate()
    {
        base.PhysicsUpdate();
        PositionPlayerForSling();
    }

    void PositionPlayerForSling()
    {
        Transform playerTransform = _stateMachine.PlayerController.Rigidbody.transform;

        Vector2 playerPositionOnScreen = new Vector2(playerTransform.position.x, playerTransform.position.y);
        // The cursor delta is scaled down by MovementIncrementDistance and offset from the
        // player's current position, so the aim point moves relative to where the player already
        // is.
        Vector2 mousePositionOnScreen = playerPositionOnScreen + _stateMachine.ReusableData.CursorMovement / _stateMachine.PlayerController.PlayerConfig.MovementIncrementDistance;

        float currentDistance = Vector2.Distance(mousePositionOnScreen, _stateMachine.PlayerController.TargetTransform.position);

        Vector2 direction = (mousePositionOnScreen - (Vector2)_stateMachine.PlayerController.TargetTransform.position).normalized;

        // Example: with the anchor at (0,0), SpringMaxDistance 3 and an aim point at (4,0), the
        // aim point is clamped to (3,0).
        if (currentDistance > _stateMachine.PlayerController.PlayerConfig.SpringMaxDistance)
        {
            // Clamp the position within sling max distance
            mousePositionOnScreen = (Vector2)_stateMachine.PlayerController.TargetTransform.position + direction * _stateMachine.PlayerController.PlayerConfig.SpringMaxDistance;

            // The lerp factor is Time.deltaTime times MouseSpeed, e.g. 0.02 × 10 = 0.2, so each
            // step covers a fifth of the remaining gap instead of snapping to the aim point.
            playerTransform.GetComponent<Rigidbody2D>().MovePosition(Vector3.Lerp(playerTransform.position, mousePositionOnScreen, Time.deltaTime * _stateMachine.PlayerController.PlayerConfig.MouseSpeed));
        }
        else
        {
            playerTransform.GetComponent<Rigidbody2D>().MovePosition(Vector3.Lerp(playerTransform.position, mousePositionOnScreen, Time.deltaTime * _stateMachine.PlayerController.PlayerConfig.MouseSpeed));
        }

        float clampedDistance = Mathf.Clamp(Vector2.Distance(_stateMachine.PlayerController.Rigidbody.position, _stateMachine.PlayerController.TargetTransform.position), _stateMachine.PlayerController.PlayerConfig.SpringMinDistance, _stateMachine.PlayerController.PlayerConfig.SpringMaxDistance);
        // The joint length works out to SpringStrength times the clamped distance. With distance 2
        // and strength 0.5, compression is 1 and the length is 1.
        float compression = clampedDistance - (_stateMachine.PlayerController.PlayerConfig.SpringStrength * clampedDistance);
        _stateMachine.PlayerController.SpringJoint2D.distance = clampedDistance - compression;
    }

    protected override void AddInputActionsCallBacks()
    {
        base.AddInputActionsCallBacks();

        // Grab's canceled phase fires when the grab input is released, and that release triggers
        // the launch.
        _stateMachine.PlayerController.InputHandler.PlayerActions.Cancel.performed += OnGrabCancel;
        _stateMachine.PlayerController.InputHandler.PlayerActions.Grab.canceled += OnGrabRelease;
    }

    protected override void RemoveInputActionsCallBacks()
    {
        base.RemoveInputActionsCallBacks();

        // Detaches exactly the two handlers added above, so neither stays attached after this
        // runs.
        _stateMachine.PlayerController.InputHandler.PlayerActions.Cancel.performed -= OnGrabCancel;
        _stateMachine.PlayerController.InputHandler.PlayerActions.Grab.canceled -= OnGrabRelease;
    }

    protected void OnGrabCancel(InputAction.CallbackContext context)
    {
        _stateMachine.ChangeState(_stateMachine.IdleState);
    }

    protected void OnGrabRelease(InputAction.CallbackContext context)
    {
        _stateMachine.ChangeState(_stateMachine.FlyingState);
    }
}
