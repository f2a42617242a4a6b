namespace UniversalMigrator.Connectivity.SimpleLaw;

/// <summary>
/// A phone number belonging to the record whose id is in ParentId, ordered among its siblings by
/// DisplayOrder.
/// </summary>
public record ContactPhoneNumberJson : JsonBase<string>
{
    public string? ParentId { get; init; }

    public long DisplayOrder { get; init; }

    public string? MobileType { get; init; }

    public string? MobileKind { get; init; }

    public string? MobilePrefix { get; init; }

    public string? Mobile { get; init; }

    public string? Extension { get; init; }

    /// <summary>
    /// Indicates whether this is a primary phone number.
    /// The value "Yes" may also be in another language.
    /// </summary>
    public string? IsPrimary { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Type and kind both go to the type section, so the summary shows them side by side before
        // the number itself.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type
            .Add(MobileType)
            .Type
            .Add(MobileKind)
            .Data
            .Add(Mobile);
    }
}
