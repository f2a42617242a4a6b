/*
 * Pairs tag attributes with a links record adding nothing to JsonLinks.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

public record TagJson : JsonBase<TagJsonAttributes, TagJsonLinks>;

public record TagJsonLinks : JsonLinks;
