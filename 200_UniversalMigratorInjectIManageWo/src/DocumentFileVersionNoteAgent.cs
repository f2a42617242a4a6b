/*
 * Appends a note's text to the comment of the iManage document version it belongs to. The agent
 * finds the version's stored id through the Versions map, reads the version's current comment, and
 * patches the version with that comment plus the note's date, subject and description. Notes that
 * already carry a result id are returned as they are, and only notes whose parent is a version
 * packet are planned.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Linq.Expressions;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading.Tasks;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using System.Numerics;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.IManageWork;
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.IManageWork;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.IManageWork.Agents;

class DocumentFileVersionNoteAgent
    : Agent<NotePacket, object, Include_DocumentFileVersionNote>
{
    /// <summary>
    /// Holds the results of earlier version injections, keyed by packet id; it must be set when the
    /// agent is created and is read only here and in subclasses.
    /// </summary>
    public required Map_Id_To_Result<DocumentFileVersionPacket, string> Versions
    { protected get; init; }

    protected override async Task<object> InjectItemAsync(Frame<NotePacket> Input, AgentContext Context)
    {
        object? ret = null;
        // The version is resolved through the note's parent id before the result check, so a
        // missing parent version is reported even for notes that were already injected.
        var uri = StorageAccess.GetOrThrow(Input, Versions, x => x.Final.Parent.Id);
        // A non-blank stored result id means this note was already written, so no API call is made
        // and that id is returned.
        ret = Input.Result.Id.IsBlank() ? null : Input.Result.Id;
        if (ret is null)
        {
            var version = (
                    await Context.ApiClient.DocumentFile.ItemQuery(
                        Context.User.Customer_Id, Context.Library.Id, uri)
                        .InvokeAsync(Context.Token).ConfigureAwait(false))?.Data;

            // Blank entries are dropped, so if the version has no comment or cannot be read, the
            // patch carries only the note text.
            var comment = new[]
                    {
                        version?.Comment,
                        Input.Final.DateSubjectAndDescription_Computed(),
                    }.WhereIsNotBlank()
                .JoinSeparator(1);

            var request = (new PatchDocumentCommand()
            {
                Comment = comment,
            });

            ret = (await Context.ApiClient.DocumentFile
                    .UpdateItemAsync(
                        Context.User.Customer_Id,
                        Context.Library.Id,
                        uri,
                        request)
                    .ConfigureAwait(false))?.Data;
        }
        return ret;
    }

    /// <summary>
    /// Keeps the base filter and adds one rule: only notes whose parent type is a document file
    /// version packet are injected.
    /// </summary>
    protected override IQueryable<Frame<NotePacket>> ActionPlanBuilder_ApplyFilter(
        IQueryable<Frame<NotePacket>> DbSet)
        => base.ActionPlanBuilder_ApplyFilter(DbSet)
            .Where(x => x.Final.Parent.Type == MigrationDbContextTables.DocumentFileVersionPacket);
}
