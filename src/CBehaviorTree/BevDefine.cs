/*
 * Behavior tree status codes: running status with a negative error value, parallel finish as OR or
 * AND, and terminal phases from 1.
 */
namespace CBehaviorTree
{
    public enum BevRunningStatus
    {
        k_BRS_Executing = 0,
        k_BRS_Finish = 1,
        k_BRS_ERROR_Transition = -1,
    }

    public enum E_ParallelFinishCondition
    {
        k_PFC_OR = 1,
        k_PFC_AND = 2,
    }

    public enum E_TerminalNodeStaus
    {
        k_TNS_Ready = 1,
        k_TNS_Running = 2,
        k_TNS_Finish = 3,
    }
}
