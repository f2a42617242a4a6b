/*
 * Base for extractors that turn an email source into a flat list of storage frames. Subclasses
 * parse the stream in ExtractInternal, and the stream Extract then runs FixParticipants over that
 * result. The file-path Extract opens the file and hands the stream to the stream Extract. Any
 * failure during that call gives an empty list rather than an exception.
 */
using System.Collections.Immutable;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Transform.Email
{
    public abstract class CommunicationExtractor : DisplayClass
    {
        /// <summary>
        /// Bracket pairs that FixParticipants removes from a display name where they surround the
        /// recovered address.
        /// </summary>
        private static ImmutableArray<(string Prefix, string Suffix)> Markers { get; } =
         [("<", ">"), ("[", "]"), ("(", "(")];
        /// <summary>
        /// In this code it is called only from the stream Extract, so the participant fix-up always
        /// runs on its result.
        /// </summary>
        protected abstract List<Frame> ExtractInternal(Stream Input, string Communication_Id);
        public virtual List<Frame> Extract(string FileName, string Communication_Id)
        {
            var ret = new List<Frame>();
            try
            {
                using var fsInput = File.OpenRead(FileName);
                ret = Extract(fsInput, Communication_Id);
            }
            catch (Exception Ex)
            {
                // Any exception, such as a missing file or a parse failure, is swallowed, and the
                // empty list created above is returned.
                Ex.Ignore();
            }
            return ret;
        }

        private static void FixParticipants(List<Frame> ret)
        {
            foreach (var Participant_Entry in ret.OfType<Frame<CommunicationParticipatingEmailAddressPacket>>())
            {
                var duplicate_entries = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
                // Only entries whose name equals their email exactly (case-sensitive ==) are
                // repaired, so the set holds at most one item.
                if (Participant_Entry.Original.Participant.Email == Participant_Entry.Original.Participant.Name)
                    duplicate_entries.Add(Participant_Entry.Original.Participant.Email);
                if (0 < duplicate_entries.Count)
                {
                    var Name = Participant_Entry.Original.Participant.Name;
                    var Email = Participant_Entry.Original.Participant.Email;
                    foreach (var duplicate_entry in duplicate_entries)
                    {
                        var candidate = duplicate_entry.Parse().AsEmailAddresses().GetValue().FirstOrDefault();
                        if (null != candidate)
                        {
                            Email = candidate.Address;
                            // Example: both fields hold 'Team <A>' and the first parsed address is
                            // A. Email becomes A, and removing '<A>' leaves 'Team ', which is
                            // trimmed below to 'Team'. With no parsed address, both fields keep
                            // their values apart from the trim.
                            Name = duplicate_entry;
                            foreach (var (prefix, suffix) in Markers)
                                Name = Name.Replace(prefix + Email + suffix, String.Empty, StringComparison.InvariantCultureIgnoreCase);
                        }
                    }
                    Name = Name.Trim();
                    Participant_Entry.Original.Participant.Name = Name;
                    Participant_Entry.Original.Participant.Email = Email;
                }
            }
        }
        public List<Frame> Extract(Stream Input, string Communication_Id, bool ShouldCopySourceToDest = true)
        {
            var ret = ExtractInternal(Input, Communication_Id);
            FixParticipants(ret);
            return ret;
        }
    }
}
