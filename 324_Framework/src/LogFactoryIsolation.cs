/*
 * Choices for how log factories are kept apart: none, by process start time or by request.
 */
namespace Framework;

public enum LogFactoryIsolation
{
    None,
    ByProcessStartTime,
    ByRequest,
}
