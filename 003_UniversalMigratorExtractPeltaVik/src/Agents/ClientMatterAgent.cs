/*
 * Turns the cached client/matter CSV rows into contact, matter and error frames for the extraction
 * pipeline. GetItemsAsync reads Cache.Values once for each enabled include and emits every contact
 * before any matter. ConvertItemAsync then passes each yielded object on unchanged. The two
 * includes are checked separately, so either section can run alone, and with both disabled nothing
 * is produced.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Csv.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeltaVik.Agents;

/// <summary>
/// Produces contact and/or matter packets from the client/matter export.  Matters that 
/// share an id with an earlier matter are given a new id and reported as errors.
/// </summary>
internal class ClientMatterAgent : Agent<object, Include_Any>
{
    public required Include_Contact Include_Contact { protected get; init; }

    public required Include_Matter Include_Matter { protected get; init; }

    public required ClientMatterCsvCache Cache { protected get; init; }

    /// <summary>
    /// The items arrive already built as frames, so conversion yields the input as is, one output
    /// per input.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
    {
        yield return Input;
    }

    protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
    {
        if (Include_Contact.IsEnabled())
        {
            // The export repeats a client on each of its matter rows, so grouping by Client_Id and
            // keeping the first row gives one contact per client. Later rows with the same id are
            // dropped without an error, even when their name or display number differs.
            foreach (var Client in (from x in Cache.Values group x by x.Client_Id into G select G.First()).ToList())
            {
                // ParseName splits the full name into a kind and name parts, and both the parts
                // and the unsplit name are stored on the contact.
                ContactPacket.ParseName(Client.Client_FullName, out var Kind, out var Prefix, out var FirstName, out var MiddleName, out var LastName, out var Suffix);

                yield return new Frame<ContactPacket>
                {
                    Original =
                    {
                        Id = Client.Client_Id
                            , Kind = Kind
                            , ReferenceCode = Client.Client_DisplayNumber
                            , FullName = Client.Client_FullName

                            , Prefix = Prefix
                            , FirstName = FirstName
                            , MiddleName = MiddleName
                            , LastName = LastName
                            , Suffix = Suffix
                    }
                }
                .Create();
            }
        }

        if (Include_Matter.IsEnabled())
        {
            foreach (var G in Cache.Values.GroupBy(x => x.Matter_Id))
            {
                // Within a group the first row keeps its id and every later row gets a derived
                // one. For example, with three rows whose Matter_Id is 7, index 0 stays 7. Indexes
                // 1 and 2 get ids aggregated from 7, the duplicate marker and "1" or "2", and each
                // is preceded by an error frame.
                foreach (var (i, matter) in G.WithIndexes())
                {
                    var MatterId = matter.Matter_Id;
                    var Comment = Present.Removed();

                    if (i > 0)
                    {
                        // The index part keeps the derived ids distinct when one id is repeated
                        // more than twice.
                        MatterId = Frame.AggregateId([MatterId, Present.Duplicate(), $"{i}"]);
                        Comment = Present.RemovedBecauseOfDuplicate();

                        // The error records the surviving id as Parent and the renamed id as
                        // Child, so the rename can be traced.
                        yield return new Frame<ErrorPacket>
                        {
                            Original =
                            {
                                Id = Frame.RandomId()
                                    , Subject = Present.DuplicateMatterIdSubject()
                                    , Description = Comment

                                    , Parent = PolymorphicIds.From(matter.Matter_Id, MigrationDbContextTables.MatterPacket)
                                    , Child = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket)
                            }
                        }
                        .Create();
                    }

                    // Every row yields a matter, duplicates included; the only difference is
                    // whether the warning comment cites the duplicate.
                    yield return new Frame<MatterPacket>
                    {
                        Comment = FrameComments.Warning(Comment)

                            , Original =
                            {
                                Id = MatterId
                                    , ReferenceCode = matter.Matter_DisplayNumber
                                    , Description = matter.Matter_Description

                                    , ClientContact = { Id = matter.Client_Id }
                                    , PracticeArea = { Id = matter.Matter_Type }
                            }
                    }
                    .Create();
                }
            }
        }
    }
}
