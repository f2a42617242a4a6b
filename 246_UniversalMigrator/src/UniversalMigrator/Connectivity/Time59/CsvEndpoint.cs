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
        // Expense and fee entries share one extractor, told apart only by the type parameter; a
        // TJson missing from this map makes the lookup below throw KeyNotFoundException.
        var Entities = ImmutableDictionary.ToImmutableDictionary( [
            ( typeof(Contact), "http://download.landisgyr.us/download/timeslips/pub/EXTRACTCONTACT.DLL" ),
            ( typeof(ContactNote), "http://download.landisgyr.us/download/timeslips/pub/EXTRACTCONTACTNOTE.DLL" ),
            ( typeof(ExpenseActivity), "http://download.landisgyr.us/download/timeslips/pub/EXTRACTFEEEXP.DLL" + "&type=exp" ),
            ( typeof(ExpenseActivityTemplate), "http://download.landisgyr.us/download/timeslips/pub/EXTRACTFEEEXPSCHED.DLL" + "&type=exp" ),
            ( typeof(Invoice), "http://download.landisgyr.us/download/timeslips/pub/EXTRACTFEEINV.DLL" ),
            ( typeof(InvoiceItem), "http://download.landisgyr.us/download/timeslips/pub/EXTRACTFEEINVDETAIL.DLL" ),
            ( typeof(FeeActivity), "http://download.landisgyr.us/download/timeslips/pub/EXTRACTFEEEXP.DLL" + "&type=fee" ),
            ( typeof(Payment), "http://download.landisgyr.us/download/timeslips/pub/EXTRACTPAY.DLL" ),
            ( typeof(PaymentAllocation), "http://download.landisgyr.us/download/timeslips/pub/EXTRACTPAYAPPL.DLL" ),
            ( typeof(Matter), "http://download.landisgyr.us/download/timeslips/pub/EXTRACTMATTER.DLL" ),
            ( typeof(MatterNote), "http://download.landisgyr.us/download/timeslips/pub/EXTRACTMATTERNOTE.DLL" ),
            ( typeof(TextSnippet), "http://download.landisgyr.us/download/timeslips/pub/EXTRACTBOILERPLATE.DLL" ),
            ( typeof(TimeActivity), "http://download.landisgyr.us/download/timeslips/pub/EXTRACTTIME.DLL" ),
            ( typeof(TimeActivityNote), "http://download.landisgyr.us/download/timeslips/pub/EXTRACTTIMENOTE.DLL" ),
            ( typeof(Timekeeper), "http://download.landisgyr.us/download/timeslips/pub/EXTRACTTIMEKEEPER.DLL" ),
            ( typeof(User), "http://download.landisgyr.us/download/timeslips/pub/EXTRACTUSER.DLL" )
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
