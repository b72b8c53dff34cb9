/*
 * Plays the dying animation on entry and returns to the idle state when the animation raises its
 * transition event. Leaving the state, by that route or by any other ChangeState call, respawns
 * the player at the last checkpoint.
 */
using UnityEngine;

public class PlayerDeathState : PlayerMovementState
{
    public PlayerDeathState(PlayerMovementStateMachine playerMovementStateMachine) : base(playerMovementStateMachine)
    {
    }

    public override void Enter()
    {
        base.Enter();

        Debug.Log("Enter");

        StartAnimation(_stateMachine.PlayerController.PlayerAnimationData.DyingParameterHash);
    }

    public override void Exit()
    {
        base.Exit();

        _stateMachine.PlayerController.LevelManager.SpawnPlayerAtLastCheckpoint();

        StopAnimation(_stateMachine.PlayerController.PlayerAnimationData.DyingParameterHash);
    }

    public override void Update()
    {
        base.Update();
    }

    public override void OnAnimationTransitionEvent()
    {
        base.OnAnimationTransitionEvent();

        _stateMachine.ChangeState(_stateMachine.IdleState);
    }
}
