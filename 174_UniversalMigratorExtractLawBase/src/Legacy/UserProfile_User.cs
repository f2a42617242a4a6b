/*
 * Legacy user-profile record. ListAsync runs the user-profiles SQL, and Parser maps each row to a
 * record with login, full name, active flag, the three raw email columns and a combined list of
 * parsed addresses. The raw strings are kept next to the parsed list, so each source column can
 * still be seen on its own.
 */
using System.Collections.Immutable;
using System.Data;
using EmailAddress = System.Net.Mail.MailAddress;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LawBase.Legacy;

record UserProfile_User : LegacyRecord<long>
{
	public string Login { get; init; } = string.Empty;
	public string FullName { get; init; } = string.Empty;
	public string DefaultEmailAddress { get; init; } = string.Empty;
	public string OutlookEmailAddress { get; init; } = string.Empty;
	public string ExchangeEmailAddress { get; init; } = string.Empty;
	public ImmutableArray<EmailAddress> EmailAddresses { get; init; } = ImmutableArray<EmailAddress>.Empty;
	public bool IsActive { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(FullName);

	/// <summary>
	/// Each email column is read once into a local because it is used twice: stored as is, and fed
	/// into the parsed address list.
	/// </summary>
	private static UserProfile_User Parser(DataReaderParserContext Context) {
		var DefaultEmailAddress = Context.TryParseString(TableMetaData.UserProfiles.Fields.DefaultEmailAddress);
		var ExchangeEmailAddress = Context.TryParseString(TableMetaData.UserProfiles.Fields.ExchangeEmailAddress);
		var OutlookEmailAddress = Context.TryParseString(TableMetaData.UserProfiles.Fields.OutlookEmailAddress);
		// EmailAddresses takes the columns in the order default, Outlook, Exchange, parses each
		// into its addresses, flattens the results and drops repeats. For example, if the default
		// and Outlook columns hold the same single address, the array holds it once.
		return new() {
			DefaultEmailAddress = DefaultEmailAddress,
			ExchangeEmailAddress = ExchangeEmailAddress,
			OutlookEmailAddress = OutlookEmailAddress,
			Id = Context.TryParseLong(TableMetaData.Common.Fields.Id),
			Login = Context.TryParseString(TableMetaData.UserProfiles.Fields.Login),
			FullName = Context.TryParseString(TableMetaData.UserProfiles.Fields.FullName),
			IsActive = Context.TryParseBoolYN(TableMetaData.UserProfiles.Fields.IsActive),
			EmailAddresses = new[] {
				DefaultEmailAddress,
				OutlookEmailAddress,
				ExchangeEmailAddress
			}
			.SelectMany(x => x.Parse().AsEmailAddresses().GetValue())
			.Distinct()
			.ToImmutableArray()
		};
	}
	public static IAsyncEnumerable<UserProfile_User> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
		var sql = TableMetaData.UserProfiles.Sql;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
	}
}
