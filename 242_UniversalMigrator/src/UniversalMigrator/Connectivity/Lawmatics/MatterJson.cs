/*
 * Fills the shared JSON envelope with the matter attribute and link types. The record adds no
 * members of its own.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.Lawmatics;

[SuppressMessage("ReSharper", "PropertyCanBeMadeInitOnly.Global")]
[SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
public record MatterJson : JsonBase<MatterJsonAttributes, MatterJsonLinks>;
