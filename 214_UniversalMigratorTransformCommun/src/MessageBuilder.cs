/*
 * Builds a message file for one migrated communication. Subclasses supply the format-specific
 * setters, the participant and attachment sinks, and the stream writer. The base class gathers
 * participants and attachments from the migration database through a context made by the supplied
 * factory. Each participant source (contacts, users and plain email addresses) ends in the
 * abstract name/email/role adder. Attachments are narrowed from related document file ids to
 * mapped rows, then to available files and their highest available version, given unique names,
 * and streamed into the abstract attachment adder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Transform.Communication_To_DocumentFile;

internal abstract class MessageBuilder
{
	public abstract void Set_Date(System.DateTimeOffset Value);
	/// <summary>
	/// A null date leaves the message without a date rather than setting a default value.
	/// </summary>
	public void Set_Date(System.DateTimeOffset? Value)
	{
		if (Value.HasValue is false)
			return;

		this.Set_Date(Value.GetValueOrDefault());
	}

	public abstract void Set_Subject(string Value);
	public abstract void Set_Body_Text(string Value);
	public abstract void Set_Body_Html(string Value);
	public abstract void Set_MessageId(string Value);

	public void Participants_Add(
		string? CommunicationId,
		Func<MigrationDbContext> ContextFactory,
		Map_Id_To_Final<ContactPacket> Contacts,
		Map_Id_To_PolymorphicParentId<EmailAddressPacket, ContactPacket> EmailAddressIds,
		Map_Id_To_Final<EmailAddressPacket> EmailAddressValues,
		Map_Id_To_Final<UserPacket> Users
		)
	{
		using MigrationDbContext C = ContextFactory.Invoke();
		{
			// Participants that point at a contact are resolved through the Contacts map and its
			// email address maps.
			List<Frame<CommunicationParticipatingEntityPacket>> _ContactIds =
			[
				.. C.DbSet<CommunicationParticipatingEntityPacket>()
				.AsNoTracking()
				.Where(x =>
					true
					&& x.Final.Communication.Id == CommunicationId
					&& x.Final.Participant.Type == MigrationDbContextTables.ContactPacket
					)
			];
			this.Participants_Add(_ContactIds, Contacts, EmailAddressIds, EmailAddressValues);
		}
		{
			// Participants that point at a user are resolved through the Users map only.
			List<Frame<CommunicationParticipatingEntityPacket>> _UserIds =
			[
				.. C.DbSet<CommunicationParticipatingEntityPacket>()
				.AsNoTracking()
				.Where(x =>
					true
					&& x.Final.Communication.Id == CommunicationId
					&& x.Final.Participant.Type == MigrationDbContextTables.UserPacket
					)
			];
			this.Participants_Add(_UserIds, Users);
		}
		{
			// Participants stored as a bare name and email need no lookup and are passed on as
			// stored.
			List<Frame<CommunicationParticipatingEmailAddressPacket>> _Emails =
			[
				.. C.DbSet<CommunicationParticipatingEmailAddressPacket>()
				.AsNoTracking()
				.Where(x =>
					x.Final.Communication.Id == CommunicationId
					)
			];
			this.Participants_Add(_Emails);
		}
	}

	public void Participants_Add(
		IEnumerable<Frame<CommunicationParticipatingEntityPacket>> Input,
		Map_Id_To_Final<ContactPacket> Contacts,
		Map_Id_To_PolymorphicParentId<EmailAddressPacket, ContactPacket> EmailAddressIds,
		Map_Id_To_Final<EmailAddressPacket> EmailAddressValues
		)
	{
		foreach (Frame<CommunicationParticipatingEntityPacket> Item in Input)
		{
			this.Participants_Add(Item, Contacts, EmailAddressIds, EmailAddressValues);
		}
	}
	public void Participants_Add(
		Frame<CommunicationParticipatingEntityPacket> Input,
		Map_Id_To_Final<ContactPacket> Contacts,
		Map_Id_To_PolymorphicParentId<EmailAddressPacket, ContactPacket> EmailAddressIds,
		Map_Id_To_Final<EmailAddressPacket> EmailAddressValues
		)
	{
		// If the contact is not in the map, the name falls back to "Contact#" plus the participant
		// id, and no email is given.
		string _Name = "Contact#" + Input.Final.Participant.Id;
		string? _Email = null;

		if (Contacts.Id_To_Value.TryGetValue(Input.Final.Participant.Id, out ContactPacket? Value) is true)
		{
			_Name = Value.FullName_Computed();
			// Only email rows with a loaded value are kept. They are ordered primary first, then
			// by display order, then by Location, and the first non-blank value wins. Example: a
			// primary row whose value is blank and a non-primary row "a@b" give "a@b", because the
			// blank one is filtered out after sorting.
			_Email =
				EmailAddressIds
				.Value_To_Rows[Input.Final.Participant.Id]
				.Select(Row => new
				{
					Row,
					V = EmailAddressValues.Row_To_Value.TryGetValue(Row),
				})
				.Where(x => x.V is not null)
				.OrderByDescending(x => x.V!.IsPrimary)
				.ThenBy(x => x.V!.DisplayOrder_Computed())
				.ThenBy(x => x.V!.Location)
				.Select(x => x.V!)
				.ToList()
				.Select(x => x.Value)
				.WhereIsNotBlank()
				.Coalesce()
				;
		}
		this.Participants_Add(_Name, _Email, Input.Final.Role);
	}

	public void Participants_Add(
		IEnumerable<Frame<CommunicationParticipatingEmailAddressPacket>> Input
		)
	{
		foreach (Frame<CommunicationParticipatingEmailAddressPacket> Item in Input)
		{
			this.Participants_Add(Item);
		}
	}
	public void Participants_Add(
		Frame<CommunicationParticipatingEmailAddressPacket> Input
		)
	{
		string? Name = Input.Final.Participant.Name;
		string? Email = Input.Final.Participant.Email;
		this.Participants_Add(Name, Email, Input.Final.Role);
	}

	public void Participants_Add(
		IEnumerable<Frame<CommunicationParticipatingEntityPacket>> Input,
		Map_Id_To_Final<UserPacket> UserLookup
		)
	{
		foreach (Frame<CommunicationParticipatingEntityPacket> Item in Input)
		{
			this.Participants_Add(Item, UserLookup);
		}
	}
	public void Participants_Add(
		Frame<CommunicationParticipatingEntityPacket> Input,
		Map_Id_To_Final<UserPacket> UserLookup
		)
	{
		// Same fallback as for contacts: "User#" plus the id, and the email is null when the user
		// is not in the map.
		string? _Name = "User#" + Input.Final.Participant.Id;
		string? _Email = null;

		if (UserLookup.Id_To_Value.TryGetValue(Input.Final.Participant.Id, out UserPacket? Value) is true)
		{
			_Name = Value.FullName_Computed();
			_Email = Value.Email;
		}
		this.Participants_Add(_Name, _Email, Input.Final.Role);
	}

	public abstract void Participants_Add(string ContactName, string? ContactEmail, CommunicationParticipatingPacketRole Role);

	public void Attachments_Add(string? CommunicationId,
		Func<MigrationDbContext> ContextFactory,
		Map_Id_To_Row<DocumentFilePacket> DocumentFileIds,
		Map_Id_To_DocumentFileId<DocumentFileVersionPacket> DocumentFileVersionIds
		)
	{
		using MigrationDbContext C = ContextFactory.Invoke();
		// Keeps only document files linked as attachments to an email communication.
		IEnumerable<string> _DocumentFileIds =
			C.DbSet<CommunicationRelatedDocumentFilePacket>()
			.AsNoTracking()
			.Where(x =>
				true
				&& x.Final.Communication.Id == CommunicationId
				&& x.Final.Communication.Kind == CommunicationRelatedDocumentFilePacketKind.Email
				&& x.Final.DocumentFile.Kind == CommunicationRelatedDocumentFilePacketKind.Attachment
				)
			.Select(x => x.Final.DocumentFile.Id)
			.ToList()
			;
		// Each empty check returns early, so later queries never run with an empty row list.
		if (_DocumentFileIds.IsEmpty())
		{
			return;
		}
		// Ids that have no row in the DocumentFileIds map are dropped silently.
		IEnumerable<long> _DocumentFileRows =
			_DocumentFileIds
			.Select(x => new
			{
				x,
				Row = DocumentFileIds.Id_To_Row.TryGetValue(x, out var R) ? R : (long?)null,
			})
			.Select(x => x.Row)
			.WhereIsNotNull()
			.ToList()
			;
		if (_DocumentFileRows.IsEmpty())
		{
			return;
		}
		List<Frame<DocumentFilePacket>> _DocumentFiles =
			C.DbSet<DocumentFilePacket>()
			.AsNoTracking()
			.WhereRowIn(_DocumentFileRows)
			.WhereStatusIsAvailable()
			.ToList()
			;
		// Collects the version rows of every available file, using the version map keyed by
		// document file id.
		IEnumerable<long> _DocumentFileVersionRows =
			_DocumentFiles
			.SelectMany(x => DocumentFileVersionIds.Value_To_Rows[x.Id], (x, y) => y)
			.ToList()
			;
		if (_DocumentFileVersionRows.IsEmpty())
		{
			return;
		}
		// Maps each document file id to its highest available version, so older versions are never
		// attached.
		var _DocumentFileVersionDictionary =
			C.DbSet<DocumentFileVersionPacket>()
			.AsNoTracking()
			.WhereRowIn(_DocumentFileVersionRows)
			.WhereStatusIsAvailable()
			.ToList()
			.GroupBy(x => x.Final.DocumentFile.Id)
			.ToDictionary(x => x.Key, x => x.OrderByVersionDescending().First())
			;
		// Names are compared case-insensitively, so "Report.pdf" and "report.PDF" collide. A
		// colliding file gets " (1)", " (2)" and so on added to its base name, tried in turn until
		// one is free. Example: three files all named report with extension pdf get the plain
		// name, then "report (1)", then "report (2)", each with the extension.
		Dictionary<string, Frame<DocumentFilePacket>> _AttachmentDict = new(StringComparer.InvariantCultureIgnoreCase);
		foreach (Frame<DocumentFilePacket> FFile in _DocumentFiles)
		{
			for (int i = 0; ; i++)
			{
				string FileName1 = FFile.Final.File.Name;
				string? Ext1 = FFile.Final.File.Extension;
				string NameExt1 = IFileNames.FileNameAndExtension(FileName1, Ext1);

				if (i > 0)
				{
					NameExt1 = IFileNames.FileNameAndExtension($"{FileName1} ({i})", Ext1);
				}

				if (_AttachmentDict.TryAdd(NameExt1, FFile) is true)
				{
					break;
				}
			}
		}
		foreach ((string FilePn, Frame<DocumentFilePacket> FDoc) in _AttachmentDict)
		{
			// A file with no available version is left out of the message.
			Frame<DocumentFileVersionPacket>? FVer = _DocumentFileVersionDictionary.TryGetValue(FDoc.Id);
			if (FVer is not null)
			{
				try
				{
					using Stream _Attachment = FVer.Final.Content.GetStream();
					this.Attachments_Add(FilePn, _Attachment);
				}
				catch (Exception ErrorException)
				{
					// A failure to open or add one attachment is swallowed, so the remaining
					// attachments are still added.
					ErrorException.Ignore();
				}
			}
		}
	}
	/// <summary>
	/// Attaches a known document and version directly, with no lookup or de-duplication; stream
	/// errors are not caught here.
	/// </summary>
	public void Attachments_Add(DocumentFilePacket Document, DocumentFileVersionPacket Version)
	{
		string File1 = IFileNames.FileNameAndExtension(Document.File);
		using Stream _Attachment = Version.Content.GetStream();
		this.Attachments_Add(File1, _Attachment);
	}

	public abstract void Attachments_Add(string FileName, Stream Content);

	/// <summary>
	/// File.Create creates or overwrites Dest. The stream stays open until the stream overload
	/// completes and is disposed afterwards.
	/// </summary>
	public async Task WriteToAsync(string Dest, CancellationToken Token = default)
	{
		using FileStream FS = System.IO.File.Create(Dest);
		await this.WriteToAsync(FS, Token);
	}

	public abstract Task WriteToAsync(Stream Dest, CancellationToken Token = default);
}
