/*
 * Typed shape of a phone entry as read back, pairing its attribute and link records.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Linq.Expressions;

using UniversalMigrator.Connectivity.Lawmatics;
namespace UniversalMigrator.Connectivity.Lawmatics
{
    public record PhoneAddressJson : JsonBase<PhoneAddressJsonAttributes, PhoneAddressJsonLinks>
    {
    }
}
