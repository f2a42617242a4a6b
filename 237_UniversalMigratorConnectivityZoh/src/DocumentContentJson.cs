using System;
using System.Text;

namespace UniversalMigrator.Connectivity.Zoho;

/// <summary>Represents a WorkDocs Document or Folder resource.</summary>
public record DocumentContentJson : JsonBase<DocumentContentJsonAttributes, DocumentContentJsonLinks>,
                                    IEquatable<DocumentContentJson> {
#pragma warning disable CA1307

    /// <summary>
    /// Returns a <see cref="T:System.String" /> that represents the current <see cref="T:System.Object" />.
    /// </summary>
    /// <returns>A <see cref="T:System.String" /> that represents the current <see cref="T:System.Object" />.</returns>
    public override string ToString() {
        // This builds "<label> <open brace> members }". This record declares no members of its
        // own, so everything printed comes from the JsonBase base.
        var Result = new StringBuilder();
        _ = Result.Append(Strings.Resources.Connectivity.Zoho.DocumentContentJson.EqualityContract);
        // The opening brace comes from a resource while the closing brace below is a literal, so
        // the two are not kept in step automatically.
        _ = Result.Append(Connectivity.Resources.OpenBrace);
        // The trailing space appears only if the base PrintMembers reports true. This record adds
        // nothing that would force it.
        if (PrintMembers(Result)) _ = Result.Append(' ');
        _ = Result.Append('}');
        // With no members of its own, this type's text differs from the base's only in its type
        // label.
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
    public virtual bool Equals(DocumentContentJson? other) => (object)this == other ||
                                                              base.Equals((JsonBase<DocumentContentJsonAttributes,
                                                                  DocumentContentJsonLinks>?)other);

    /// <summary>
    /// Initializes a new instance of the <see cref="T:UniversalMigrator.Connectivity.Zoho.DocumentContentJson" /> record.
    /// </summary>
    /// <param name="original">The original <see cref="T:UniversalMigrator.Connectivity.Zoho.DocumentContentJson" /> to copy.</param>
    protected DocumentContentJson(DocumentContentJson original) : base(original) {
    }

    /// <summary>Initializes a new instance of the <see cref="T:UniversalMigrator.Connectivity.Zoho.DocumentContentJson" /> record.</summary>
    public DocumentContentJson() {
    }
}
