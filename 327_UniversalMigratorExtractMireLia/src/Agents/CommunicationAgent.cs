/*
 * Converts one legacy communication into a set of output records and yields the writer's result
 * for each record as it is added. Under the communication switch it writes the communication
 * itself, an ownership record for a sender with a dispatcher when the status is "READ", and one
 * participating-user record per eligible assigned user. Under the same switch it also writes extra
 * communications for matter numbers found in the memo, and team participants when a sent timestamp
 * exists. Outside that switch it writes a related-matter link with team participants for the first
 * matter, a link per attached document, and each document file with its version. DocumentsWritten
 * is shared across calls on one agent instance, so a document is written only once.
 */
using Framework.Results;
using System.Collections.Immutable;
using UniversalMigrator.Storage.Queries;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.MireLia.Legacy;
using UniversalMigrator.Extract.MireLia.Lookups;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MireLia.Agents;

internal class CommunicationAgent : Agent<Communication, Include_Any>
{
    public required Include_Communication Include_Communication { protected get; init; }
    public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }
    public required Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { protected get; init; }
    public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }
    public required Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { protected get; init; }
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
    public required UserCache_ByReferenceCode UserCache { protected get; init; }
    public required MemoCache_ByTableAndNameAndParent_Id Memos { protected get; init; }
    /// <summary>
    /// Works as a concurrent set: keys are document refs formatted as strings, and the byte value
    /// is never read. TryAdd is atomic, so even if conversions overlap, only one call claims a
    /// given document.
    /// </summary>
    private readonly System.Collections.Concurrent.ConcurrentDictionary<string, byte> DocumentsWritten = new();

    protected override async IAsyncEnumerable<object> ConvertItemAsync( Communication Input, QueryExtractorInputContext InputContext )
    {
        // The Id as text; it is the main communication's Id and the prefix of the Ids given to
        // memo-derived communications.
        var idAppend = $"{Input.Id}";

        // A deferred query, so it is re-run each time dictionary, fromUser or emailParticipants
        // enumerates it. First() throws if an assigned entry has no role refs. emailToken is null
        // when the token cannot form an indexable value.
        var participants = from communicationAssigned in Input.Assigned_Refs
                           let userReferenceCode = communicationAssigned.User_RC
                           let role = communicationAssigned.DealingOutRole_Refs.First()
                           let emailToken = IndexableValue.TryCreate( communicationAssigned.EmailToken ).TryGetValue( out var value ) ? value : null
                           select ( userReferenceCode, role, emailToken );

        if( Include_Communication.IsEnabled() )
        {
            // Groups user reference codes by role, leaving out dispatchers and entries without an
            // email token. Example: two tokened entries with the email-participants role plus one
            // dispatcher give one group, Role = email participants, Users = [both codes].
            var dictionary = from __ in participants
                             where __.role is not null and not Messaging.CommunicationDispatchers
                             where __.emailToken is not null
                             group __.userReferenceCode by __.role! into grouping
                             select new
                             {
                                 Role = grouping.Key,
                                 Users = grouping.ToImmutableArray()
                             };

            // Yields one item per cached sender that maps. Role is set only for outgoing senders:
            // among tokened participants it takes the dispatcher group and its single user
            // reference code, so Role holds a user code. Single() throws if that group has more
            // than one entry, and Role is null when no tokened dispatcher exists.
            var fromUser = from senderUser in UserCache.ByReferenceCode[Input.Sender_RC].ToAsyncEnumerable()
                           from mapped in Mapping.UserMap.TryMapUser( Input, senderUser ).Async()
                           let isOutgoing = Messaging.IsOutgoingCommunicationSender( Mapping.ExtractData.Profile, senderUser, Input )
                           let role = isOutgoing ? participants.Where( _ => _.emailToken is not null ).GroupBy( _ => _.role ).SingleOrDefault( _ => _.Key == Messaging.CommunicationDispatchers )?.Select( _ => _.userReferenceCode ).Single() : null
                           select new
                           {
                               User = mapped.ExtractValue( senderUser ),
                               Role = role,
                               IsOutgoing = isOutgoing
                           };

            // With the email-address switch on, every tokened, non-dispatcher user goes into
            // Description. With it off, only the email-participants group goes in, or an empty
            // list when that group is absent.
            var emailParticipants = Include_CommunicationParticipatingEmailAddress.IsEnabled()
                ? dictionary.SelectMany( _ => _.Users ).ToImmutableArray()
                : dictionary.SingleOrDefault( _ => _.Role == Messaging.CommunicationEmailParticipants )?.Users ?? [];

            // The memo is looked up only when Contents forms an indexable value. A null memo later
            // skips the memo-derived communications.
            var memo = IndexableValue.TryCreate( Input.Contents ).TryGetValue( out var value ) ? await Memos.ByTable.CommunicationContents.TryGetAsync( value ) : null;

            // ReferenceCode, Medium and Status are read with .Value, which throws on a null
            // nullable. SpecifyKind labels the timestamps as UTC without converting them.
            // ReceivedDateTime falls back to Sent_TS, and Kind falls back to
            // CommunicationKindCustom when ImportType or its descriptor is null.
            var completion =
                from communication in Writer.Create.Communication( new()
                {
                    Id = $"{idAppend}",
                    ReferenceCode = Input.ReferenceCode!.Value,
                    MatterReferenceCode = Input.Matter_RCs.FirstOrDefault(),
                    Subject = Input.Subject,
                    Description = [.. emailParticipants],
                    Memo = memo?.Contents,
                    VersionSequence = Input.Version_Seq,
                    Medium = Input.Medium!.Value.GetSourceDescriptor()!.Label,
                    Status = Input.Status!.Value.GetSourceDescriptor()!.Label,
                    Kind = Input.ImportType?.GetDescriptor()?.Label ?? ExtractOutputFactory.CommunicationKindCustom,
                    TransmissionDateOn = Input.Validity_Date,
                    TransmissionDateTime = DateTime.SpecifyKind( (DateTime)Input.Sent_TS, DateTimeKind.Utc ),
                    ReceivedDateTime = DateTime.SpecifyKind( (DateTime)(Input.Received_TS ?? Input.Sent_TS), DateTimeKind.Utc )
                } )
                select Writer.Add( communication );

            await foreach( var completed in completion )
            {
                yield return completed;
            }

            // Ownership is written only for senders with a role whose status descriptor name is
            // "READ". The role above is set only for outgoing senders with a dispatcher.
            var result =
                from owner in fromUser
                where owner.Role is not null
                where Input.Status?.GetDescriptor()?.Name == "READ"
                from ownership in Writer.Create.CommunicationOwnership( new()
                {
                    // The ownership points at the mapped user's reference code, not at the
                    // sender's legacy code. Its Kind comes from the extract profile.
                    CommunicationReferenceCode = Input.ReferenceCode!.Value,
                    UserReferenceCode = owner.User.Data.ReferenceCode!.Value!,
                    Kind = Mapping.ExtractData.Profile.CommunicationEntryOwnership
                } )
                select Writer.Add( ownership );

            await foreach( var completed in result )
            {
                yield return completed;
            }

            // With the email-address switch off, every assigned entry passes the role filter. With
            // it on, entries whose role is null, dispatcher or either email-participant role are
            // dropped. Each remaining entry goes through a user lookup, user mapping, email
            // address mapping and TrySoloAsync on the address token before it is selected.
            var userParticipants = from communicationAssigned in Input.Assigned_Refs.ToAsyncEnumerable()
                                   let role = communicationAssigned.DealingOutRole_Refs.First()
                                   where role is not (null or Messaging.CommunicationDispatchers or (Messaging.CommunicationEmailParticipants or Messaging.CommunicationEmailParticipants_AccessOnly))
                                             || !Include_CommunicationParticipatingEmailAddress.IsEnabled()
                                   from user in UserCache.ByReferenceCode[communicationAssigned.User_RC].TryGetAsync()
                                   from mapped in Mapping.UserMap.TryMapUser( Input, user ).Async()
                                   from addresses in Mapping.EmailReferenceMap.TryMapEmailReferenceAddressesAsync( "level5.Users", user, mapped ).Async()
                                   from address in addresses.AddressToken.TrySoloAsync()
                                   select ( user, address, role );

            await foreach( var communicationUser in userParticipants )
            {
                // The switch is checked inside the loop, so the lookups and mappings above still
                // run when it is off; only the writes are skipped.
                if( Include_CommunicationParticipatingUser.IsEnabled() )
                {
                    // Convert turns the legacy role into the profile's role. Dispatchers become
                    // the profile's dispatchers, and both email-participant roles become the
                    // profile's email participants.
                    var completedParticipant =
                        from communicationUserParticipant in Writer.Create.CommunicationParticipatingUser( new()
                        {
                            CommunicationReferenceCode = Input.ReferenceCode!.Value,
                            UserReferenceCode = communicationUser.user.ReferenceCode!.Value,
                            Role = communicationUser.role!.Convert( Messaging.CommunicationDispatchers, Mapping.ExtractData.Profile.CommunicationDispatchers, new()
                            {
                                [Messaging.CommunicationEmailParticipants] = Mapping.ExtractData.Profile.CommunicationEmailParticipants,
                                [Messaging.CommunicationEmailParticipants_AccessOnly] = Mapping.ExtractData.Profile.CommunicationEmailParticipants
                            } ),
                            EmailMessage = communicationUser.address
                        } )
                        select Writer.Add( communicationUserParticipant );

                    await foreach( var completed in completedParticipant )
                    {
                        yield return completed;
                    }
                }
            }

            // Each prefix is searched for in the memo text, giving at most one extra communication
            // per prefix.
            var constants = new[]
            {
                CommunicationRelatedMatterAgent.Part1,
                CommunicationRelatedMatterAgent.Part2
            };

            if( memo is not null )
            {
                foreach( var item in constants )
                {
                    // The text after the prefix becomes the new reference code through int.Parse,
                    // which throws if that text is not an integer. For Id 42 the new Id is "42-"
                    // followed by the prefix's hexadecimal form, so the two prefixes never share
                    // an Id.
                    var infoResult =
                        from info in memo.Contents.PrefixedBy( item ).TryGetAndRemainderAsync( Input.ToGraph() )
                        from communication in Writer.Create.Communication( new()
                        {
                            Id = $"{idAppend}-{item.ToHexadecimal()}",
                            ReferenceCode = int.Parse( info.value ),
                            Subject = $"Matter {info.value} in {info.heading}"
                        } )
                        select Writer.Add( communication );

                    await foreach( var completed in infoResult )
                    {
                        yield return completed;
                    }
                }
            }

            // Team participants for the communication are written only when a sent timestamp
            // exists. One record is written per extract team whose source code passes the
            // communication switch.
            if( Input.Sent_TS is { } timestamp )
            {
                {
                    foreach( var team in Mapping.ExtractData.Teams )
                    {
                        var includeTeam = Include_Communication.IsEnabled( team.SourceCode );

                        if( !includeTeam )
                        {
                            continue;
                        }

                        var completedParticipant =
                            from communicationTeamParticipant in Writer.Create.CommunicationParticipatingTeam( new()
                            {
                                CommunicationReferenceCode = Input.ReferenceCode!.Value,
                                TeamCode = team.Code,
                                Role = Mapping.ExtractData.Profile.CommunicationExportParticipants,
                                PrimarilyForParticipants = true
                            } )
                            select Writer.Add( communicationTeamParticipant );

                        await foreach( var completed in completedParticipant )
                        {
                            yield return completed;
                        }
                    }
                }
            }
        }

        // This block does not depend on the communication switch; it needs only a first matter
        // code and the related-matter switch.
        if( Input.Matter_RCs.FirstOrDefault() is { } matterReferenceCode && Include_CommunicationRelatedMatter.IsEnabled() )
        {
            {
                var completedRelated =
                    from communicationRelated in Writer.Create.CommunicationRelatedMatter( new()
                    {
                        CommunicationReferenceCode = Input.ReferenceCode!.Value,
                        Role = Mapping.ExtractData.Profile.CommunicationExportParticipants,
                        MatterReferenceCode = matterReferenceCode
                    } )
                    select Writer.Add( communicationRelated );

                await foreach( var completed in completedRelated )
                {
                    yield return completed;
                }
            }

            // These team records carry PrimarilyForParticipants = false. A team that passes both
            // switches therefore gets two participant records for one communication, one with true
            // and one with false.
            foreach( var team in Mapping.ExtractData.Teams )
            {
                var include = Include_CommunicationRelatedMatter.IsEnabled( team.SourceCode );

                if( !include )
                {
                    continue;
                }

                var completedParticipant =
                    from communicationTeamParticipant in Writer.Create.CommunicationParticipatingTeam( new()
                    {
                        CommunicationReferenceCode = Input.ReferenceCode!.Value,
                        TeamCode = team.Code,
                        Role = Mapping.ExtractData.Profile.CommunicationExportParticipants,
                        PrimarilyForParticipants = false
                    } )
                    select Writer.Add( communicationTeamParticipant );

                await foreach( var completed in completedParticipant )
                {
                    yield return completed;
                }
            }
        }

        // Each link Id joins the document ref with the communication Id, so every communication
        // gets its own link. All links point at the same "{document}-DocumentFile" Id that the
        // file below is written under.
        foreach( var documentFileId in Input.Document_Refs )
        {
            if( !Include_CommunicationRelatedDocumentFile.IsEnabled() )
            {
                continue;
            }

            var result =
                from communicationRelated in Writer.Create.CommunicationRelatedDocumentFile( new()
                {
                    CommunicationReferenceCode = Input.ReferenceCode!.Value,
                    DocumentFileId = $"{documentFileId}-DocumentFile",
                    Id = $"{documentFileId}-ExtractedCommunication-{Input.Id}",
                } )
                select Writer.Add( communicationRelated );

            await foreach( var completed in result )
            {
                yield return completed;
            }
        }

        // A document that several communications list is written once, by the first; each keeps
        // its own link above.
        foreach( var document in Input.Document_Refs )
        {
            // The document is marked before either switch is checked, so a document reached while
            // both switches are off is still claimed and skipped later.
            if( !DocumentsWritten.TryAdd( $"{document}", 0 ) ) continue;
            if( Include_DocumentFile.IsEnabled() )
            {
                var completion =
                    from documentFile in Writer.Create.DocumentFile( new()
                    {
                        Id = $"{document}-DocumentFile",
                        Name = document.Document.Name,
                        ContentType = document.Document.MimeType,
                        Description = document.Document.Description,
                        IsMemo = false
                    } )
                    select Writer.Add( documentFile );

                await foreach( var completed in completion )
                {
                    yield return completed;
                }
            }

            // Each document gets a single version, numbered "1" and marked current. The cast
            // throws InvalidCastException when BytesStream is not a MemoryStream.
            if( Include_DocumentFileVersion.IsEnabled() )
            {
                var completion =
                    from documentFileVersion in Writer.Create.DocumentFileVersion( new()
                    {
                        DocumentFileId = $"{document}-DocumentFile",
                        VersionNumber = "1",
                        IsCurrent = true,
                        Content = (MemoryStream)document.Document.BytesStream
                    } )
                    select Writer.Add( documentFileVersion );

                await foreach( var completed in completion )
                {
                    yield return completed;
                }
            }
        }
    }
}
