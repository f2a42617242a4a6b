/*
 * Lifecycle stages an extension passes through while starting and stopping.
 */
namespace Framework;

public enum ExtensionState
{
    Not_Started = 0,
    Start_Requested = 1,
    Start_Faulted = 2,
    Start_Success = 3,
    Stop_Requested = 4,
    Stop_Faulted = 5,
    Stop_Success = 6,
}
