/*
 * Typed shape of a postal address as read back, pairing its attribute and link records.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Linq.Expressions;

using UniversalMigrator.Connectivity.Lawmatics;
namespace UniversalMigrator.Connectivity.Lawmatics
{
    public record PostalAddressJson : JsonBase<PostalAddressJsonAttributes, PostalAddressJsonLinks>
    {
    }
}
