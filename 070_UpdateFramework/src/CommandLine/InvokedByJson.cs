/*
 * Describes the parent process by an optional id and path; the debugger display shows the id as
 * identity.
 */
namespace UpdateFramework.CommandLine;


public record InvokedByJson : DisplayRecord
{
    public long? ProcessId { get; init; }
    public string? FullPath { get; init; }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(ProcessId)
            .Data.Add(FullPath);
}
