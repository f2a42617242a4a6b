/*
 * Lists matter notes from a node REST presenter path, newest log date first, and fills each note's
 * Id from its LogId after every page is read.
 */
using System.Collections.Immutable;
using System.Net.Http;
using UriBuilder = System.UriBuilder;

namespace UniversalMigrator.Connectivity.Bill4Time;

public class MatterNoteEndpoint
    : Endpoint<string, MatterNoteJson>
{
    protected override Uri ListFragment()
    {
        var Prefix = "+list/log_notes_presenter";
        var Result = NodeUri(Prefix);

        return Result;
    }

    protected override TJson Customize<TJson>(TJson Input)
    {
        var Result = base.Customize(Input);
        // The cast through object is needed because TJson is generic; any other type passes
        // through unchanged.
        Result = Result is MatterNoteJson This
            ? (TJson)(object)(This with { Id = This.LogId.Coalesce() })
            : Result;

        return Result;
    }

    protected override FilterRequest GetDefaultFilterRequest<TKey, TJson>()
    {
        var Result = new FilterRequest { OrderBy = "logDate desc" };

        return Result;
    }
}
