using System;
using System.Text;

namespace UniversalMigrator.Connectivity.Zoho;

/// <summary>
/// Represents top-level JSON property that represents the resource links.
/// </summary>
public record DocumentContentJsonLinks : JsonLinks, IEquatable<DocumentContentJsonLinks> {
#pragma warning disable CA1307

    /// <summary>
    /// Returns a <see cref="T:System.String" /> that represents the current <see cref="T:System.Object" />.
    /// </summary>
    /// <returns>A <see cref="T:System.String" /> that represents the current <see cref="T:System.Object" />.</returns>
    public override string ToString() {
        // This uses the same "<label> <open brace> members }" shape, with all member text coming
        // from JsonLinks.
        var Result = new StringBuilder();
        _ = Result.Append(Strings.Resources.Connectivity.Zoho.DocumentContentJsonLinks.EqualityContract);
        // The opening brace is a resource string and the closing brace is a literal character.
        _ = Result.Append(Connectivity.Resources.OpenBrace);
        // Whether a space comes before "}" depends entirely on what the JsonLinks PrintMembers
        // returns.
        if (PrintMembers(Result)) _ = Result.Append(' ');
        _ = Result.Append('}');
        // The type label is the only part of this text that belongs to DocumentContentJsonLinks.
        return Result.ToString();
    }

    /// <summary>
    /// Adds the contents of Builder to the end.
    /// </summary>
    /// <param name="builder">The string builder.</param>
    /// <returns> <see langword="true" /> if there are more members; otherwise, <see langword="false" />.</returns>
    protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);
#pragma warning restore CA1307

    /// <summary>
    /// Serves as the default hash function.
    /// </summary>
    /// <returns>A hash code for the current object.</returns>
    public override int GetHashCode() => base.GetHashCode();

    /// <summary>
    /// Indicates whether the current object is equal to another object of the same type.
    /// </summary>
    /// <param name="other">An object to compare with this object.</param>
    /// <returns> <see langword="true" /> if the current object is equal to the <paramref name="other" /> parameter; otherwise, <see langword="false" />.</returns>
    public virtual bool Equals(DocumentContentJsonLinks? other) => (object)this == other || base.Equals((JsonLinks?)other);

    /// <summary>
    /// Initializes a new instance of the <see cref="T:UniversalMigrator.Connectivity.Zoho.DocumentContentJsonLinks" /> record.
    /// </summary>
    /// <param name="original">The original <see cref="T:UniversalMigrator.Connectivity.Zoho.DocumentContentJsonLinks" /> to copy.</param>
    protected DocumentContentJsonLinks(DocumentContentJsonLinks original) : base(original) {
    }

    /// <summary>Initializes a new instance of the <see cref="T:UniversalMigrator.Connectivity.Zoho.DocumentContentJsonLinks" /> record.</summary>
    public DocumentContentJsonLinks() {
    }
}
