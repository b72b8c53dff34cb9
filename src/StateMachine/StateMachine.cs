/*
 * Holds one current state: ChangeState exits the old one and enters the new one, and the other
 * calls go to the current state, so they throw before the first ChangeState.
 */
namespace StateMachine
{
    public abstract class StateMachine
    {
        private IState _currentState;

        public void ChangeState(IState newState)
        {
            _currentState?.Exit();
            _currentState = newState;
            _currentState.Enter();
        }

        public void HandleInput() => _currentState.HandleInput();
        public void Update() => _currentState.Update();
        public void PhysicsUpdate() => _currentState.PhysicsUpdate();
        public void OnAnimationTransitionEvent() => _currentState.OnAnimationTransitionEvent();
    }
}
