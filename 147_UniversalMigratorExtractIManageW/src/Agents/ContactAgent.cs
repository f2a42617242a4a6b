/*
 * Turns each record from the Custom1ApiCache into at most one ContactPacket frame. GetItemsAsync
 * hands the cache itself over as the item source. ConvertItemAsync then maps one record at a time,
 * and yields nothing when the contact include is disabled.
 */
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.IManageWork.Caching;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.IManageWork.Agents
{
    internal class ContactAgent
        : Agent<CustomJson,
                Include_Any>
    {
        public required Include_Contact Include_Contact { protected get; init; }

        public required Custom1ApiCache Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomJson Input,
                                                                 QueryExtractorInputContext InputContext,
                                                                 AgentContext Context)
        {
            // The contact Id is derived before the include check, so it is computed even for
            // records that produce no frame.
            var Id = AgentHelpers.GetContactId_FromCustom1(Input.Id);

            if (Include_Contact.IsEnabled())
            {
                // Description is split into kind and name parts, while FullName keeps the whole
                // text, or an empty string when Description is null.
                ContactPacket.ParseName(Input.Description, out var Kind,
                                        out var Prefix, out var First_Name, out var Middle_Name, out var Last_Name, out var Suffix);

                // A record whose Enabled flag is false still yields a frame, marked Deleted rather
                // than skipped, while a null Id throws because ReferenceCode must be set.
                var Frame1 = new Frame<ContactPacket>
                {
                    Original = {
                        Status = (Input.Enabled ? PacketStatus.Original : PacketStatus.Deleted),
                        Id = Id,
                        Kind = Kind,
                        ReferenceCode = Input.Id ?? throw new InvalidOperationException(), // NRT
                        FullName = Input.Description ?? "",
                        Prefix = Prefix,
                        FirstName = First_Name,
                        MiddleName = Middle_Name,
                        LastName = Last_Name,
                        Suffix = Suffix,
                    },
                    Source = {
                        Content = AgentHelpers.Serialize(Input),
                        View_Url = GetViewUrl(Input),
                    },
                };
                // One packet is yielded per record while the include is enabled.
                yield return Frame1.Create();
            }
        }

        /// <summary>
        /// The cache object is returned as the sequence itself, and Token is not used here.
        /// </summary>
        protected override IAsyncEnumerable<CustomJson> GetItemsAsync(CancellationToken Token)
        {
            return Cache;
        }
    }
}
