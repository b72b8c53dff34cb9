/*
 * The resting state keeps its Idle animator bool on only while it is current. Through the base
 * Enter and Exit, its Grab and ZoomOut handlers are attached only then too, so a press starts
 * holding or zooming out.
 */
using UnityEngine.InputSystem;

public class PlayerIdleState : PlayerMovementState
{
    public PlayerIdleState(PlayerMovementStateMachine playerMovementStateMachine) : base(playerMovementStateMachine)
    {
    }

    public override void Enter()
    {
        base.Enter();

        StartAnimation(_stateMachine.PlayerController.PlayerAnimationData.IdleParameterHash);
    }

    public override void Exit()
    {
        base.Exit();

        StopAnimation(_stateMachine.PlayerController.PlayerAnimationData.IdleParameterHash);
    }

    protected override void AddInputActionsCallBacks()
    {
        base.AddInputActionsCallBacks();

        _stateMachine.PlayerController.InputHandler.PlayerActions.Grab.started += OnGrab;
        _stateMachine.PlayerController.InputHandler.PlayerActions.ZoomOut.started += OnZoomOut;
    }

    protected override void RemoveInputActionsCallBacks()
    {
        base.RemoveInputActionsCallBacks();

        _stateMachine.PlayerController.InputHandler.PlayerActions.Grab.started -= OnGrab;
        _stateMachine.PlayerController.InputHandler.PlayerActions.ZoomOut.started -= OnZoomOut;
    }

    protected void OnGrab(InputAction.CallbackContext context)
    {
        // The spring's root body jumps to the player, so the aim starts at zero distance.
        _stateMachine.PlayerController.SpringJoint2D.connectedBody.position = _stateMachine.PlayerController.Rigidbody.position;
        // ChangeState runs this state's Exit first, which detaches OnGrab; a handler added to
        // Grab.started during this call is not run by the same press, because the event calls the
        // list it had already read.
        _stateMachine.ChangeState(_stateMachine.HoldingState);
    }

    protected void OnZoomOut(InputAction.CallbackContext context)
    {
        _stateMachine.ChangeState(_stateMachine.ZoomOutState);
    }
}
