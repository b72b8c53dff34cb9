/*
 * Holds one instance of each player movement state, all built against this machine. It also holds
 * a single ReusableData object that the states share to pass flags such as IsFlying and
 * PlayerGrounded between them.
 */
using Configs;
using Data;
using StateMachine;

public class PlayerMovementStateMachine : StateMachine.StateMachine
{
    public PlayerController PlayerController { get; }
    public ReusableData ReusableData { get; }
    public PlayerIdleState IdleState { get; }
    
    public PlayerHoldingState HoldingState { get; }

    public PlayerFlyingState FlyingState { get; }
    public PlayerZoomOutState ZoomOutState { get; }

    public PlayerDeathState DeathState { get; }

    public PlayerMovementStateMachine(PlayerController playerScript, PlayerConfig playerConfig)
    {
        PlayerController = playerScript;
        
        ReusableData = new ReusableData();
        
        // States are created once here and reused on every transition, so any fields they cache
        // persist between visits.
        IdleState = new PlayerIdleState(this);
        HoldingState = new PlayerHoldingState(this);
        FlyingState = new PlayerFlyingState(this);
        ZoomOutState = new PlayerZoomOutState(this);
        DeathState = new PlayerDeathState(this);
    }
}
