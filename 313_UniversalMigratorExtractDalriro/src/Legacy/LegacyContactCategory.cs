/*
 * Reads contact category rows into ContactCategory records and classifies each one as person,
 * company or unknown from its name. Parser reads the name once, passes it to
 * ContactCategoryOptions.Parse for the classification, and also stores it as Description.
 * ListAsync returns the records through LegacyParser.ListAsync, ordered by the name column.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Concurrent;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using D=System.Data;
namespace UniversalMigrator.Extract.Dalriro.Legacy;


internal static class ContactCategoryOptions
{
	/// <summary>
	/// Matching ignores case through ToUpperInvariant but is otherwise exact. For example, "person"
	/// or "Person" gives Person and "company" gives Company. " Person" with a leading space, or
	/// "Persons", falls through to Unknown.
	/// </summary>
	public static ContactCategoryOption Parse(string Description)
	{
		var NormalizedDescription = Description.ToUpperInvariant();
		return NormalizedDescription switch
		{
			"PERSON" => ContactCategoryOption.Person,
			"COMPANY" => ContactCategoryOption.Company,
			_ => ContactCategoryOption.Unknown
		};
	}
}


internal record ContactCategory : LegacyRecord<long>
{
	public required string ReferenceCode { get; init; }
	public required string Description { get; init; }
	public required ContactCategoryOption ContactCategoryOption { get; init; }
	public required bool IsActive { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base
			.GetDebuggerDisplayBuilder(Builder)
			.Data.Add([ReferenceCode, Description])
			;
	}

	private static ContactCategory Parser(D.DataReaderParserContext Context)
	{
		// The name is read once, so the category option and Description always come from the same
		// value.
		var Name = Context.Name(Columns.Name);
		return new ContactCategory
		{
			Id = Context.Id(Columns.Id),
			ContactCategoryOption = ContactCategoryOptions.Parse(Name),
			ReferenceCode = Context.ReferenceCode(Columns.ReferenceCode),
			Description = Name,
			IsActive = Context.IsActive(Columns.IsActive)
		};
	}


	public static IAsyncEnumerable<ContactCategory> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		var OrderByColumn = Columns.Name;
		return LegacyParser.ListAsync<ContactCategory>(
			ConnectionString,
			ConnectionType,
			Parser,
			OrderByColumn,
			Token
		);
	}
}
