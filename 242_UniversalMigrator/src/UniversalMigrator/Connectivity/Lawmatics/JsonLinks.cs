/*
 * Empty JsonRecord subtype used as the constraint for JsonBase's relationships type parameter.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Lawmatics {
    public record JsonLinks : JsonRecord {

    }

}
