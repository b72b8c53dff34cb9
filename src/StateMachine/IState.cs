/*
 * Declares the callbacks a state exposes for entry, exit, frame and physics updates, input and
 * animation events.
 */
namespace StateMachine
{
    public interface IState
    {
        void Enter();
        void Exit();
        void Update();
        void PhysicsUpdate();
        void HandleInput();
        void OnAnimationEnterEvent();
        void OnAnimationExitEvent();
        void OnAnimationTransitionEvent();
    }
}
