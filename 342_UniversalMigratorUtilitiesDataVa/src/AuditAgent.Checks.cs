using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using d = UniversalMigrator.Utilities.DataValidation;

namespace UniversalMigrator.Utilities.DataValidation.Agents;

// The audit calls these three checks, but no piece of this part holds them; they are written from
// their calls, the StatusCount row they were meant to fill, and the segment labels the data
// validation view colours.
internal sealed partial class AuditAgent
{
	/// <summary>
	/// Counts the records of one table per packet status, every status present, in declaration order.
	/// </summary>
	async Task<d::DataValidationCheck> StatusAsync<TPacket>(
		MigrationDbContext Context,
		string Table,
		string Description,
		CancellationToken Token
	)
		where TPacket:
		Packet,
		new()
	{
		AgentLogger.Information("Statuses");
		var Rows = await All<TPacket>(Context)
			.GroupBy(Value => Value.Final.Status)
			.Select(Value => new StatusCount { Status = Value.Key, Count = Value.LongCount() })
			.ToListAsync(Token)
			.DefaultAwait();

		// The enumeration also holds aliases (Normal, Closed, ...), so the five statuses are named
		// here rather than listed from it.
		PacketStatus[] Statuses = [PacketStatus.Active, PacketStatus.Prospective, PacketStatus.Archived, PacketStatus.Deleted, PacketStatus.Purged];

		return Bars(
			Table,
			"Statuses",
			Description,
			Statuses.Select(Status => (Name: Status switch
				{
					PacketStatus.Active => nameof(PacketStatus.Active),
					PacketStatus.Prospective => nameof(PacketStatus.Prospective),
					PacketStatus.Archived => nameof(PacketStatus.Archived),
					PacketStatus.Deleted => nameof(PacketStatus.Deleted),
					_ => nameof(PacketStatus.Purged),
				},
				Count: Rows.Where(Row => Row.Status == Status).Sum(Row => Row.Count)))
		);
	}

	/// <summary>
	/// Splits the contacts into clients, the ones some matter names as its client, and the rest.
	/// </summary>
	async Task<d::DataValidationCheck> Contacts_NonClientAsync(MigrationDbContext Context, CancellationToken Token)
	{
		AgentLogger.Information("Clients");
		var Contacts = All<ContactPacket>(Context);
		var Matters = All<MatterPacket>(Context);

		var Total = await Contacts.LongCountAsync(Token).DefaultAwait();
		var Clients = await Contacts.LongCountAsync(Contact => Matters.Any(Matter => Matter.Final.ClientContact.Id == Contact.Final.Id), Token).DefaultAwait();

		return Bars(
			MigrationDbContextTables.ContactPacket,
			"Clients",
			"Contacts that no matter names as its client.",
			[("Client", Clients), ("Non-Client", Rest(Total, Clients))]
		);
	}

	/// <summary>
	/// Counts the matters with neither a subject nor a description; blank or whitespace-only text
	/// counts as none.
	/// </summary>
	async Task<d::DataValidationCheck> Matters_NoSubjectOrDescriptionAsync(MigrationDbContext Context, CancellationToken Token)
	{
		AgentLogger.Information("Matter subjects and descriptions");
		var Matters = All<MatterPacket>(Context);

		var Total = await Matters.LongCountAsync(Token).DefaultAwait();
		var Missing = await Matters.LongCountAsync(
				x => (x.Final.Subject == null || x.Final.Subject.Trim() == string.Empty)
					&& (x.Final.Description == null || x.Final.Description.Trim() == string.Empty),
				Token)
			.DefaultAwait();

		return Bars(
			MigrationDbContextTables.MatterPacket,
			"Matter subjects and descriptions",
			"Matters with neither a subject nor a description.",
			[("No Subject or Description", Missing), ("Has a Subject or Description", Rest(Total, Missing))]
		);
	}
}
