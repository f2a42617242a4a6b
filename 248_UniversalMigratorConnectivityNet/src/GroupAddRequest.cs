/*
 * Carries the group to create in a repository, and shows the group's name in debugger output.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public record GroupAddRequest
    : RepositoryIdRequest
{
    public GroupJson Data { get; init; } = new GroupJson();

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
               .Data.Add(Data.Group?.Name);
}
