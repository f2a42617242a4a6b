/*
 * Checks notes whose parent is a document file. The action-plan query is narrowed to notes with
 * that parent type. Each note must have a subject or some description text, and its parent id must
 * be found in Documents, before it is accepted.
 */
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Simulation.Agents;

internal class DocumentFileNoteAgent : Agent<NotePacket, Include_DocumentFileNote>
{
    public required Map_Id_To_Result<DocumentFilePacket, string> Documents { protected get; init; }
    protected override IQueryable<Frame<NotePacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<NotePacket>> DbSet)
    {
        // The base filter runs first; this then keeps only notes whose parent type equals the
        // DocumentFilePacket table name, dropping notes with any other parent type.
        string Table = MigrationDbContextTables.GetTableNameForPacket<DocumentFilePacket>();
        return base.ActionPlanBuilder_ApplyFilter(DbSet).Where(x => ((x.Final.Parent).Type == Table));
    }
    protected override Task<string> InjectItemAsync(Frame<NotePacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        RequireText(Input);

        StorageAccess.GetOrThrow
        (
            Input,
            Documents,
            x => x.Final.Parent.Id,
            x => x.Final.Parent.Id
        );

        return Task.FromResult(Accept(Input));
    }
    void RequireText(Frame<NotePacket> Input)
    {
        // Blank entries are dropped before coalescing, so a blank Text with a non-blank Html
        // leaves Html as the text.
        string Text = new[] { Input.Final.Description.Text, Input.Final.Description.Html }.WhereIsNotBlank().Coalesce();
        bool c7 = Input.Final.Subject.IsBlank();
        bool c5 = Text.IsBlank();
        // Subject is required only when both subject and text are blank; a note with text but no
        // subject passes.
        if (c7 && c5) Require(Input, Input.Final.Subject, x => x.Final.Subject);
    }
}
