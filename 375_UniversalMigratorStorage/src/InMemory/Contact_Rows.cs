/*
 * Caches contact frames and, after the base load, builds three indexes over ById values: by
 * reference code exactly, by reference code ignoring case, and by formatted name ignoring case.
 * GetName turns each frame into a company or person name, which EntityNameFormatters.Default
 * expands into the name strings used as keys.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;

namespace UniversalMigrator.Storage.InMemory;

public class Contact_Rows : Row_Cache<ContactPacket>
{
	public TreeTable<Frame<ContactPacket>, string, Frame<ContactPacket>> ByDisplayNumber { get; private set; }
	public TreeTable<Frame<ContactPacket>, string, Frame<ContactPacket>> ByDisplayNumber_CaseInsensitive { get; private set; }
	public TreeTable<KeyValuePair<string, Frame<ContactPacket>>, string, Frame<ContactPacket>> ByName_CaseInsensitive { get; private set; }

	public Contact_Rows(Func<MigrationDbContext> ContextFactory) : base(ContextFactory)
	{
		ByDisplayNumber = [];
		ByDisplayNumber_CaseInsensitive = [];
		ByName_CaseInsensitive = [];
	}

	protected override async Task InitializeAsync()
	{
		await base.InitializeAsync();

		ByDisplayNumber = ById.Values.ToTreeTable(x => x.Final.ReferenceCode, x => x);
		// Same key as ByDisplayNumber but compared with invariant-culture case folding, so codes
		// such as "ab1" and "AB1" fall under one key.
		ByDisplayNumber_CaseInsensitive = ById.Values.ToTreeTable(x => x.Final.ReferenceCode, StringComparer.InvariantCultureIgnoreCase, x => x);

		// Each contact adds one pair for every string the formatter yields, so one contact can
		// appear under several names. A contact whose formatted result has no strings is left out
		// of this index.
		ByName_CaseInsensitive = (
			from item in ById.Values
			let Name = GetName(item)
			select new { item, Name = EntityNameFormatters.Default.Format(Name) } into a
			from y in a.Name
			select KeyValuePair.Create(y, a.item)
		).ToTreeTable(x => x.Key, StringComparer.InvariantCultureIgnoreCase, x => x.Value);
	}
	/// <summary>
	/// Only a blank middle name is dropped by WhereIsNotBlank, which leaves Middle as an empty
	/// array instead of one blank entry.
	/// </summary>
	private static EntityName GetName(Frame<ContactPacket> Source)
	{
		EntityName Result = EntityNames.Empty;

		// Any kind other than Company or Person falls through and returns EntityNames.Empty.
		if (Source.Final.Kind == ContactPacketKind.Company)
			Result = new CompanyName
			{
				Name = Source.Final.FullName
			};
		else if (Source.Final.Kind == ContactPacketKind.Person)
			Result = new PersonName
			{
				Prefix = Source.Final.Prefix,
				First = Source.Final.FirstName,
				Middle = new[] { Source.Final.MiddleName }.WhereIsNotBlank().ToImmutableArray(),
				Last = Source.Final.LastName,
				Suffix = Source.Final.Suffix
			};

		return Result;
	}
}
