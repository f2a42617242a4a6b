/*
 * Models one entity response as an immutable record. It groups errors, miscellaneous data,
 * permissions, location, standard and custom attributes, and document versions. Its id is not
 * stored separately but is read from the standard attributes' EnvId.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.NetDocuments;

[System.Diagnostics.CodeAnalysis.SuppressMessage("csharpsquid", "S3218")]
[System.Diagnostics.CodeAnalysis.SuppressMessage("csharpsquid", "S4035")]
public record EntityResponseJson : JsonBase,
                                   IHasId<string>
{
    public ImmutableArray<string> Errors { get; init; } = ImmutableArray<string>.Empty;

    public MiscJson Misc { get; init; } = default!;

    public ImmutableArray<PermissionJson> Permissions { get; init; } = ImmutableArray<PermissionJson>.Empty;

    public LocationJson Location { get; init; } = default!;

    public StandardAttributesJson StandardAttributes { get; init; } = default!;

    public ImmutableArray<CustomAttributeValueJson> CustomAttributes { get; init; } = ImmutableArray<CustomAttributeValueJson>.Empty;

    public ImmutableArray<DocumentVersionJson> DocVersions { get; init; } = ImmutableArray<DocumentVersionJson>.Empty;

    /// <summary>
    /// This is an explicit interface member, so the id is visible only through
    /// IHasId&lt;string&gt;. It dereferences StandardAttributes and will throw if that member was
    /// set to null.
    /// </summary>
    string IHasId<string>.Id => StandardAttributes.EnvId;

    [UnconditionalSuppressMessage("ReSharper", "RedundantStringFormatCall", Justification = "AOT")]
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Only the standard attributes and the permissions are added after the base output. The
        // other members stay out of the debugger view.
        return base.GetDebuggerDisplayBuilder(Builder).Add(StandardAttributes)
              .Add(Permissions)
            ;
    }

    /// <summary>
    /// Replaces the default! placeholders with empty arrays and new nested objects, so a record
    /// built with new has no null members.
    /// </summary>
    public EntityResponseJson()
    {
        Errors = ImmutableArray<string>.Empty;
        Misc = new MiscJson();
        Permissions = ImmutableArray<PermissionJson>.Empty;
        Location = new LocationJson();
        StandardAttributes = new StandardAttributesJson();
        CustomAttributes = ImmutableArray<CustomAttributeValueJson>.Empty;
        DocVersions = ImmutableArray<DocumentVersionJson>.Empty;
    }
}
