/*
 * Reads matter rows from a legacy database and turns each one into an immutable Matter record.
 * ListAsync passes a query string, the connection details and the private Parser to
 * LegacyParser.ListAsync, then returns its IAsyncEnumerable<Matter>. Parser builds one record from
 * a DataReaderParserContext. It derives IsActive from a status value and Date_Closed from the
 * disposition text and date, and reads every other property directly.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MireLia.Legacy;

/// <summary>
/// Keyed by a long Id set in Parser. Every property is required and init-only, so the object
/// initializer in Parser must set all of them.
/// </summary>
internal record Matter : LegacyRecord<long>
{
	public required bool IsActive { get; init; }

	public required string? PracticeArea { get; init; }

	public required string? ReferenceCode { get; init; }


	public required string? Subject { get; init; }

	public required string? ResponsibleAttorney { get; init; }

	public required DateTime? Date_Opened { get; init; }

	/// <summary>
	/// Parser never reads this property directly. It copies CustomField_Date_Dispo only under the
	/// disposition condition and leaves it null otherwise.
	/// </summary>
	public required DateTime? Date_Closed { get; init; }

	public required string? CustomField_ReferralSource { get; init; }
	
	public required string? CustomField_RetClass { get; init; }
	public required DateTime? CustomField_Date_Assigned { get; init; }
	public required DateTime? CustomField_Date_Reviewed { get; init; }
	public required DateTime? CustomField_Date_Incident { get; init; }
	public required DateTime? CustomField_Date_Filed { get; init; }
	public required DateTime? CustomField_Date_Served { get; init; }
	public required DateTime? CustomField_Date_Dispo { get; init; }
	
	public required string? CustomField_IncidentLocation { get; init; }
	public required string? CustomField_Dispo { get; init; }
    
	public required DateTime? Created_At { get; init; }
	public required string? Created_By { get; init; }
	public required DateTime? Updated_At { get; init; }
	public required string? Updated_By { get; init; }


	/// <summary>
	/// Adds the reference code as data and IsActive as status to the base debugger display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(ReferenceCode)
			.Status.Add(this.IsActive);
	}

	private static Matter Parser(DataReaderParserContext Context)
	{
		string? status = Context.TryParseString(a.an.aag());
		// The matter counts as active by default. A null status, or one that does not match the
		// a.an.aah() string ignoring case, keeps it true, and only a case-insensitive match sets
		// it false.
		var isActive = true;
		if (status != null && status.Equals(a.an.aah(), StringComparison.InvariantCultureIgnoreCase))
		{
			isActive = false;
		}
		string? dispo = Context.TryParseString(a.an.aai());
		DateTime? dispoDate = Context.TryParseDateTime(a.an.aaj()).OldIsNull(null);
		DateTime? dateClosed = default;
		// Both conditions must hold: the date must be present and the disposition must match the
		// same a.an.aah() string that the status check uses. A matching disposition with no date
		// leaves Date_Closed null. A date with a different disposition also leaves it null.
		if(dispoDate.HasValue && dispo != null && dispo.Equals(a.an.aah(), StringComparison.InvariantCultureIgnoreCase))
		{
			dateClosed = dispoDate;
		}
        
		// The disposition text and date are read once above and reused here. As a result,
		// CustomField_Dispo and CustomField_Date_Dispo hold exactly the values that decided
		// Date_Closed.
		return new()
		{
			Id = Context.TryParseLong(a.an.tj()),
			IsActive = isActive,
			PracticeArea = Context.TryParseString(a.an.tk()),
			ReferenceCode = Context.TryParseString(a.an.aak()),
			Subject = Context.TryParseString(a.an.xh()),
			ResponsibleAttorney = Context.TryParseString(a.an.tl()),
			Date_Opened = Context.TryParseDateTime(a.an.aal()).OldIsNull(null),
			Date_Closed = dateClosed,
			CustomField_ReferralSource = Context.TryParseString(a.an.aam()),
			CustomField_RetClass = Context.TryParseString(a.an.aan()),
			CustomField_Date_Assigned = Context.TryParseDateTime(a.an.aao()).OldIsNull(null),
			CustomField_Date_Reviewed = Context.TryParseDateTime(a.an.aap()).OldIsNull(null),
			CustomField_Date_Incident = Context.TryParseDateTime(a.an.aaq()).OldIsNull(null),
			CustomField_Date_Filed = Context.TryParseDateTime(a.an.aar()).OldIsNull(null),
			CustomField_Date_Served = Context.TryParseDateTime(a.an.aas()).OldIsNull(null),
			CustomField_Date_Dispo = dispoDate,
			CustomField_IncidentLocation = Context.TryParseString(a.an.aat()),
			CustomField_Dispo = dispo,
			Created_At = Context.TryParseDateTime(a.an.ts()).OldIsNull(null),
			Created_By = Context.TryParseString(a.an.tt()),
			Updated_At = Context.TryParseDateTime(a.an.tu()).OldIsNull(null),
			Updated_By = Context.TryParseString(a.an.tv()),
		};
	}

	/// <summary>
	/// Only builds the call. The query text, connection details, Parser and Token go to
	/// LegacyParser.ListAsync, and its stream is returned as is.
	/// </summary>
	public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// Queries
		string query = a.an.aau();
        
		return LegacyParser.ListAsync(
			ConnectionString: ConnectionString,
			ConnectionType: ConnectionType,
			Parser: Parser,
			Query: query,
			Token: Token);
	}
}
