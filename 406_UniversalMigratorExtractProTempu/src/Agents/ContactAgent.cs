/*
 * Turns each contact record from a cache into a stream of migration packets: the contact itself,
 * its postal addresses, phone numbers, email, web address, custom field values, documents found
 * under a folder on disk, and notes. GetItemsAsync supplies the records and ConvertItemAsync
 * expands one record at a time. Each kind of output is switched by its own Include_ setting,
 * checked for every contact. Child packets link back to the contact through a parent id built from
 * the contact id and the contact packet table name. Their own ids combine the contact id with a
 * per-slot key, so several slots of one kind do not collide.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Folder;
using UniversalMigrator.Extract.ProTempus.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ProTempus.Agents;

/// <summary>
/// Both members are overrides of the generic Agent base: one yields Contact items, the other maps
/// each item to any number of output objects.
/// </summary>
internal class ContactAgent : Agent<Contact, Include_Any>
{
    /// <summary>
    /// These are required init-only settings, so every one must be given when the agent is
    /// constructed. Only this class and subclasses can read them.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

    public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }

    public required Include_ContactNote Include_ContactNote { protected get; init; }

    /// <summary>
    /// Holds the contact records to convert. GetItemsAsync hands it out directly as the item
    /// stream.
    /// </summary>
    public required ContactCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact Input, QueryExtractorInputContext InputContext)
    {
        // The contact id serves as the contact packet id and as the prefix of every child id.
        // parent_type names the contact packet table for child parent links.
        string source_id = Input.Id;
        string parent_type = MigrationDbContextTables.ContactPacket;
        if (Include_Contact.IsEnabled())
        {
            string first = Input.Name_First,
                middle = Input.Name_Middle,
                last = Input.Name_Last,
                name = TmpStrings.UnknownName;
            ContactPacketKind kind = ContactPacketKinds.Person;
            // When first and middle names are both blank, the record counts as an organization.
            // Its full name becomes the joined non-blank parts, and all three person-name fields
            // get the unknown placeholder. For example, first "", middle "", last "Acme" gives
            // kind Organization, name "Acme", and placeholder first, middle and last. Otherwise
            // kind stays Person and the full name stays the placeholder.
            if (first.IsBlank() && middle.IsBlank())
            {
                kind = ContactPacketKinds.Organization;
                name = new[] { first, middle, last }.WhereIsNotBlank().JoinSpace();
                first = TmpStrings.UnknownName;
                middle = TmpStrings.UnknownName;
                last = TmpStrings.UnknownName;
            }
            yield return new Frame<ContactPacket>
            {
                Original =
                {
                    Id = source_id,
                    Kind = kind,
                    FullName = name,
                    FirstName = first,
                    MiddleName = middle,
                    LastName = last,
                    Title = Input.Title,
                },
            }.Create();
        }

        if (Include_ContactPostalAddress.IsEnabled())
        {
            // Home and Work each get a packet, keyed by a distinct type id so both can exist for
            // one contact. Only Street1 is passed as a street line. Whether a packet is produced
            // for an empty slot is left to CreateIfValid.
            foreach (var address in new (ContactAddress Source, string Type, AddressPacketLocation Location)[]
            {
                (Input.Address_Home, TmpStrings.AddressHomeId, AddressPacketLocations.Home),
                (Input.Address_Work, TmpStrings.AddressWorkId, AddressPacketLocations.Work)
            })
            {
                yield return PostalAddressPackets.WithStreets(new Frame<PostalAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(source_id, address.Type),
                        Location = address.Location,
                        IsPrimary = address.Source.IsPrimary,
                        City = address.Source.City,
                        Region = address.Source.Region,
                        PostalCode = address.Source.PostalCode,
                        Parent = PolymorphicIds.From(source_id, parent_type),
                    }
                }, [address.Source.Street1]).CreateIfValid();
            }
        }

        if (Include_ContactPhoneNumber.IsEnabled())
        {
            // There are seven phone slots. Fax maps to Work with the Fax kind, pager to Mobile
            // with the Other kind, and the rest to the Sms kind. The loop variable holds a phone
            // number despite its name.
            foreach (var address in new (string? Source, string Type, AddressPacketLocation Location, PhoneAddressPacketKind Kind)[]
            {
                (Input.Phone_Cell, TmpStrings.PhoneCellId, AddressPacketLocations.Mobile, PhoneAddressPacketKinds.Sms),
                (Input.Phone_Fax, TmpStrings.PhoneFaxId, AddressPacketLocations.Work, PhoneAddressPacketKinds.Fax),
                (Input.Phone_Home, TmpStrings.PhoneHomeId, AddressPacketLocations.Home, PhoneAddressPacketKinds.Sms),
                (Input.Phone_Other1, TmpStrings.PhoneOther1Id, AddressPacketLocations.Other, PhoneAddressPacketKinds.Sms),
                (Input.Phone_Other2, TmpStrings.PhoneOther2Id, AddressPacketLocations.Other, PhoneAddressPacketKinds.Sms),
                (Input.Phone_Pager, TmpStrings.PhonePagerId, AddressPacketLocations.Mobile, PhoneAddressPacketKinds.Other),
                (Input.Phone_Work, TmpStrings.PhoneWorkId, AddressPacketLocations.Work, PhoneAddressPacketKinds.Sms),
            })
            {
                yield return new Frame<PhoneAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(source_id, address.Type),
                        Kind = address.Kind,
                        Location = address.Location,
                        PhoneNumber = address.Source,
                        Parent = PolymorphicIds.From(source_id, parent_type),
                    }
                }.CreateIfValid();
            }
        }

        if (Include_ContactEmailAddress.IsEnabled())
        {
            // The email packet uses the bare contact id rather than an aggregated one. This works
            // because there is only one email slot per contact.
            yield return new Frame<EmailAddressPacket>
            {
                Original =
                {
                    Id = source_id,
                    Location = AddressPacketLocations.Neither,
                    Value = Input.Email,
                    Parent = PolymorphicIds.From(source_id, parent_type),
                }
            }.CreateIfValid();
        }

        if (Include_ContactWebAddress.IsEnabled())
        {
            // Like email, the single web address uses the bare contact id.
            yield return new Frame<WebAddressPacket>
            {
                Original =
                {
                    Id = source_id,
                    Value = Input.URL,
                    Parent = PolymorphicIds.From(source_id, parent_type),
                }
            }.CreateIfValid();
        }

        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            // There are four generic custom slots plus the date of birth, converted to a string
            // first. The value id includes the contact id, but the definition id is built from the
            // parent type and field name only. So every contact's value for one field points at
            // the same shared definition.
            foreach (var custom in new (string Name, string? Value)[]
            {
                (ContactCustom_1, Input.Custom1),
                (ContactCustom_2, Input.Custom2),
                (ContactCustom_3, Input.Custom3),
                (ContactCustom_4, Input.Custom4),
                (CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldValuePacket.StringValue(Input.DateOfBirth)),
            })
                yield return new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(source_id, parent_type, custom.Name),
                        Value = custom.Value,
                        Parent = PolymorphicIds.From(source_id, parent_type),
                        CustomFieldDefinition =
                        {
                            Id = Frame.AggregateId(parent_type, custom.Name)
                        },
                    }
                }.CreateIfValid();
        }

        // Document traversal runs only when a folder path is given, regardless of the document
        // include settings, which are passed on to the traversal. Note-related settings and the
        // communication id are null here. Its outputs are forwarded unchanged, and it receives the
        // input context's cancellation token.
        if (Input.Document_Path.IsNotBlank())
        {
            foreach (var output in new TraverseFileSystem
            {
                SourcePath = Input.Document_Path,
                SourcePath_Note = null,
                IdPrefix = source_id,
                Status = PacketStatus.Default,
                Include_DocumentFolder = Include_DocumentFolder,
                Include_DocumentFile = Include_DocumentFile,
                Include_DocumentFileVersion_Latest = Include_DocumentFileVersion_Latest,
                Include_DocumentFileNote = null,
                Include_DocumentFolderNote = null,
                Include_CommunicationRelatedDocumentFile = null,
                CommunicationId = null,
                ParentId = source_id,
                ParentType = parent_type,
                DocumentCategoryId = TmpStrings.UnknownName,
                RelativePath = ImmutableList.Create<string>(),
                IfRootIsFolderAppendPath = [],
                IfRootIsFolderAppendName = false,
            }.Expand(InputContext.Token))
                yield return output;
        }

        // An RTF note file inside the contact's document folder becomes a note packet. Read
        // failures are caught and kept rather than thrown, so one bad file does not stop the rest
        // of the contact's output.
        if (Include_ContactNote.IsEnabled() && Input.Document_Path.IsNotBlank())
        {
            const string source_path = TmpStrings.ContactNotePath;
            var path = new[] { Input.Document_Path, source_path }.JoinPath();

            Exception? caught = null;
            TextMember data = new();
            DateTimeOffset? created = null;
            DateTimeOffset? updated = null;

            try
            {
                // If the file is absent, data stays empty and no note packet is produced below.
                if (Path.Exists(path))
                {
                    string content = await File.ReadAllTextAsync(path).DefaultAwait();
                    data = TextMember.FromRtf(content);

                    // Timestamps are taken only after a successful read, and they become the
                    // note's created and updated times.
                    FileInfo input_info = new(path);
                    created = input_info.CreationTimeUtc;
                    updated = input_info.LastWriteTimeUtc;
                }
            }
            catch (Exception caught_) { caught_.Ignore(); caught = caught_; }

            // Any caught exception is turned into error outputs before the note, and the same
            // exception is attached to the note's status.
            foreach (var error in caught.FromExceptions(source_id, parent_type)) yield return error;

            if (data.IsNotBlank())
                yield return new Frame<NotePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(source_id, source_path),
                        Description = data,
                        Parent = PolymorphicIds.From(source_id, parent_type),
                        Created = {  At = created, },
                        Updated = {  At = updated, },
                    }
                }.Create().WithStatus(caught);
        }
        // This is a second, independent note built from the record's Notes text. It uses its own
        // id key and does not depend on the document path, so one contact can yield two notes.
        if (Include_ContactNote.IsEnabled())
        {
            yield return new Frame<NotePacket>
            {
                Original =
                {
                    Id = Frame.AggregateId(source_id, TmpStrings.ContactContents_Id),
                    Description = TextMember.FromText(Input.Notes),
                    Parent = PolymorphicIds.From(source_id, parent_type),
                }
            }.CreateIfValid();
        }
    }
    /// <summary>
    /// The cache is returned as-is, and the token is not passed to it.
    /// </summary>
    protected override IAsyncEnumerable<Contact> GetItemsAsync(CancellationToken Token) => Cache;
}
