/*
 * Generic record that adds nothing to JsonRecord and keeps its key type.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Lawcus;

public record JsonBase<TKey> : JsonRecord<TKey>;
