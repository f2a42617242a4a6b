/*
 * Turns each lead detail from the query cache into a stream of records that all hang off one
 * matter id derived from the lead id. Those records are an office participation, user
 * participations, charges, contact participations, a document file with an optional downloaded
 * version, tasks, custom field dates, notes and e-mail communications. Each of these sections is
 * switched on by IsEnabled on its own required include setting and runs in the fixed order written
 * below. Injected lookups resolve offices and users by name or e-mail. GetItemsAsync hands the
 * cache over as the item source.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeadDocket;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeadDocket.Agents;

internal partial class LeadDetailAgent : Agent<LeadDetailJson, Include_Any>
{
    /// <summary>
    /// Each include property is a setting passed to IsEnabled to switch one section of
    /// ConvertItemAsync on or off; init lets the creator set it once, and the protected getter
    /// keeps reads inside the agent and its subclasses.
    /// </summary>
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
    public required Include_MatterParticipatingUser    Include_MatterParticipatingUser    { protected get; init; }
    public required Include_MatterCustomFieldValue     Include_MatterCustomFieldValue     { protected get; init; }
    public required Include_MatterNote                 Include_MatterNote                 { protected get; init; }

    public required Include_OfficeParticipatingMatter Include_OfficeParticipatingMatter { protected get; init; }

    public required Include_Communication                   Include_Communication                   { protected get; init; }
    public required Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { protected get; init; }
    public required Include_CommunicationRelatedMatter       Include_CommunicationRelatedMatter       { protected get; init; }

    public required Include_TaskEntry                  Include_TaskEntry                  { protected get; init; }
    public required Include_TaskEntryRelatedMatter     Include_TaskEntryRelatedMatter     { protected get; init; }
    public required Include_TaskEntryAssignedToUser    Include_TaskEntryAssignedToUser    { protected get; init; }

    public required Include_DocumentFile Include_DocumentFile             { protected get; init; }
    /// <summary>
    /// Supplies GetVersionId for the version id and the Download flag that decides whether file
    /// content is fetched and a version packet produced.
    /// </summary>
    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
    /// <summary>
    /// When CacheRootPath is null, content goes to a temporary file and the version packet records
    /// no path.
    /// </summary>
    public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath   { protected get; init; }

    /* BILLING HISTORY */
    public required Include_GlActivity Include_GlActivity { protected get; init; }

    /// <summary>
    /// Returned as-is by GetItemsAsync, so it is the source of every LeadDetailJson converted here.
    /// </summary>
    public required LeadDetailApiQuery              Cache                 { protected get; init; }
    public required OfficeApiLookup_ByName          Offices_ByName        { protected get; init; }
    public required UserApiLookup_ByEmail           Users_ByEmail         { protected get; init; }
    public required UserApiLookup_ByFullName        Users_ByFullName      { protected get; init; }
    public required MarketingSourceApiLookup_ByName MarketingSources      { protected get; init; }
    public required LeadSourceApiLookup_ByName      LeadSources           { protected get; init; }

    /// <summary>
    /// Limits parallel conversions to the AgentConcurrency.Fragile setting; each conversion may
    /// issue a download request.
    /// </summary>
    protected override int? Maximum_Concurrent_Items() => AgentConcurrency.Fragile;

    /// <summary>
    /// Records are yielded lazily in section order, so a consumer that stops early never reaches
    /// later sections, and the download only happens when enumeration reaches the document section.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(LeadDetailJson Group, QueryExtractorInputContext InputContext, AgentContext AgentContext)
    {
        // Computed once and reused as the parent of every record below, so all output from one
        // lead points at the same matter.
        var matter_id = GetLeadId(Group.Id);

        var office_by_name = Offices_ByName.Query(Group.Custom_Office_Name);

        // A participation exists only when the office name resolves to an entry whose Id has
        // content and the include is enabled; the null-forgiving Value relies on that HasContent
        // check.
        var branch_participation = HasContent(office_by_name?.Id) && IsEnabled(Include_OfficeParticipatingMatter)
            ? new OfficeParticipatingMatterRecord
            {
                OfficeId          = office_by_name?.Id!.Value,
                MatterId          = matter_id,
                ParticipationType = OfficeParticipatingMatterType.Primary,
            }
            : null;

        if (branch_participation is not null)
        {
            yield return branch_participation;
        }

        // The four names go to one query; the loop below reads each result's Value, which is null
        // for a name with no matching user.
        var user_by_fullname = Users_ByFullName.Query(Group.Custom_Primary_Attorney, Group.Custom_Secondary_Attorney, Group.Custom_Case_Manager, Group.Acting_Attorney);
        // Participants are deduplicated by e-mail, keeping the first role seen: two entries with
        // one address as different roles give only the first role. Each distinct address is then
        // looked up once, and ToArray runs those lookups here, even when the participation section
        // below is disabled.
        var user_by_email    = Group.MatterParticipants
                                    .Select(_ => (_.Email, Role: GetPacketRole(_)))
                                    .DistinctBy(_ => _.Email)
                                    .Select(_ => (
                                        Users_ByEmail.Query(_.Email),
                                        _.Role
                                    ))
                                    .ToArray();

        /* MATTER PARTICIPATIONS */
        if (IsEnabled(Include_MatterParticipatingUser))
        {
            // Shared by both loops; participations carry no office or billing data.
            var add_user = (string User_Id, PacketRole Type) => new MatterParticipatingUserRecord
            {
                Type          = Type,
                MatterId      = matter_id,
                UserId        = User_Id,
                OfficeId      = null,
                BillableType  = null,
                BillableRate  = null,
            };

            // Every full-name result is recorded with PacketRole.Primary, whichever of the four
            // input names it came from.
            foreach (var user_by_memo in user_by_fullname)
            {
                var user = user_by_memo.Value;
                var user_id = GetUserId(user?.Name);

                yield return add_user(user_id, PacketRole.Primary);
            }

            foreach (var user_by_email_tuple in user_by_email)
            {
                var (user_by_memo, role) = user_by_email_tuple;
                // An e-mail that is no user's gives an empty id, as a name does on the full-name
                // path above, and so no participation.
                var user = user_by_memo.Value;
                var user_id = GetUserId(user?.Name);

                yield return add_user(user_id, role);
            }
        }

        /* CHARGES */
        if (IsEnabled(Include_GlActivity))
        {
            // The factory ignores its Input and sets only MatterId, tying each charge from
            // CreateFileRecords to this matter.
            var charge_records = CreateFileRecords<ChargeRecord>((Input) =>
            {
                return new()
                {
                    MatterId = matter_id,
                };
            });

            await foreach (var record in charge_records)
            {
                yield return record;
            }
        }

        /* MATTER PARTICIPATING CONTACTS */
        if (IsEnabled(Include_MatterParticipatingContact))
        {
            // The position becomes RoleOrder and only position 0 is primary: three contacts give
            // orders 0, 1, 2 with just the first marked primary.
            foreach (var (index, contact) in Group.RelatedContact.Enumerate())
            {
                yield return new MatterParticipatingContactRecord
                {
                    Type      = MatterParticipatingContactType.Other,
                    Role      = contact.Role,
                    RoleOrder = index,
                    MatterId  = matter_id,
                    ContactId = GetContactId(contact.ContactId),
                    IsPrimary = index == 0,
                };
            }
        }

        /* DOCUMENT FILE */
        if (IsEnabled(Include_DocumentFile))
        {
            /* LAST UPDATED */
            var updated_date = new[]
            {
                Group.Added,
                Group.Last_Checked,
                Group.Last_Stage_Change,
                Group.Last_Note_Added,
                Group.Matter_Status_Date,
            }
            .NotNull()
            .Max();

            /* OPEN / CLOSED */
            var is_closed = Group.Matter_Status is { } and not "Active";

            /* MATTER NAME */
            var name = new[]
            {
                Group.Matter_Description,
                GetLeadId(Group.Id),
            }
            .Coalesce(Limit: 50)!;

            /* CATEGORY */
            var container_id = Include_DocumentFile switch
            {
                Include_DocumentFile c when c.RootFolderId is not null => Include_DocumentFile.RootFolderId,
                _ => GetFolderId(GetLeadId(Group.Id), FolderType.MatterDocuments),
            };

            // The update time is the latest non-null of five lead timestamps, and any non-null
            // status other than "Active" counts as closed, while a null status stays open. The
            // name is the description or else the lead id, coalesced with a limit of 50. The
            // container is the configured root folder when set, else the lead's matter-documents
            // folder. Source keeps the whole serialized lead.
            var document_file = new Frame<DocumentFilePacket>(Original: new()
            {
                Status = is_closed
                                ? PacketStatus.Archived
                                : PacketStatus.Active,

                Id = GetFileId(Group.Id),
                Path_Document_Display = [name],
                File_Size             = Group.File_Size,
                Is_Encrypted          = false,

                Updated_Timestamp = updated_date,

                Container = { Id = container_id },

                OriginalPath     = Group.Directory,
                Original_Version = { Id = GetFileId(Group.Id) },

                PrimaryRelatedParent = { Id = matter_id },
            },
            Source: new()
            {
                Content  = SerializeToString(Group),
                View_Url = GetViewUrl(Group),
            });

            /* VERSION */
            var version_id = Include_DocumentFileVersion_Latest.GetVersionId(GetFileId(Group.Id), document_file.Original);

            // The version URL is the lead's public link; the id comes from GetVersionId, keyed on
            // the file id and the original packet built above.
            document_file.Version = new()
            {
                Id  = version_id,
                Url = Group.Public_Link,
            };

            // Without Download only the file packet is emitted; with it the content is fetched and
            // a version packet is emitted first.
            if (Include_DocumentFileVersion_Latest.Download)
            {
                /* RENAME GROUP */
                {
                    // Group is replaced by a copy whose Name has each _rename_regex match passed
                    // through SanitizeName; fs_name uses the new name, and later sections read
                    // this copy, whose other members are unchanged.
                    Group = Group with
                    {
                        Name = Group.Name is not null
                                     ? _rename_regex.Replace(Group.Name, m => SanitizeName(m.Value))
                                     : Group.Name
                    };
                }

                // The file-system name is the name (or lead id) joined to the public link's
                // extension, with a blank extension dropped: name "Intake" and a link ending
                // "file.pdf" give "Intake.pdf".
                var fs_name = new[]
                {
                    Group.Name ?? GetLeadId(Group.Id),
                    Path.GetExtension(Group.Public_Link),
                }
                .NotBlank()
                .ToString(separator: "");

                // Used as the cache key below; when it is null the public link is the key.
                var download_url = AgentContext.ApiClient.File.GetInternalDownloadUrl(Group.Id);

                /* PATH */
                string? cache_path;
                {
                    // The switch below sets the paths. With a cache root, a cache hit reuses the
                    // cached file and records the download URL text as cache_path, while a miss
                    // writes to root/fs_name and records that same path. Without a root, a new
                    // temp file is used and cache_path stays null.
                    var file_path        = default(string?);
                    var force_overwrite  = false;

                    /* CACHE ENTRY URL EXISTS */
                    (file_path, cache_path) = Include_DocumentContent_CachePath switch
                    {
                        { CacheRootPath: { } root_path } => AgentContext.Cache.TryGetValue(download_url ?? Group.Public_Link, out var cached_path)
                            ? (cached_path, $"{download_url}")
                            : (Path.Combine(root_path, fs_name), Path.Combine(root_path, fs_name)),

                        _ => (Path.GetTempFileName(), null as string),
                    };

                    /* DOWNLOAD DOCUMENT */
                    await using var output = new UniversalFileStream(file_path!, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                    {
                        // OpenOrCreate keeps existing bytes, so a non-empty file from an earlier
                        // run or a cache hit is not fetched again; a new temp file is zero-length
                        // and always downloads.
                        if (output.Length == 0 || force_overwrite)
                        {
                            // The default token means this request cannot be cancelled through the
                            // agent's token.
                            using var input     = await AgentContext.ApiClient.File.DownloadAsync(Group.Id, Token: default);
                            await input.CopyToAsync(output);
                        }
                    }
                }

                /* DOCUMENT CONTENT */
                var document_file_version = new Frame<DocumentFileVersionPacket>(Original: new()
                {
                    Status = is_closed
                                    ? PacketStatus.Archived
                                    : PacketStatus.Active,

                    Id = version_id,

                    File_Size        = Group.File_Size,
                    Updated_Timestamp = updated_date,
                    Is_Encrypted     = false,
                    Container        = { Id = document_file.Container.Id },
                    OriginalPath     = document_file.OriginalPath,
                    DocumentFile     = { Id = document_file.Id },

                    ContentFormat        = new FileFormatJson { MimeType = Group.File_Type },
                    ContentEncoding      = "binary",
                    Path_Document        = cache_path,
                    Path                 = cache_path,
                    PrimaryRelatedParent = { Id = matter_id },
                },
                Source: new()
                {
                    Content  = $"{Group.Public_Link}",
                    View_Url = GetViewUrl(Group),
                });

                // The version packet goes out before the file packet it refers to through
                // DocumentFile.Id.
                yield return CreateFile(document_file_version);
            }

            yield return CreateFile(document_file);
        }

        /* TASKS */
        if (IsEnabled(Include_TaskEntry))
        {
            foreach (var task in Group.RelatedTask)
            {
                // The factory captures the current task; TaskDate takes the due date, else the
                // creation date, and reads the related-matter and assigned-user includes to decide
                // whether those ids are set or left null.
                var task_record = CreateFileRecord<TaskEntryRecord>((Input)=>
                {
                    return new()
                    {
                        MatterId       = IsEnabled(Include_TaskEntryRelatedMatter) ? matter_id : null,
                        ContactId      = null,
                        Description    = task.Description.Coalesce(),
                        TaskDate       = CoalesceNullable(GetDate(task.Due), GetDate(task.Created))!.Value,
                        IsCompleted    = task.Is_Completed == true,
                        CompletedDate  = CoalesceNullable(GetDate(task.Completed_On))!.Value,
                        AssignedUserId = IsEnabled(Include_TaskEntryAssignedToUser) ? GetUserId(task.Assigned_To) : null,
                    };
                });

                yield return task_record;
            }
        }

        /* MATTER CUSTOM FIELDS */
        if (IsEnabled(Include_MatterCustomFieldValue))
        {
            // Each lead date becomes a midnight-offset DateTimeOffset paired with its field id and
            // type; entries equal to FirstDateOnly are dropped, so a lead whose Medicare date is
            // FirstDateOnly gets no IsMedicare value.
            var custom_fields = new[]
            {
                (GetCustomFieldId("IsMedicare"),      new DateTimeOffset(Group.Medicare_Eligible_Date,         TimeSpan.Zero), CustomFieldType.Date),
                (GetCustomFieldId("IsMedicaid"),      new DateTimeOffset(Group.Medicaid_Eligible_Date,         TimeSpan.Zero), CustomFieldType.Date),
                (GetCustomFieldId("IsHighLiability"), new DateTimeOffset(Group.High_Liability_Determination_Date, TimeSpan.Zero), CustomFieldType.Date),
                (GetCustomFieldId("NearDeath"),       new DateTimeOffset(Group.Near_Death_Determination_Date,  TimeSpan.Zero), CustomFieldType.Date),
                (GetCustomFieldId("NetRecovery"),     new DateTimeOffset(Group.Net_Recovery_Determination_Date, TimeSpan.Zero), CustomFieldType.Date),
            }
            .Where(_ => _.Item2.IsNotNull() && !_.Item2.IsEqual(new DateTimeOffset(FirstDateOnly.DateTime, TimeSpan.Zero)))
            .ToArray();

            foreach (var (custom_field_id, custom_field_value, type) in custom_fields)
            {
                var custom_field = new MatterCustomFieldValueRecord
                {
                    MatterId = matter_id,
                    CustomFieldId = custom_field_id,
                };

                // SetValue stores the date under the value slot for the given type, here always
                // Date.
                custom_field.SetValue(type, custom_field_value);

                yield return custom_field;
            }
        }

        /* NOTES */
        if (IsEnabled(Include_MatterNote))
        {
            // Expands to four exact type strings, each base type plus its "LifeCycle: " form, e.g.
            // "General Note" and "LifeCycle: General Note".
            var note_types = new[] { /* LEGACY */ "History:General Note", /* V2 */ "General Note", }.SelectMany(_ => new[] { _, $"LifeCycle: {_}",});
            // Notes are matched by exact type; an "Email" note falls into neither list here and is
            // handled by the communications section instead.
            var Notes        = Group.RelatedNote .Where(_ => note_types.Contains(_.Type));
            var Correspondence     = Group.RelatedNote .Where(_ => _.Type == "Correspondence");
            var Messages     = Group.RelatedMessage;

            /* NOTES */
            foreach (var note in Notes.NotNull())
            {
                // Created date is the note's parsed Date, falling back to its Created value.
                var note_record = CreateFileRecord<MatterNoteRecord>((Input) =>
                {
                    return new()
                    {
                        MatterId    = matter_id,
                        DocumentId  = null,
                        Author      = null,
                        Important   = false,
                        Subject     = Html(note.Summary)?.PlainText,
                        Note        = Html(note.Body)?.PlainText,
                        NoteType    = MatterNoteType.GeneralNote,
                        CreatedDate = CoalesceNullable(GetDate(note.Date), note.Created)!.Value,
                    };
                });

                yield return note_record;
            }

            /* CORRESPONDENCE */
            foreach (var note in Correspondence)
            {
                // Correspondence keeps the same field mapping as general notes but is typed as a
                // file note.
                var note_record = CreateFileRecord<MatterNoteRecord>((Input) =>
                {
                    return new()
                    {
                        MatterId    = matter_id,
                        DocumentId  = null,
                        Author      = null,
                        Important   = false,
                        Subject     = Html(note.Summary)?.PlainText,
                        Note        = Html(note.Body)?.PlainText,
                        NoteType    = MatterNoteType.FileNote,
                        CreatedDate = CoalesceNullable(GetDate(note.Date), note.Created)!.Value,
                    };
                });

                yield return note_record;
            }

            /* MESSAGES */
            foreach (var message in Messages)
            {
                // Subject prefers the summary and falls back to the body text, and Note does the
                // reverse, so a message with only a body gets that text in both fields.
                var note_record = CreateFileRecord<MatterNoteRecord>((Input) =>
                {
                    return new()
                    {
                        MatterId    = matter_id,
                        DocumentId  = null,
                        Author      = null,
                        Important   = false,
                        Subject     = (message.Summary ?? (Html(message.Body)?.PlainText))?.Coalesce(),
                        Note        = (Html(message.Body)?.PlainText ?? (message.Summary ))?.Coalesce(),
                        NoteType    = MatterNoteType.Email,
                        CreatedDate = CoalesceNullable(GetDate(message.Date), message.Created)!.Value,
                    };
                });

                yield return note_record;
            }
        }

        /* COMMUNICATIONS */
        if (IsEnabled(Include_Communication))
        {
            var email_types = new[] { "Email", };
            // Only notes whose type is exactly "Email" become communications; Note prefers the
            // body and Subject the summary, each falling back to the other.
            foreach (var Communication in Group.RelatedNote.Where(_ => email_types.Contains(_.Type)))
            {
                var communication = CreateFileRecord<CommunicationRecord>((Input) =>
                {
                    return new()
                    {
                        Type          = CommunicationType.Email,

                        Status        = CommunicationStatus.None,
                        Priority      = CommunicationPriority.None,

                        Note          = Html(Communication.Body)?.PlainText ?? Html(Communication.Summary)?.PlainText,
                        Subject       = Html(Communication.Summary)?.PlainText ?? Html(Communication.Body)?.PlainText,

                        MatterId = matter_id,
                        Date     = CoalesceNullable(GetDate(Communication.Date), Communication.Created)!.Value,
                    };
                });

                yield return communication;
            }
        }
    }

    /// <summary>
    /// The cache is returned directly, so the token is not passed on to it.
    /// </summary>
    protected override IAsyncEnumerable<LeadDetailJson> GetItemsAsync(CancellationToken Token) => Cache;
}
