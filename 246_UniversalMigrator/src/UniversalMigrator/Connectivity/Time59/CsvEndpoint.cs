using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Sources;
using UniversalMigrator.Connectivity.Time59.Legacy;

namespace UniversalMigrator.Connectivity.Time59;

/// <summary>
/// Base for endpoints that download one CSV export and yield it as TJson records through the
/// matching legacy reader.
/// </summary>
public abstract class CsvEndpoint<TJson> : Endpoint
{
    protected string GetCsvUri()
    {
        // Put after each entry's address, ahead of its type parameter where it has one, so it
        // opens the query text. noheaders=0 leaves the header row in the file.
        var Query = "?file=&auth=&outtype=csv&noheaders=0";
        // Each entry is a path on the shard's host, which the session cookie belongs to. Expense
        // and fee entries share one extractor, told apart only by the type parameter; a TJson
        // missing from this map makes the lookup below throw KeyNotFoundException.
        var Entities = ImmutableDictionary.ToImmutableDictionary( [
            ( typeof(Contact), "/download/timeslips/pub/EXTRACTCONTACT.DLL" ),
            ( typeof(ContactNote), "/download/timeslips/pub/EXTRACTCONTACTNOTE.DLL" ),
            ( typeof(ExpenseActivity), "/download/timeslips/pub/EXTRACTFEEEXP.DLL" + "&type=exp" ),
            ( typeof(ExpenseActivityTemplate), "/download/timeslips/pub/EXTRACTFEEEXPSCHED.DLL" + "&type=exp" ),
            ( typeof(Invoice), "/download/timeslips/pub/EXTRACTFEEINV.DLL" ),
            ( typeof(InvoiceItem), "/download/timeslips/pub/EXTRACTFEEINVDETAIL.DLL" ),
            ( typeof(FeeActivity), "/download/timeslips/pub/EXTRACTFEEEXP.DLL" + "&type=fee" ),
            ( typeof(Payment), "/download/timeslips/pub/EXTRACTPAY.DLL" ),
            ( typeof(PaymentAllocation), "/download/timeslips/pub/EXTRACTPAYAPPL.DLL" ),
            ( typeof(Matter), "/download/timeslips/pub/EXTRACTMATTER.DLL" ),
            ( typeof(MatterNote), "/download/timeslips/pub/EXTRACTMATTERNOTE.DLL" ),
            ( typeof(TextSnippet), "/download/timeslips/pub/EXTRACTBOILERPLATE.DLL" ),
            ( typeof(TimeActivity), "/download/timeslips/pub/EXTRACTTIME.DLL" ),
            ( typeof(TimeActivityNote), "/download/timeslips/pub/EXTRACTTIMENOTE.DLL" ),
            ( typeof(Timekeeper), "/download/timeslips/pub/EXTRACTTIMEKEEPER.DLL" ),
            ( typeof(User), "/download/timeslips/pub/EXTRACTUSER.DLL" )
        ], x => x.Item1, x => x.Item2.IndexOf( '&' ) is var i && i >= 0 ? x.Item2.Insert( i, Query ) : x.Item2 + Query );

        return AbsoluteUri( Entities[typeof(TJson)] );
    }

    /// <summary>
    /// Yields nothing, without throwing, when the download returns no file or no reader matches
    /// TJson.
    /// </summary>
    public async IAsyncEnumerable<TJson> ListAsync( [EnumeratorCancellation]CancellationToken Token = default )
    {
        // The temporary file is disposed only when enumeration finishes or is abandoned, so the
        // reader sees it for the whole loop.
        using var Body = await DownloadAsync( Token ).DefaultAwait();
        var Invokers = LegacyDatabase.GetInvokers();
        var Path = Body?.FullPath;
        if ( Path is null )
            yield break;

        // Picks the first reader registered for TJson; with several, list order decides.
        var Invoker = Invokers.OfType<PolymorphicDatabaseInvoker<TJson>>().FirstOrDefault();
        if ( Invoker is null )
            yield break;

        await foreach ( var x in Invoker.InvokeAsync( Path, DatabaseConnectionType.Csv, Token ).DefaultAwait() )
            yield return x;
    }

    protected Task<TemporaryFile?> DownloadAsync( CancellationToken Token = default)
    {
        var Uri = GetCsvUri();
        return GetFileAsync(ApiClient.DefaultSender, ApiClient.AuthenticatedBuilder, Uri, Token);
    }
}
