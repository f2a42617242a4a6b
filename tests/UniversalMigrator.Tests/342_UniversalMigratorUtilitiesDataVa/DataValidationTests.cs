using Framework;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using UniversalMigrator.Utilities.DataValidation;
using UniversalMigrator.Utilities.DataValidation.Agents;
using AuditOptions = UniversalMigrator.Utilities.DataValidation.MigrationEngineOptions;
using AuditLocalizer = UniversalMigrator.Utilities.DataValidation.Localizer;

namespace UniversalMigrator.Tests.Utilities.DataValidation;

/// <summary>
/// The data validation: every check of the audit runs against the store and comes back in one
/// report.
/// </summary>
public sealed class DataValidationTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private static Frame<TPacket> Frame<TPacket>(TPacket Packet) where TPacket : Packet, new() => new Frame<TPacket> { Original = Packet }.Create();

	private static (string, long)[] Segments(DataValidationCheck Check) => [.. Check.Segments.Select(x => (x.Name, x.Count))];

	/// <summary>
	/// The audit as its engine runs it, over a store that the test fills: contacts (two sharing a name
	/// and a code once trimmed and upper-cased, one with neither), matters (one naming no client, one
	/// with only a blank description), attachments, and vocabulary rows; every check comes back in one
	/// report.
	/// </summary>
	[Fact]
	public async Task Audit_ReportsEveryCheck_WithItsCounts()
	{
		using (var Context = Store.Connect())
		{
			Context.AddRange(
				Frame(new ContactPacket { Id = "c1", Kind = ContactPacketKind.Person, FirstName = "Ann", LastName = "Lee", ReferenceCode = "A1" }),
				Frame(new ContactPacket { Id = "c2", Kind = ContactPacketKind.Person, FirstName = " ann", LastName = "LEE ", ReferenceCode = " a1" }),
				Frame(new ContactPacket { Id = "c3", Kind = ContactPacketKind.Person }),
				Frame(new ContactPacket { Id = "c4", Kind = ContactPacketKind.Company, FullName = "Acme", Status = PacketStatus.Archived, ReferenceCode = "B2" }));
			Context.AddRange(
				Frame(new MatterPacket { Id = "m1", Subject = "Lease", ClientContact = new() { Id = "c1" }, StatusOfRecord = new() { Text = "Currently Valid" } }),
				Frame(new MatterPacket { Id = "m2", Description = " ", ClientContact = new() { Id = "c4" }, StatusOfRecord = new() { Text = "Revoked in part" } }),
				Frame(new MatterPacket { Id = "m3", Description = "Will" }));
			Context.AddRange(
				Frame(new AttachmentPacket { Id = "a1", Extension = "pdf" }),
				Frame(new AttachmentPacket { Id = "a2", Extension = "PDF " }),
				Frame(new AttachmentPacket { Id = "a3" }));
			await Context.SaveChangesAsync();
			// A group, the link of its results, and two names under it; a name of another group.
			foreach (var (Series, ForeignKey, TemporaryId, Title) in new[]
			{
				(Constant.VocabularyGroupTableName, "g1", "", "court types"),
				("variable_result_type", "g1", "", ""),
				("variable_name_1", "", "g1", ""),
				("variable_name_2", "", "g1", ""),
				("variable_name_1", "", "g2", ""),
			})
				await Context.Database.ExecuteSqlAsync($"INSERT INTO VocabularyGroupRecord (SeriesAndVersion, ForeignKey, TemporaryId, Position, Title) VALUES ({Series}, {ForeignKey}, {TemporaryId}, 1, {Title})");
		}

		var Results = await EngineRun.RunAsync(EngineRun.EveryInclude(new AuditOptions()), Store, new RunLog());

		var Checks = Assert.Single(Results.OfType<DataValidationReport>()).Checks;

		// Names match once trimmed and upper-cased: two people share one, one has none.
		var People = Assert.Single(Checks, x => x.Title == "Contact Names");
		Assert.Equal([("Unnamed Contacts", 1L), ("Duplicate Contact Names", 2L), ("Singular Contact Names", 0L)], Segments(People));

		var Clients = Assert.Single(Checks, x => x.Title == "Clients");
		Assert.Equal([("Client", 2L), ("Non-Client", 2L)], Segments(Clients));

		var Statuses = Assert.Single(Checks, x => x.Title == "Statuses" && x.Table == MigrationDbContextTables.MatterPacket);
		Assert.Equal(3L, Statuses.Total);

		var Texts = Assert.Single(Checks, x => x.Title == "Matter subjects and descriptions");
		Assert.Equal([("No Subject or Description", 1L), ("Has a Subject or Description", 2L)], Segments(Texts));

		// Codes match once trimmed and upper-cased: two contacts share one, one has none.
		var Codes = Assert.Single(Checks, x => x.Title == "Register breakdown" && x.Table == MigrationDbContextTables.ContactPacket);
		Assert.Equal([("Registered codes", 1L), ("Review codes", 2L), ("Invalid or unclear codes", 1L)], Segments(Codes));

		// A status with "revoke" in any case counts as withdrawn; no status is unknown.
		var RecordStatuses = Assert.Single(Checks, x => x.Title == "Record status breakdown" && x.Table == MigrationDbContextTables.MatterPacket);
		Assert.Equal([1L, 0L, 0L, 1L, 1L], RecordStatuses.Segments.Select(x => x.Count));

		var Categories = Assert.Single(Checks, x => x.Title == "Category breakdown");
		Assert.Equal([("Court Types", 2L)], Segments(Categories));

		// Extensions group once normalized; the blank one falls under the unknown label.
		var Attachments = Assert.Single(Checks, x => x.Table == MigrationDbContextTables.AttachmentPacket);
		Assert.Equal([(X0.PARTITION, 1L), ("PDF", 2L)], Segments(Attachments));
	}

	/// <summary>
	/// The console entry runs the audit through the engine, so its licence check stops a run that
	/// has no licence before any check.
	/// </summary>
	[Fact]
	public async Task ConsoleEntry_WithoutLicence_IsRefused()
	{
		var Log = new RunLog();

		await AuditAgent.Execute(SourceDatabase.Metadata, Log, false, [Store.FullPath]);

		Assert.Contains(Log.Entries, x => x.Level == LogLevel.Warning && x.Template == "Your license does not allow usage of this feature.");
	}
}
