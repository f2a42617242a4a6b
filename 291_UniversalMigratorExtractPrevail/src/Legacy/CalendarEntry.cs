/*
 * Reads calendar entries from the legacy database and turns each result row into an immutable
 * record. ListAsync passes a fixed query and Parser to LegacyParser.ListAsync, and Parser maps one
 * reader context to one entry. Besides the entry's own columns, the query builds a JSON array of
 * participating user names for each row in a correlated subquery. Parser then reads that array
 * with TryParseUsers. ToString and PrintMembers print the calendar fields after those inherited
 * through EditableRecord and CreatedRecord.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text;
using System.Threading;
using UniversalMigrator.Common;
using UniversalMigrator.Data;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static System.Data.IDataReaderParserContextExtensionsSafe;

namespace UniversalMigrator.Extract.Prevail.Legacy;

/// <summary>
/// Adds the entry details to the id and audit fields it inherits through EditableRecord.
/// </summary>
internal record CalendarEntry: EditableRecord
{
	public required String MatterId { get; init; }
	public required String TimeZone { get; init; }
	/// <summary>
	/// These are local values with no offset attached. TimeZone holds the zone text as read, and
	/// nothing here converts between them.
	/// </summary>
	public required DateTime Date_From_Local { get; init; }
	public required DateTime Date_Till_Local { get; init; }
	public required Boolean IsPrivate { get; init; }
	public required String Subject { get; init; }
	public required String Location { get; init; }
	public required String Room { get; init; }
	public required String Type { get; init; }
	/// <summary>
	/// Unlike the other members these are not required, so an initializer may leave them at their
	/// default value. Parser sets both, and uses an empty array for contacts when that column is
	/// absent from the result.
	/// </summary>
	public ImmutableArray<String> ParticipatingUsers { get; init; }
	public ImmutableArray<String> ParticipatingContacts { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add(Subject);
	}

	/// <summary>
	/// Builds one entry from the reader's current row. The start and the end are each combined from
	/// a separate date column and time column. The update pair comes from C_ChangedAt and
	/// C_ChangedBy, while the creation pair uses the M_ prefixed columns.
	/// </summary>
	private static CalendarEntry Parser(DataReaderParserContext Context)
	{
		// Each field read here needs a matching column in the ListAsync query. Only
		// Ex_Part_Contact is guarded by a column check; any other missing column is left to the
		// TryParse helpers.
		return new()
		{
			Id = Context.TryParseId(Ids.P_Id),
			MatterId = Context.TryParseString(Ids.C_Matter),
			IsPrivate = Context.TryParseBool(Ids.C_Private),
			Subject = Context.TryParseString(Ids.C_Subject),
			Location = Context.TryParseString(Ids.C_Location),
			Room = Context.TryParseString(Ids.C_Room),
			Type = Context.TryParseString(Ids.C_TypeString),
			ParticipatingUsers = Context.TryParseUsers(Ids.Ex_Part_Users),
			// The query selects no Ex_Part_Contact column, so it is read only where the result has one.
			ParticipatingContacts = Context.ColumnNames.Contains(Ids.Ex_Part_Contact) ? Context.TryParseContacts(Ids.Ex_Part_Contact) : [],
			TimeZone = Context.TryParseString(Ids.C_TimeZone),
			Date_From_Local = Context.TryParseDateTime(Ids.C_StartDate, Ids.C_StartTime),
			Date_Till_Local = Context.TryParseDateTime(Ids.C_EndDate, Ids.C_EndTime),
			Created_At = Context.TryParseCreatedAt(Ids.M_CreatedAt),
			Created_By = Context.TryParseCreatedBy(Ids.M_CreatedBy),
			Updated_At = Context.TryParseUpdatedAt(Ids.C_ChangedAt),
			Updated_By = Context.TryParseUpdatedBy(Ids.C_ChangedBy)
		};
	}

	/// <summary>
	/// Only entries whose M_Deleted is 0 are selected. A participant is kept only where the linking
	/// row's C_Private is 0 and the UG2 M_TEMP value is 0 or NULL. The NULL case also keeps
	/// employees with no matching access row, because that join is a LEFT JOIN.
	/// </summary>
	public static IAsyncEnumerable<CalendarEntry> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Ex_Part_Users uses FOR JSON PATH to return a JSON array with one object per participant,
		// each holding a Name property. Name is the trimmed first and last name joined by a space,
		// or whichever of the two is present. It is followed by a bracketed suffix made of the
		// non-null values of UG_AccessUN, UG_Abbrev and UG_Initial, in that order and joined by
		// '/'. Example: first 'A  ', last 'B', UG_AccessUN NULL, UG_Abbrev 'X', UG_Initial 'Y'
		// gives 'A B (X/Y)'. With no names it gives ' (X/Y)', and with nothing at all an empty
		// string.
		const string listQuery = $"""

                                  SELECT C.{Ids.P_Id},
                                         C.{Ids.M_CreatedAt},
                                         C.{Ids.M_CreatedBy},
                                         C.{Ids.C_ChangedAt},
                                         C.{Ids.C_ChangedBy},
                                         C.{Ids.C_Matter},
                                         C.{Ids.C_TypeString},
                                         C.{Ids.C_StartDate},
                                         C.{Ids.C_StartTime},
                                         C.{Ids.C_EndDate},
                                         C.{Ids.C_EndTime},
                                         C.{Ids.C_Subject},
                                         C.{Ids.C_Location},
                                         C.{Ids.C_Room},
                                         C.{Ids.C_Private},
                                         C.{Ids.C_TimeZone},
                                         Ex_Part_Users = ( SELECT ( CASE WHEN I2.{Ids.D_NameFirst} IS NULL THEN 
                                                                                        ( CASE WHEN I2.{Ids.D_NameLast} IS NULL THEN    ''
                                                                                               ELSE                                            RTRIM(I2.{Ids.D_NameLast})
                                                                                          END )
                                                                                 ELSE 
                                                                                        ( CASE WHEN I2.{Ids.D_NameLast} IS NULL THEN    RTRIM(I2.{Ids.D_NameFirst}) 
                                                                                               ELSE                                            RTRIM(I2.{Ids.D_NameFirst}) + ' ' + RTRIM(I2.{Ids.D_NameLast}) 
                                                                                          END ) 
                                                                                  END ) + ( 
                                                                            CASE WHEN I2.{Ids.UG_AccessUN} IS NULL THEN 
                                                                                        ( CASE WHEN I2.{Ids.UG_Abbrev} IS NULL THEN 
                                                                                                        ( CASE WHEN I2.{Ids.UG_Initial} IS NULL THEN    ''
                                                                                                               ELSE                                            ' (' + RTRIM(I2.{Ids.UG_Initial}) + ')' 
                                                                                                          END )
                                                                                               ELSE 
                                                                                                        ( CASE WHEN I2.{Ids.UG_Initial} IS NULL THEN    ' (' + RTRIM(I2.{Ids.UG_Abbrev}) + ')'
                                                                                                               ELSE                                            ' (' + RTRIM(I2.{Ids.UG_Abbrev}) + '/' + RTRIM(I2.{Ids.UG_Initial}) + ')' 
                                                                                                          END ) 
                                                                                          END ) 
                                                                                 ELSE 
                                                                                        ( CASE WHEN I2.{Ids.UG_Abbrev} IS NULL THEN 
                                                                                                        ( CASE WHEN I2.{Ids.UG_Initial} IS NULL THEN    ' (' + RTRIM(I2.{Ids.UG_AccessUN}) + ')'
                                                                                                               ELSE                                            ' (' + RTRIM(I2.{Ids.UG_AccessUN}) + '/' + RTRIM(I2.{Ids.UG_Initial}) + ')' 
                                                                                                          END )
                                                                                               ELSE 
                                                                                                        ( CASE WHEN I2.{Ids.UG_Initial} IS NULL THEN    ' (' + RTRIM(I2.{Ids.UG_AccessUN}) + '/' + RTRIM(I2.{Ids.UG_Abbrev}) + ')'
                                                                                                               ELSE                                            ' (' + RTRIM(I2.{Ids.UG_AccessUN}) + '/' + RTRIM(I2.{Ids.UG_Abbrev}) + '/' + RTRIM(I2.{Ids.UG_Initial}) + ')' 
                                                                                                          END ) 
                                                                                          END ) 
                                                                                  END ) AS Name
                                           FROM      {Ids.C1} C1 
                                           LEFT JOIN ( {Ids.D} D2 INNER JOIN {Ids.UG} UG2 ON ( D2.{Ids.D_AccessID} = UG2.{Ids.UG_Id} ) ) 
                                                                                        ON ( C1.{Ids.C_Employee} = D2.{Ids.D_AccessID} ) 
                                           LEFT JOIN {Ids.I} I2 ON ( C1.{Ids.C_Employee} = I2.{Ids.P_Id} )
                                           WHERE     ( C1.{Ids.P_Id} = C.{Ids.P_Id} ) 
                                              AND    ( ( UG2.{Ids.M_TEMP} IS NULL ) OR ( UG2.{Ids.M_TEMP} = 0 ) )
                                              AND    ( C1.{Ids.C_Private} = 0 )
                                           FOR JSON PATH ) 
                                  FROM      {Ids.C} C 
                                  WHERE     ( C.{Ids.M_Deleted} = 0 )

                                  """;

		// listQuery is a constant interpolated raw string, so it compiles only while every Ids
		// member it uses is a constant string. The query, Parser and token are passed on, and the
		// resulting sequence is returned as is.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, listQuery, Token);
	}
	/// <summary>
	/// Prints 'TypeName { members }', using the runtime type's name. The space before '}' is added
	/// only when PrintMembers reports that it wrote something.
	/// </summary>
	public override String ToString()
	{
		var stringBuilder = new StringBuilder();
		stringBuilder.Append(GetType().Name);
		stringBuilder.Append(" { ");

		if (PrintMembers(stringBuilder))
		{
			stringBuilder.Append(' ');
		}

		stringBuilder.Append('}');

		return stringBuilder.ToString();
	}

	/// <summary>
	/// The base records each print their own fields after their base's, so the output runs from the
	/// inherited members to the calendar fields. This override always returns true, so ToString
	/// always adds the closing space.
	/// </summary>
	protected override Boolean PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		builder.Append("MatterId = ");
		builder.Append(MatterId);
		builder.Append(", TimeZone = ");
		builder.Append(TimeZone);
		builder.Append(", Date_From_Local = ");
		// DateTime has no dedicated Append overload here, so it goes through ToString and follows
		// the current culture's format.
		builder.Append(Date_From_Local);
		builder.Append(", Date_Till_Local = ");
		builder.Append(Date_Till_Local);
		builder.Append(", IsPrivate = ");
		builder.Append(IsPrivate);
		builder.Append(", Subject = ");
		builder.Append(Subject);
		builder.Append(", Location = ");
		builder.Append(Location);
		builder.Append(", Room = ");
		builder.Append(Room);
		builder.Append(", Type = ");
		builder.Append(Type);
		builder.Append(", ParticipatingUsers = ");
		builder.Append(ParticipatingUsers);
		builder.Append(", ParticipatingContacts = ");
		builder.Append(ParticipatingContacts);

		return true;
	}
}
