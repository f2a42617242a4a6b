/*
 * Links of a phone entry; Informationable holds the id reference to the record that owns it.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Linq.Expressions;

using UniversalMigrator.Connectivity.Lawmatics;
namespace UniversalMigrator.Connectivity.Lawmatics
{
    public record PhoneAddressJsonLinks : JsonLinks
    {
        public DataJson<IdReferenceJson> Informationable { get; init; }
    }
}
