/*
 * Reads phone call rows from a legacy database into immutable PhoneCommunication records, whose
 * properties all carry an optional CsvColumn attribute. ListAsync gets the phone-communications
 * SQL from Local.Sql and passes it to LegacyParser.ListAsync, together with the connection details
 * and the private Parser delegate. Parser builds one record from a DataReaderParserContext. It
 * maps Local.Property column names onto the shared BaseRecord fields and onto the call-specific
 * ones. WhereIsNotDefault is chained onto the resulting stream before it is returned.
 */
using CsvHelper;
using CsvHelper.Configuration.Attributes;
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;

using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FenteniaCloud.Legacy;

record PhoneCommunication : BaseRecord
{
    [CsvColumn(Optional = true)]
    public required System.Guid? UserId { get; init; }

    [CsvColumn(Optional = true)]
    public required System.Guid? MatterId { get; init; }

    [CsvColumn(Optional = true)]
    public required string ContactName { get; init; }

    [CsvColumn(Optional = true)]
    public required string ContactPhone { get; init; }

    [CsvColumn(Optional = true)]
    public required string Description { get; init; }

    [CsvColumn(Optional = true)]
    public required System.TimeSpan Duration { get; init; }

    /// <summary>
    /// Kept as the raw long from the source column, with no mapping to named values, unlike
    /// TaskEntry.Priority.
    /// </summary>
    [CsvColumn(Optional = true)]
    public required long Direction { get; init; }

    [CsvColumn(Optional = true)]
    public required System.DateTime? DisplayDate { get; init; }
    /// <summary>
    /// Adds the contact name and phone to the base debugger text, so a call can be told apart in
    /// the debugger.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add([ContactName, ContactPhone]);

	/// <summary>
	/// Passed to LegacyParser.ListAsync as the row mapper. Only ContactName and ContactPhone are
	/// read with AllowNullColumn: true. Direction and Duration use TryParseLong and
	/// TryParseTimeSpan without that flag.
	/// </summary>
	private static PhoneCommunication Parser(DataReaderParserContext Context) => new PhoneCommunication()
	{
        Id = Context.Id(Local.Property.Id),
        Created_At_Utc = Context.Created_At(Local.Property.CreatedAt),
        Updated_At_Utc = Context.Updated_At(Local.Property.UpdatedAt),
        Created_By = Context.Created_By(Local.Property.CreatedBy),
        Updated_By = Context.Updated_By(Local.Property.UpdatedBy),
        DisplayName = Context.DisplayName(Local.Property.DisplayName),
        DisplayText = Context.DisplayText(Local.Property.DisplayText),
        UserId = Context.UserId(Local.Property.UserId),
        MatterId = Context.MatterId(Local.Property.MatterId),
        DisplayDate = Context.DisplayDate(Local.Property.DisplayDate),
        Description = Context.Description(Local.Property.Description),
        ContactName = Context.TryParseString(Local.Property.Name, AllowNullColumn: true),
        ContactPhone = Context.TryParseString(Local.Property.Phone, AllowNullColumn: true),
        Direction = Context.TryParseLong(Local.Property.Direction),
        Duration = Context.TryParseTimeSpan(Local.Property.Duration),
	};

	public static IAsyncEnumerable<PhoneCommunication> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var SqlCommand = Local.Sql.PhoneCommunicationsQuery();
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlCommand, Token).WhereIsNotDefault<PhoneCommunication>();
	}
}
