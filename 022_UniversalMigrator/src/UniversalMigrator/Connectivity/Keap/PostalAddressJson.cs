namespace UniversalMigrator.Connectivity.Keap;

/// <summary>
/// Every part is optional text; the zip code and its four-digit extension are kept apart rather
/// than joined.
/// </summary>
public record PostalAddressJson()
    : FieldJson()
{
    /// <summary>
    /// Gets an address line 1.
    /// </summary>
    public string? Line1
    {
        get;
        init;
    }

    /// <summary>
    /// Gets an address line 2.
    /// </summary>
    public string? Line2
    {
        get;
        init;
    }

    /// <summary>
    /// Gets a city.
    /// </summary>
    public string? Locality
    {
        get;
        init;
    }

    /// <summary>
    /// Gets a state.
    /// </summary>
    public string? Region
    {
        get;
        init;
    }

    /// <summary>
    /// Gets a zip code.
    /// </summary>
    public string? Zip_Code
    {
        get;
        init;
    }

    /// <summary>
    /// Gets a zip + 4.
    /// </summary>
    public string? Zip_Four
    {
        // Only the extension part, not the full zip code.
        get;
        init;
    }

    /// <summary>
    /// Gets a country code.
    /// </summary>
    public string? Country_Code
    {
        // Kept as the reply gives it; no format is checked here.
        get;
        init;
    }

    /// <summary>
    /// Gets a new <see cref="DisplayBuilder"/> instance for debugging.
    /// </summary>
    /// <param name="Builder">The initial <see cref="DisplayBuilder"/> instance.</param>
    /// <returns>The debugging display builder for this instance.</returns>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Line1)
            ;
}  
