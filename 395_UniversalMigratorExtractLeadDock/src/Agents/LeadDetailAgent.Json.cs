using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeadDocket;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeadDocket.Agents;

/// <summary>
/// The rest of <see cref="LeadDetailAgent"/>: what it makes of the lead's members that LeadDetailAgent.cs
/// does not read (the office and users by name, the related contacts, the files and their content, the
/// tasks, custom values, notes and messages), after the blocks of that file and in their order. Each
/// block runs only when its include is enabled.
/// </summary>
internal partial class LeadDetailAgent
{
	protected override async IAsyncEnumerable<object> ConvertItemMoreAsync(LeadDetailJson Group, QueryExtractorInputContext InputContext, AgentContext AgentContext)
	{
		// Every record below is keyed by this id, so the matter written by LeadSummaryAgent for the
		// same lead links to them.
		var Matter_Id = GetLeadId(Group.Id);
		var Matter_Type = MigrationDbContextTables.MatterPacket;

		/* OFFICE */
		// The office is named, not numbered; an unknown or empty name, or the office that the custom
		// office name already links, gives no record.
		if (IsEnabled(Include_OfficeParticipatingMatter) && Group.Office.IsNotBlank() && Offices_ByName.ByIds[Group.Office].FirstOrDefault() is { } Office && Office.Id != Offices_ByName.Query(Group.Custom_Office_Name)?.Id)
		{
			yield return new Frame<OfficeParticipatingEntityPacket>
			{
				Original =
				{
					Id = Frame.AggregateId(GetOfficeId(Office.Id), Matter_Id),
					Office = { Id = GetOfficeId(Office.Id) },
					Participant = { Type = Matter_Type, Id = Matter_Id },
				},
			}.CreateIfValid();
		}

		/* MATTER PARTICIPATING USERS */
		if (IsEnabled(Include_MatterParticipatingUser))
		{
			// The named roles first, then the assigned users by e-mail; a user met twice keeps the
			// first role.
			var Users = new (string? UserId, string Role)[]
			{
				(Group.Attorney?.Id is { } Attorney ? GetUserId(Attorney) : null, nameof(LeadDetailJson.Attorney)),
				(Group.Intake?.Id is { } Intake ? GetUserId(Intake) : null, nameof(LeadDetailJson.Intake)),
				(Group.Paralegal?.Id is { } Paralegal ? GetUserId(Paralegal) : null, nameof(LeadDetailJson.Paralegal)),
			}
			.Concat(Group.AssignedTo.EmptyIfNull().Select(x => ((string?)GetUserId_ByEmail(x.Email, Users_ByEmail), x.RoleName ?? "")))
			.Where(x => x.Item1.IsNotBlank())
			.DistinctBy(x => x.Item1);

			foreach (var (UserId, Role) in Users)
			{
				yield return new Frame<MatterParticipatingEntityPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(Matter_Id, UserId!),
						Matter = { Id = Matter_Id },
						Participant = { Type = MigrationDbContextTables.UserPacket, Id = UserId!, Role = Role },
					},
				}.CreateIfValid();
			}
		}

		/* MATTER PARTICIPATING CONTACTS */
		if (IsEnabled(Include_MatterParticipatingContact))
		{
			// Contacts keep their source order; the relationship names the role.
			foreach (var Contact in Group.RelatedContacts.EmptyIfNull().Where(x => x.Contact is not null))
			{
				var ContactId = GetContactId(Contact.Contact.Id);
				yield return new Frame<MatterParticipatingEntityPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(Matter_Id, ContactId),
						Matter = { Id = Matter_Id },
						Participant = { Type = MigrationDbContextTables.ContactPacket, Id = ContactId, Role = Contact.Relationship ?? "" },
					},
					Source = { Content = SerializeToString(Contact) },
				}.CreateIfValid();
			}
		}

		/* DOCUMENT FILES */
		if (IsEnabled(Include_DocumentFile))
		{
			foreach (var File in Group.Files.EmptyIfNull())
			{
				await foreach (var Item in ConvertFileAsync(File, Matter_Id, AgentContext, InputContext.Token).DefaultAwait())
					yield return Item;
			}
		}

		/* TASKS */
		if (IsEnabled(Include_TaskEntry))
		{
			foreach (var Task in Group.Tasks.EmptyIfNull())
			{
				var TaskId = GetTaskEntryId(Task.Id);
				yield return new Frame<TaskEntryPacket>
				{
					Original =
					{
						Id = TaskId,
						Subject = Task.Summary ?? "",
						Description = TextMember.FromText(Task.Details),
						Due = { At = Task.TaskStartDate },
						Completed = { At = Task.TaskCompletionDate },
					},
					Source = { Content = SerializeToString(Task) },
				}.Create();

				if (IsEnabled(Include_TaskEntryRelatedMatter))
				{
					yield return new Frame<TaskEntryRelatedEntityPacket>
					{
						Original =
						{
							Id = TaskId,
							TaskEntry = { Id = TaskId },
							RelatedTo = PolymorphicIds.From(Matter_Id, Matter_Type),
						},
					}.CreateIfValid();
				}

				if (IsEnabled(Include_TaskEntryAssignedToUser) && Task.UserAssigned is { } UserAssigned)
				{
					yield return new Frame<TaskEntryAssignedToEntityPacket>
					{
						Original =
						{
							Id = TaskId,
							TaskEntry = { Id = TaskId },
							AssignedTo = PolymorphicIds.FromUser(GetUserId(UserAssigned)),
						},
					}.CreateIfValid();
				}
			}
		}

		/* MATTER CUSTOM FIELDS */
		if (IsEnabled(Include_MatterCustomFieldValue))
		{
			foreach (var Value in Group.CustomFields.EmptyIfNull())
			{
				var DefinitionId = GetMatterCustomFieldDefinitionId(Value.CustomFieldId);
				yield return new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = Frame.AggregateId(Matter_Id, DefinitionId),
						Value = Value.Value ?? "",
						Parent = PolymorphicIds.From(Matter_Id, Matter_Type),
						CustomFieldDefinition = { Id = DefinitionId },
					},
				}.CreateIfValid();
			}

			// The fixed fields that StaticDataAgent defines; the sources are named, and a name with
			// no known source gives no value.
			var MarketingSource = Group.MarketingSource.IsNotBlank() ? MarketingSources.ByIds[Group.MarketingSource].FirstOrDefault() : null;
			var LeadSource = Group.ContactSource.IsNotBlank() ? LeadSources.ByIds[Group.ContactSource].FirstOrDefault() : null;
			foreach (var (Name, Value) in new (string Name, string? Value)[]
			{
				(CustomFieldDefinitionPacketNames.Incident_Date, CustomFieldValuePacket.StringValue(Group.IncidentDate)),
				(CustomFieldDefinitionPacketNames.Marketing_Source, MarketingSource is null ? null : GetMarketingSourceId(MarketingSource.Id)),
				(CustomFieldDefinitionPacketNames.Lead_Source, LeadSource is null ? null : GetLeadSourceId(LeadSource.Id)),
				(CustomFieldDefinitionPacketNames.ReferredBy, Group.ReferredBy?.Id is { } ReferredBy ? GetReferralSourceId(ReferredBy) : null),
			})
			{
				var DefinitionId = GetStaticCustomFieldDefinitionId(Matter_Type, Name);
				yield return new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = Frame.AggregateId(Matter_Id, DefinitionId),
						Value = Value,
						Parent = PolymorphicIds.From(Matter_Id, Matter_Type),
						CustomFieldDefinition = { Id = DefinitionId },
					},
				}.CreateIfValid();
			}
		}

		/* NOTES */
		if (IsEnabled(Include_MatterNote))
		{
			foreach (var Note in Group.Notes.EmptyIfNull())
			{
				yield return new Frame<NotePacket>
				{
					Original =
					{
						Id = Frame.PrefixId("Note", Note.Id),
						Subject = Note.Summary ?? "",
						Description = TextMember.FromHtmlOrText(Note.Note),
						Date = Note.CreatedOn,
						Parent = PolymorphicIds.From(Matter_Id, Matter_Type),
						Created = { At = Note.CreatedOn, By = PolymorphicIds.FromUser(GetUserId_ByFullName(Note.CreatedBy, Users_ByFullName)) },
					},
					Source = { Content = SerializeToString(Note) },
				}.CreateIfValid();
			}
		}

		/* COMMUNICATIONS */
		if (IsEnabled(Include_Communication))
		{
			foreach (var Message in Group.Messages.EmptyIfNull())
			{
				var MessageId = GetMessageId(Message.Id);
				yield return new Frame<CommunicationPacket>
				{
					Original =
					{
						Id = MessageId,
						Kind = CommunicationPacketKind.Email,
						Subject = Message.Subject ?? "",
						Body = TextMember.FromHtmlOrText(Message.Body),
						Date = { From = Message.CreatedOn, Till = Message.DueForSendingOn },
					},
					Source = { Content = SerializeToString(Message) },
				}.Create();

				if (IsEnabled(Include_CommunicationRelatedMatter))
				{
					yield return new Frame<CommunicationRelatedEntityPacket>
					{
						Original =
						{
							Id = MessageId,
							Communication = { Id = MessageId },
							RelatedTo = PolymorphicIds.From(Matter_Id, Matter_Type),
						},
					}.CreateIfValid();
				}

				if (IsEnabled(Include_CommunicationParticipatingEmailAddress))
				{
					foreach (var (Address, Role) in new[] { (Message.SendFrom, CommunicationParticipatingPacketRole.From), (Message.SendTo, CommunicationParticipatingPacketRole.To) })
					{
						yield return new Frame<CommunicationParticipatingEmailAddressPacket>
						{
							Original =
							{
								Id = Frame.AggregateId(MessageId, $"{Role}"),
								Role = Role,
								Communication = { Id = MessageId },
								Participant = { Email = Address ?? "" },
							},
						}.CreateIfValid();
					}
				}
			}
		}
	}

	/// <summary>
	/// A lead's file under its matter, with its content downloaded into the cache when content is
	/// wanted; a failed download is emitted as an error of the version, which is still emitted.
	/// </summary>
	private async IAsyncEnumerable<object> ConvertFileAsync(LeadDetailJsonFile File, string Matter_Id, AgentContext AgentContext, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token)
	{
		// Not GetFileId: the lead's own document takes that of the lead's id, and a file's id can be the same number.
		var FileId = Frame.PrefixId("LeadFile", File.Id);
		var (Name, Extension) = FileNames.DeduplicateExtension(Path.GetFileNameWithoutExtension(File.FileName.EmptyIfNull()), Path.GetExtension(File.FileName.EmptyIfNull()).TrimStart('.'));

		yield return new Frame<DocumentFilePacket>
		{
			Original =
			{
				Id = FileId,
				File = { Name = Name, Extension = Extension },
				Parent = PolymorphicIds.From(Matter_Id, MigrationDbContextTables.MatterPacket),
				Created = { At = File.UploadOn },
			},
			Source = { Content = SerializeToString(File), View_Url = File.FileUrl ?? "" },
		}.Create();

		if (Include_DocumentFileVersion_Latest.IsEnabled())
		{
			var Content_Path = string.Empty;
			if (Include_DocumentContent_CachePath.IsEnabled())
			{
				var FullPath = Include_DocumentContent_CachePath.JoinPath([.. DocumentContentPacket.FolderizeId(FileId), new[] { FileId, Extension }.WhereIsNotBlank().JoinDot(1)]);
				var Error = await new DocumentFileComparer { FullPath = FullPath, Updated_At = File.UploadOn }
					.AcquireAsync(() => AgentContext.ApiClient.File.DownloadAsync(File.Id, Token))
					.DefaultAwait();
				if (Error is null)
					Content_Path = FullPath;
				else
					foreach (var Item in Frame.FromExceptions(Error, FileId, MigrationDbContextTables.DocumentFileVersionPacket))
						yield return Item;
			}

			yield return new Frame<DocumentFileVersionPacket>
			{
				Original =
				{
					Id = FileId,
					DocumentFile = { Id = FileId },
					File = { Name = Name, Extension = Extension },
					Content = { FromPath = Content_Path },
					Created = { At = File.UploadOn },
				},
			}.Create();
		}
	}

}
