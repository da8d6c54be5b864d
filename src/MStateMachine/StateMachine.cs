using com.bbbirder.octohelper;

namespace MStateMachine
{
    /// <summary>
    /// Runs the global state and then the current state of its owner on each Update.
    /// </summary>
    public class StateMachine<T>
    {
        private T m_Owner;
        private State<T> m_CurrentState;
        private State<T> m_PreviousState;
        private State<T> m_GlobalState;

        public void Init(T owner, State<T> currentState, State<T> previousState, State<T> globalState)
        {
            m_Owner = owner;
            m_CurrentState = currentState;
            m_PreviousState = previousState;
            m_GlobalState = globalState;
        }

        public void Update()
        {
            if (m_GlobalState != null)
            {
                m_GlobalState.Execute(m_Owner);
            }
            if (m_CurrentState != null)
            {
                m_CurrentState.Execute(m_Owner);
            }
        }

        // null leaves the current state and enters none.
        public void ChangeState(State<T> newState)
        {
            m_PreviousState = m_CurrentState;
            if (m_CurrentState != null)
            {
                m_CurrentState.Exit(m_Owner);
            }
            m_CurrentState = newState;
            if (m_CurrentState != null)
            {
                m_CurrentState.Enter(m_Owner);
            }
        }
    }
}
