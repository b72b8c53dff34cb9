/*
 * Drives the launch after the sling is released. Entry starts the flying animation, the slingshot
 * coroutine with the configured release delay, and a one-shot flying sound, then caches the player
 * and spring-anchor transforms that each physics step uses. While ReusableData.IsFlying is set,
 * every physics step passes the live anchor distance to KeepDistance and adds extra gravity. A
 * grounded, nearly still flying player returns to idle, and exit clears IsFlying.
 */
using UnityEngine;

public class PlayerFlyingState : PlayerMovementState
{
    private Transform _playerTransform;
    private Transform _rootTarget;

    public PlayerFlyingState(PlayerMovementStateMachine playerMovementStateMachine) : base(playerMovementStateMachine)
    {
    }

    public override void Enter()
    {
        base.Enter();

        StartAnimation(_stateMachine.PlayerController.PlayerAnimationData.FlyingParameterHash);

        _stateMachine.PlayerController.StartSlingShotCoroutine(_stateMachine.PlayerController.SpringData.ReleaseDelay, _stateMachine.PlayerController.SpringJoint2D);

        _playerTransform = _stateMachine.PlayerController.transform;
        _rootTarget = _stateMachine.PlayerController.SpringJoint2D.connectedBody.transform;

        _stateMachine.PlayerController.SEAudioSource.clip = _stateMachine.PlayerController.PlayerSEData.FlyingClip;
        _stateMachine.PlayerController.SEAudioSource.Play();
        _stateMachine.PlayerController.SEAudioSource.loop = false;
    }

    public override void Exit()
    {
        base.Exit();

        StopAnimation(_stateMachine.PlayerController.PlayerAnimationData.FlyingParameterHash);

        _stateMachine.ReusableData.IsFlying = false;
    }

    public override void PhysicsUpdate()
    {
        base.PhysicsUpdate();

        if (_stateMachine.ReusableData.IsFlying)
        {
            KeepDistance(
                _rootTarget, 
                _playerTransform, 
                Vector2.Distance(_rootTarget.position, _playerTransform.position), 
                _stateMachine.PlayerController.PlayerConfig.SpringMaxDistance);

            // The force scales with mass, so the extra downward acceleration equals FallGravity
            // whatever the body weighs.
            _stateMachine.PlayerController.Rigidbody.AddForce(
                _stateMachine.PlayerController.Rigidbody.mass * 
                Vector2.down * 
                _stateMachine.PlayerController.PlayerConfig.FallGravity);
        }

        if (_stateMachine.ReusableData.PlayerGrounded)
        {
            // 0.2 is a squared speed, so the threshold is a speed of about 0.45 units per second.
            if (_stateMachine.PlayerController.Rigidbody.velocity.sqrMagnitude < 0.2f && _stateMachine.ReusableData.IsFlying)
            {
                _stateMachine.ChangeState(_stateMachine.IdleState);
            }
        }
    }
}
