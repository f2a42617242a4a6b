/*
 * Immutable record of the first party's name in several formats, plus a flag marking whether that
 * party is a client.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Valravik
{
    public record MatterListJsonFirstParty : JsonRecord<string>
    {
        public string FullNameWithDeceasedMinor { get; init; }
        public string FullName { get; init; }
        public string LastFirstName { get; init; }
        public string NameLastFirstMiddle { get; init; }
        public bool OurClient { get; init; }
    }

}
