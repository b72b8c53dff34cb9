/*
 * While ZoomOut is held, the main camera eases toward the configured zoom-out size. The size on
 * entry is saved and put back on exit, and releasing ZoomOut returns to idle.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class PlayerZoomOutState : PlayerMovementState
{
    private float _cameraSize;

    public PlayerZoomOutState(PlayerMovementStateMachine playerMovementStateMachine) : base(playerMovementStateMachine)
    {
    }

    public override void Enter()
    {
        base.Enter();

        _cameraSize = Camera.main.orthographicSize;
    }

    public override void Exit()
    {
        base.Exit();

        Camera.main.orthographicSize = _cameraSize;
    }

    public override void Update()
    {
        base.Update();

        // t is deltaTime times the smoothing, clamped to 1, so each frame closes a fixed share of
        // the gap. With a target of 10 and smoothing 5 (t 0.1), size 5 becomes 5.5 and then 5.95.
        Camera.main.orthographicSize = Mathf.Lerp(Camera.main.orthographicSize, _stateMachine.PlayerController.PlayerConfig.CameraZoomOutSize, Time.deltaTime * _stateMachine.PlayerController.PlayerConfig.CameraZoomOutSmooth);
    }

    protected override void AddInputActionsCallBacks()
    {
        base.AddInputActionsCallBacks();

        _stateMachine.PlayerController.InputHandler.PlayerActions.ZoomOut.canceled += OnZoomOutCancel;
    }

    protected override void RemoveInputActionsCallBacks()
    {
        base.RemoveInputActionsCallBacks();

        _stateMachine.PlayerController.InputHandler.PlayerActions.ZoomOut.canceled -= OnZoomOutCancel;
    }

    protected void OnZoomOutCancel(InputAction.CallbackContext context)
    {
        _stateMachine.ChangeState(_stateMachine.IdleState);
    }
}
