/*
 * Names values of MAPI message properties: the read bit of the message flags, plus importance,
 * sensitivity and task status levels. MSGFLAG_READ is a bit to test with &; the others are whole
 * values.
 */
namespace PrinoVex.Recovery.Email
{
    /// <summary>Bits of the message flags property.</summary>
    public enum PR_MESSAGE_FLAGS
    {
        MSGFLAG_READ = 0x1
    }

    public enum PR_IMPORTANCE
    {
        IMPORTANCE_LOW = 0,
        IMPORTANCE_NORMAL = 1,
        IMPORTANCE_HIGH = 2
    }

    public enum PR_SENSITIVITY
    {
        SENSITIVITY_NONE = 0,
        SENSITIVITY_PERSONAL = 1,
        SENSITIVITY_PRIVATE = 2,
        SENSITIVITY_COMPANY_CONFIDENTIAL = 3
    }

    public enum PR_TASK_STATUS
    {
        TASK_STATUS_NOTSTARTED = 0,
        TASK_STATUS_INPROGRESS = 1,
        TASK_STATUS_COMPLETE = 2,
        TASK_STATUS_WAITING = 3,
        TASK_STATUS_DEFERRED = 4
    }
}
