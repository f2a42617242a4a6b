/*
 * Holds the single reference an email address's JSON record links to.
 */
namespace UniversalMigrator.Connectivity.Lawmatics
{
    using System.Text.Json;
    using System.Text.Json.Nodes;
    using System.Text.Json.Serialization;
    using Backbone;

    public record EmailAddressJsonLinks : JsonLinks
    {
        public DataJson<IdReferenceJson> Informationable { get; init; }
    }
}
