/*
 * Static builders for a contact's child frames, each keyed by Frame.AggregateId of the contact id
 * and a subject such as "email1" or "website", so the same input always gives the same child ids.
 * The sequence builders are lazy Select projections whose frames are built only as the caller
 * enumerates. Every frame goes through CreateIfValid and names the contact table as its parent
 * type. Accounts and contacts share these builders.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tornedex.Agents;

/// <summary>
/// The addresses and note that accounts and contacts share, each a child of the contact packet with
/// the contact's id and the address's subject as its id.
/// </summary>
internal static class ContactChildFrames
{
	/// <summary>
	/// The slot position sets both subject and display order. The second value given becomes email2
	/// with order 2 whether or not the first is empty, and every address is filed as work.
	/// </summary>
	public static IEnumerable<Frame<EmailAddressPacket>> Emails(string Id, params string?[] Values)
		=> Values.Select((Value, Index) => new Frame<EmailAddressPacket>
		{
			Original = { Id = Frame.AggregateId(Id, $"email{Index + 1}"), DisplayOrder = Index + 1, Subject = $"email{Index + 1}", Location = AddressPacketLocation.Work, Value = Value.Coalesce(), Parent = PolymorphicIds.From(Id, MigrationDbContextTables.ContactPacket) },
		}.CreateIfValid());

	/// <summary>
	/// Order and subject come from the caller. The subject is also the id suffix, so two tuples
	/// with the same subject would share an id.
	/// </summary>
	public static IEnumerable<Frame<PhoneAddressPacket>> Phones(string Id, params (string Subject, string? Value, AddressPacketLocation Location, PhoneAddressPacketKind Kind, int Order)[] Values)
		=> Values.Select(x => new Frame<PhoneAddressPacket>
		{
			Original = { Id = Frame.AggregateId(Id, x.Subject), Kind = x.Kind, DisplayOrder = x.Order, Subject = x.Subject, Location = x.Location, PhoneNumber = x.Value.Coalesce(), Parent = PolymorphicIds.From(Id, MigrationDbContextTables.ContactPacket) },
		}.CreateIfValid());

	/// <summary>
	/// Streets go through WithStreets rather than being set as fields. All addresses are marked as
	/// work and numbered from 1 by position.
	/// </summary>
	public static IEnumerable<Frame<PostalAddressPacket>> PostalAddresses(string Id, params (string? Street1, string? Street2, string? Street3, string? City, string? Region, string? County, string? PostalCode, string? Country)[] Values)
		=> Values.Select((x, Index) => new Frame<PostalAddressPacket>
		{
			Original =
			{
				Id = Frame.AggregateId(Id, $"address{Index + 1}"),
				DisplayOrder = Index + 1,
				Subject = $"address{Index + 1}",
				Location = AddressPacketLocation.Work,
				City = x.City.Coalesce(),
				Region = x.Region.Coalesce(),
				County = x.County.Coalesce(),
				PostalCode = x.PostalCode.Coalesce(),
				Country = x.Country.Coalesce(),
				Parent = PolymorphicIds.From(Id, MigrationDbContextTables.ContactPacket),
			},
		}.WithStreets([x.Street1, x.Street2, x.Street3]).CreateIfValid());

	/// <summary>
	/// Both entries get display order 1; only their subject and location tell them apart.
	/// </summary>
	public static IEnumerable<Frame<WebAddressPacket>> WebAddresses(string Id, string? WebSiteUrl, string? FtpSiteUrl)
		=> new[] { ("website", WebSiteUrl, AddressPacketLocation.Work), ("ftp", FtpSiteUrl, AddressPacketLocation.Other) }.Select(x => new Frame<WebAddressPacket>
		{
			Original = { Id = Frame.AggregateId(Id, x.Item1), DisplayOrder = 1, Subject = x.Item1, Location = x.Item3, Value = x.Item2.Coalesce(), Parent = PolymorphicIds.From(Id, MigrationDbContextTables.ContactPacket) },
		}.CreateIfValid());

	public static Frame<NotePacket> Note(string Id, string? Description)
		=> new Frame<NotePacket>
		{
			Original = { Id = Frame.AggregateId(Id, "description"), Description = TextMember.FromText(Description), Parent = PolymorphicIds.From(Id, MigrationDbContextTables.ContactPacket) },
		}.CreateIfValid();
}
