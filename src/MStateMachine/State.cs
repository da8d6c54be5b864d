namespace com.bbbirder.octohelper
{
    /// <summary>
    /// One state of a StateMachine: Enter when it becomes current, Execute on each update, Exit
    /// when it is left.
    /// </summary>
    public abstract class State<T>
    {
        public virtual void Enter(T owner)
        {
        }

        public virtual void Execute(T owner)
        {
        }

        public virtual void Exit(T owner)
        {
        }
    }
}
