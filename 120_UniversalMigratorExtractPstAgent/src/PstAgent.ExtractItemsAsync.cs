/*
 * Walks a PST object tree recursively and turns each object into storage packets.
 * ExtractItemsAsync checks the runtime type of the context's value and queues one lazy extractor
 * stream per enabled include option. For folders it also queues a recursive stream per child, each
 * with a copied context carrying the extended folder path, object path and parent link. The queued
 * streams are then drained one after another, so output follows queue order, and errors they
 * report are turned into error packets instead of propagating. The calendar extractors build
 * packets from one appointment and link participant packets back to the entry by id.
 */
using Independentsoft.Pst;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Pst.Agents;

/// <summary>
///     A migration agent handling PST files or folders that contain PST files.
/// </summary>
internal partial class PstAgent
    : Agent<object, Include_Any>
{
    /// <summary>
    ///     Iterates all items and folders in an folder.
    /// </summary>
    public async IAsyncEnumerable<Object> ExtractItemsAsync(PstAgentContext Context, CancellationToken Token)
    {
        // Streams are only collected here and enumerated in the final loop. For a folder, its
        // document-folder packet therefore comes before the subtrees of its children, which follow
        // in the order GetChildren returns them.
        List<IAsyncEnumerable<Object>> Children = [];

        // The type checks run in order, so a value matching an earlier pattern never reaches a
        // later branch. The Item branch takes only values that matched none of the types before
        // it.
        if (Context.Value is Folder Folder)
        {
            if (Include_DocumentFolder.IsEnabled())
            {
                Children.Add(Extract_DocumentFolderAsync(Context, Folder, Context.FolderPath));
            }

            foreach (var Child in Folder.GetChildren().WithGracefulCancellation(Token))
            {
                // Non-folder children keep the parent's folder path unchanged; only a child folder
                // adds a segment.
                var FolderPath = Context.FolderPath;
                if (Child is Folder ChildFolder)
                {
                    // Fallback folder id is built from the child folder's own Id, so unnamed
                    // children of one folder get distinct path segments.
                    var FolderPublicId = $"{nameof(PST)}{Id_Separator}{ChildFolder.Id}";
                    var Paths = new[]
                    {
                        ChildFolder.DisplayName,
                        FolderPublicId,
                    };
                    // A blank display name falls through to the generated id. A child folder named
                    // "Inbox" adds "Inbox", while one with a blank name and Id 42 adds "PST",
                    // Id_Separator and "42".
                    var Id = Paths.WhereIsNotBlank().Coalesce();
                    FolderPath = FolderPath.Add(Id);
                }

                // The with expression copies the context, so each sibling starts from the same
                // unmodified parent context. Children are linked to this folder as a document
                // folder through the id GetId derives for it.
                var ChildContext = Context with
                {
                    Value = Child,
                    ObjectPath = Context.ObjectPath.Add(Child),
                    FolderPath = FolderPath,
                    Parent_Id = GetId(Context, Folder, []),
                    Parent_Type = MigrationDbContextTables.DocumentFolderPacket,
                };

                // The recursive call only creates a stream; the subtree is not read until the
                // draining loop below reaches it.
                Children.Add(ExtractItemsAsync(ChildContext, Token));
            }
        }
        else if (Context.Value is Independentsoft.Pst.Task Task)
        {
            if (Include_TaskEntry.IsEnabled())
            {
                Children.Add(Extract_TaskEntryAsync(Context, Task));
            }
        }
        else if (Context.Value is Note Entry)
        {
            if (Include_DocumentFolderNote.IsEnabled())
            {
                Children.Add(Extract_NoteAsync(Context, Entry));
            }
        }
        else if (Context.Value is Contact Contact)
        {
            if (Include_Contact.IsEnabled())
            {
                Children.Add(Extract_ContactAsync(Context, Contact));
            }
            if (Include_ContactEmailAddress.IsEnabled())
            {
                Children.Add(Extract_ContactEmailAsync(Context, Contact));
            }
            if (Include_ContactWebAddress.IsEnabled())
            {
                Children.Add(Extract_ContactWebAsync(Context, Contact));
            }
            if (Include_ContactPhoneNumber.IsEnabled())
            {
                Children.Add(Extract_ContactPhoneAsync(Context, Contact));
            }
            if (Include_ContactPostalAddress.IsEnabled())
            {
                Children.Add(Extract_ContactPostalAsync(Context, Contact));
            }
            if (Include_ContactCustomFieldValue.IsEnabled())
            {
                Children.Add(Extract_ContactCustomFieldValueAsync(Context, Contact));
            }
        }
        else if (Context.Value is Appointment Appointment)
        {
            if (Include_CalendarEntry.IsEnabled())
            {
                Children.Add(Extract_CalendarEntryAsync(Context, Appointment));
            }
            if (Include_CalendarEntryParticipatingEmailAddress.IsEnabled())
            {
                Children.Add(Extract_CalendarEntryParticipatingEmailAsync(Context, Appointment));
            }
        }
        else if (Context.Value is Independentsoft.Pst.Document Document)
        {
            // One document-file extractor serves both the plain file option and the latest-version
            // option.
            if (Include_DocumentFile.IsEnabled() || Include_DocumentFileVersion_Latest.IsEnabled())
            {
                Children.Add(Extract_DocumentFileAsync(Context, Document));
            }
        }
        else if (Context.Value is Item Item)
        {
            var Type = Item.GetType();
            // Every item that is not a Message is flagged. The flag still lets the extraction
            // below run, so such items are both reported and extracted.
            var State = true;
            if (Item is Message)
            {
                State = false;
            }

            if (State)
            {
                // This error packet records the item's message class and full type name, falling
                // back to NotAvailable. It is yielded directly, ahead of every queued stream for
                // the item.
                var Source = new Storage.Frame<Storage.ErrorPacket>
                {
                    Original =
                {
                    Id          = Storage.Frame.RandomId(),
                    Kind        = PST_Error_Communication_MessageClass,
                    Subject     = Item.MessageClass ?? NotAvailable,
                    Description = Type.GetFriendlyNameFull() ?? NotAvailable,
                },
                };
                var Packet = Source.Create();
                yield return Packet;
            }

            if (Include_Communication.IsEnabled())
            {
                Children.Add(Extract_CommunicationAsync(Context, Item));
            }
            if (Include_CommunicationParticipatingEmailAddress.IsEnabled())
            {
                Children.Add(Extract_CommunicationParticipatingEmailAddressAsync(Context, Item));
            }
            if (Include_DocumentFile.IsEnabled() || Include_DocumentFileVersion_Latest.IsEnabled())
            {
                Children.Add(Extract_DocumentFileAsync(Context, Item));
            }
            if (Include_CommunicationRelatedDocumentFile.IsEnabled())
            {
                Children.Add(Extract_CommunicationDocumentAsync(Context, Item));
            }
        }

        foreach (var Child in Children.WithGracefulCancellation(Token))
        {
            // Each element arrives as an error/value pair. An error is expanded into packets and
            // yielded in place, so a failing extractor shows up in the output rather than being
            // thrown out of this method.
            await foreach (var Result in Child.WithExceptions().WithGracefulCancellation(Token).DefaultAwait())
            {
                var (Error, Message) = Result;
                if (Error is not null)
                {
                    var Packets = Storage.Frame.FromExceptions(Error);
                    foreach (var Packet in Packets)
                    {
                        yield return Packet;
                    }
                }
                else
                {
                    yield return Message!;
                }
            }
        }
    }

    /// <summary>
    /// Runs without awaiting anything and yields exactly one packet for the appointment, with its
    /// subject, HTML body, plain description and the metadata added by WithMeta.
    /// </summary>
    async IAsyncEnumerable<Object> Extract_CalendarEntryAsync(PstAgentContext Context, Appointment Input)
    {
        var Id = GetId(Context, Input, []);
        var Subject = GetSubject(Input);
        // Interpolation turns a null BodyHtml into an empty string, so Html is never null.
        var Html = $"{Input.BodyHtml}";
        var Text = GetDescription(Input);
        var Source = new Storage.Frame<Storage.CalendarEntryPacket>
        {
            Original =
            {
                Id          = Id,
                Subject     = Subject,
                Description =
                {
                    Html = Html,
                    Text = Text,
                },
            },
        }.WithMeta(Context, Input);
        var Packet = Source.Create();
        yield return Packet;
    }

    /// <summary>
    /// Yields one packet per participant; an appointment without participants yields nothing.
    /// </summary>
    async IAsyncEnumerable<Object> Extract_CalendarEntryParticipatingEmailAsync(PstAgentContext Context, Appointment Input)
    {
        var Participants = Input.GetParticipants();

        foreach (var (Index, Participant) in Participants.WithIndexes())
        {
            // Appending the participant index keeps ids distinct within one appointment. The
            // CalendarEntry id below uses the same GetId call as Extract_CalendarEntryAsync, so
            // each participant refers to that entry's packet.
            var Id = GetId(Context, Input, [$"{Index}"]);
            var Source = new Storage.Frame<Storage.CalendarEntryParticipatingEmailAddressPacket>
            {
                Original =
                {
                    Id            = Id,
                    CalendarEntry =
                    {
                        Id = GetId(Context, Input, []),
                    },
                    Participant   =
                    {
                        Email = Participant.Email,
                        Name  = Participant.Name,
                    },
                },
            };
            var Packet = Source.Create();
            yield return Packet;
        }
    }
}
