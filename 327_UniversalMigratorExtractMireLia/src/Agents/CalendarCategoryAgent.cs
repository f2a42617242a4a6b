/*
 * Turns cached codes of the calendar-category type into calendar entry category records.
 * GetItemsAsync reads every code stored under CodeTypes.CalendarCategory in the shared code cache.
 * ConvertItemAsync builds one record per code, using the code's Id as the record Id, and yields
 * each result of adding it to the writer.
 */
using Framework.Results;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.MireLia.Legacy;

namespace UniversalMigrator.Extract.MireLia.Agents;

internal class CalendarCategoryAgent : Agent<Code, Include_Any>
{
    public required Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }

    public required CodeCache_ByCodeType Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync( Code Input, QueryExtractorInputContext InputContext )
    {
        var idAppend = $"{Input.Id}";

        // When this switch is off, nothing is yielded for the code.
        if( Include_CalendarEntryCategory.IsEnabled() )
        {
            var completion =
                from calendarEntryCategory in Writer.Create.CalendarEntryCategory( new()
                {
                    Id = idAppend,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject
                } )
                select Writer.Add( calendarEntryCategory );

            await foreach( var completed in completion )
            {
                yield return completed;
            }
        }
    }

    protected override IAsyncEnumerable<Code> GetItemsAsync(CancellationToken Token)
    {
        return Cache.ByIds[CodeTypes.CalendarCategory].ToAsyncEnumerable();
    }
}
