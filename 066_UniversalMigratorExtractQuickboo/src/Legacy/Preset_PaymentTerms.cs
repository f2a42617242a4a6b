/*
 * Reads payment-term rows from a QuickBooks database and turns each one into an immutable
 * Preset_PaymentTerms record. ListAsync passes the connection details, the Parser method and the
 * _QueryItems query text to LegacyParser.ListAsync, which calls Parser once per row through a
 * DataReaderParserContext. The resulting async stream is then filtered and de-duplicated before
 * callers see it. Every property is required, so Parser must set all of them, together with the
 * base Id and timestamps.
 */
using System.Data;
using UniversalMigrator.Extract.QuickbooksDb.Legacy.Extensions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.QuickbooksDb.Legacy;

internal partial record Preset_PaymentTerms : LegacyBase
{
    required public string Subject {
        get;
        init;
    }

    required public bool IsActive {
        get;
        init;
    }

    required public long? DueDayOfMonth {
        get;
        init;
    }

    required public long? DueNextMonthDays {
        get;
        init;
    }

    required public long? DiscountDayOfMonth {
        get;
        init;
    }

    required public long? DueDays {
        get;
        init;
    }

    required public long? DueDiscountDays {
        get;
        init;
    }

    required public decimal? DiscountPercent {
        get;
        init;
    }

    required public decimal? DiscountPercentStandard {
        get;
        init;
    }

    required public TermsType TermsType {
        get;
        init;
    }

    private static Preset_PaymentTerms Parser(DataReaderParserContext Context)
    {
        // Several legacy columns are stored under different names: DaysDue becomes DueDayOfMonth,
        // StdDueDays becomes DueDays and StdDiscountDays becomes DueDiscountDays. Each numeric
        // column goes through DefaultIsNull(0) before it lands in a nullable property, and the
        // TYPE text is handed to TermsTypes.Parse.
        return new Preset_PaymentTerms {
            Id = Context.TryParseString(_Legacy.Id, true),
            IsActive = Context.IsActive(_Legacy.IsActive),
            Subject = Context.Name(_Legacy.Name),
            DueDayOfMonth = Context.TryParseLong(_Legacy.DaysDue).DefaultIsNull(0),
            DueNextMonthDays = Context.TryParseLong(_Legacy.DueNextMonthDays).DefaultIsNull(0),
            DiscountDayOfMonth = Context.TryParseLong(_Legacy.DiscountDayOfMonth).DefaultIsNull(0),
            DueDays = Context.TryParseLong(_Legacy.StdDueDays).DefaultIsNull(0),
            DueDiscountDays = Context.TryParseLong(_Legacy.StdDiscountDays).DefaultIsNull(0),
            DiscountPercent = Context.TryParseDecimal(_Legacy.DiscountPct).DefaultIsNull(0),
            DiscountPercentStandard = Context.TryParseDecimal(_Legacy.StdDiscountPct).DefaultIsNull(0),
            TermsType = TermsTypes.Parse(Context.TryParseString(_Legacy.TYPE, true)),
            
            Created_At = Context.Created_At(_Legacy.TimeCreated),
            Updated_At = Context.Updated_At(_Legacy.TimeModified),
        };
    }
    
    public static IAsyncEnumerable<Preset_PaymentTerms> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionCategory, CancellationToken Token = new CancellationToken())
    {
        var QueryString = _QueryItems;
        // Rows with a blank Id are dropped before Distinct, so they never reach the equality
        // check. No comparer is passed, so Distinct uses the record's own equality rather than a
        // key on Id.
        return LegacyParser.ListAsync(ConnectionString, ConnectionCategory, Parser, QueryString, Token)
            .Where(x => x.Id.IsNotBlank())
            .Distinct();
    } 
}
