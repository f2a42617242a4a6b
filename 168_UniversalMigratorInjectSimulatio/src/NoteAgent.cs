using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Simulation.Agents;

/// <summary>
/// Base for the checks of notes on contacts and matters: each variant names the parent table whose
/// notes it takes; a note needs a subject or a body, and its parent must already have a result.
/// </summary>
internal abstract class NoteAgent<TOptions> : Agent<NotePacket, TOptions>
    where TOptions : class
{
    public required Map_Id_To_Result<ContactPacket, string> Contacts { protected get; init; }
    public required Map_Id_To_Result<MatterPacket, string> Matters { protected get; init; }

    /// <summary>
    /// The table name of the parent records whose notes this agent checks.
    /// </summary>
    protected abstract string ParentTable { get; }

    protected override IQueryable<Frame<NotePacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<NotePacket>> DbSet)
    {
        string Table = ParentTable;
        return base.ActionPlanBuilder_ApplyFilter(DbSet).Where(x => x.Final.Parent.Type == Table);
    }

    protected override Task<string> InjectItemAsync(Frame<NotePacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        // Text falls back to Html when it is blank; only a note without subject and body fails.
        string Text = new[] { Input.Final.Description.Text, Input.Final.Description.Html }.WhereIsNotBlank().Coalesce();
        if (Input.Final.Subject.IsBlank() && Text.IsBlank())
            Require(Input, Input.Final.Subject, x => x.Final.Subject);

        RequireContactOrMatter
        (
            Input,
            Contacts,
            Matters,
            x => x.Final.Parent.Id,
            x => x.Final.Parent.Id,
            Input.Final.Parent.Type,
            x => x.Final.Parent.Type
        );

        return Task.FromResult(Accept(Input));
    }
}
