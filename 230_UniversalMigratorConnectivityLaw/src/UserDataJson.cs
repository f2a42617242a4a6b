/*
 * Unkeyed record grouping contact sources, per-area tag lists and workflows. Each array is
 * nullable, so a missing list stays distinct from an empty one.
 */
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Lawcus;

public record UserDataJson : JsonRecord
{
    public ImmutableArray<ContactSourceJson>? Contact_Sources { get; init; }

    public ImmutableArray<TagJson>? Contact_Tags { get; init; }

    public ImmutableArray<TagJson>? Matter_Tags { get; init; }

    public ImmutableArray<TagJson>? Task_Tags { get; init; }

    public ImmutableArray<TagJson>? Event_Tags { get; init; }

    public ImmutableArray<UserDataJsonWorkflow>? Workflows { get; init; }
}
