/*
 * Log severities ordered from Verbose at 1 to Fatal at 6, with Unknown at zero.
 */
namespace Framework;

public enum LogLevel
{
    Unknown,

    Verbose = 1,
    Debug = 2,
    Information = 3,
    Warning = 4,
    Error = 5,
    Fatal = 6,
}
