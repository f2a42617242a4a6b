using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Zoho;

/// <summary>
/// Represents the attribute for the `<see cref="T:UniversalMigrator.Connectivity.Zoho.DocumentContentJson" />` JSON API resource.
/// </summary>
public record DocumentContentJsonAttributes : JsonAttributes,
                                              IEquatable<DocumentContentJsonAttributes> {
    /// <summary>
    /// Gets the resource name.
    /// </summary>
    /// <returns>The resource name.</returns>
    public string? Name { get; init; }

    /// <summary>
    /// Gets a <see cref="T:System.Boolean" /> indication of whether the resource is a folder.
    /// </summary>
    /// <returns><see langword="true" /> if the resource is a folder; otherwise, <see langword="false" />.</returns>
    public bool Is_Folder { get; init; }

    /// <summary>
    /// Gets the information related to the resource's storage metadata.
    /// </summary>
    /// <returns>A <see cref="T:UniversalMigrator.Connectivity.Zoho.DocumentContentJsonAttributesStorageInfo" /> instance that provides the metadata.</returns>
    public DocumentContentJsonAttributesStorageInfo? Storage_Info { get; init; }

    /// <summary>
    /// Gets the resource owner.
    /// </summary>
    /// <returns>The resource owner.</returns>
    public string? Owner { get; init; }

    /// <summary>
    /// Gets the resource creator.
    /// </summary>
    /// <returns>The resource creator.</returns>
    public string? Creator { get; init; }

    /// <summary>
    /// Gets the parent resource ID.
    /// </summary>
    /// <returns>The parent resource ID.</returns>
    public string? Parent_Id { get; init; }

    /// <summary>
    /// Gets the WorkDocs resource type.
    /// </summary>
    /// <returns>The WorkDocs resource type.</returns>
    public long Resource_Type { get; init; }

    /// <summary>
    /// Gets a WorkDocs <see cref="P:UniversalMigrator.Connectivity.Zoho.DocumentContentJsonAttributes.Status" />.
    /// </summary>
    /// <returns>The <see cref="P:UniversalMigrator.Connectivity.Zoho.DocumentContentJsonAttributes.Status" />.</returns>
    public long Status { get; init; }

    /// <summary>
    /// Gets the title of the resource.
    /// </summary>
    /// <returns>The title of the resource.</returns>
    public string? Title { get; init; }

    /// <summary>
    /// Gets the description of the resource.
    /// </summary>
    /// <returns>The description of the resource.</returns>
    public string? Description { get; init; }

    /// <summary>
    /// Gets the extension type.
    /// </summary>
    /// <returns>The extension of the resource.</returns>
    public string? Extn { get; init; }

    /// <summary>
    /// Gets the ID of the user who modified the resource.
    /// </summary>
    /// <returns>The ID of the user.</returns>
    public string? Modified_By_Zuid { get; init; }

    /// <summary>
    /// Gets the date and time when the resource was created, in milliseconds.
    /// </summary>
    /// <returns>The creation date and time resource.</returns>
    [JsonConverter(typeof(DateTimeOffsetUnixTimeMillisecondsJsonConverter))]
    public DateTimeOffset? Created_Time_In_Millisecond { get; init; }

    /// <summary>
    /// Gets the date and time when the resource was modified, in milliseconds.
    /// </summary>
    /// <returns>The modification date and time of the resource.</returns>
    [JsonConverter(typeof(DateTimeOffsetUnixTimeMillisecondsJsonConverter))]
    public DateTimeOffset? Modified_Time_In_Millisecond { get; init; }

#pragma warning disable CA1307

    /// <summary>
    /// Returns the string that appears in the Visual Studio debugger watch window.
    /// </summary>
    /// <returns>The text that appears in the Visual Studio debugger watch window.</returns>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Type.If(Is_Folder, Then => Then.Add(Strings.Resources.Connectivity.Zoho.DocumentContentJsonAttributes.Container),
                Else => Else.Add(Strings.Resources.Connectivity.Zoho.DocumentContentJsonAttributes.Document))
            .Data.Add(Name);

    /// <summary>
    /// Returns a <see cref="T:System.String" /> that represents the current <see cref="T:System.Object" />.
    /// </summary>
    /// <returns>A <see cref="T:System.String" /> that represents the current <see cref="T:System.Object" />.</returns>
    public override string ToString() {
        // This uses the same "<label> <open brace> members }" shape as the sibling records, with
        // the label taken from this type's resource group.
        var Result = new StringBuilder();
        // The label is a localized resource, not the CLR type name.
        _ = Result.Append(Strings.Resources.Connectivity.Zoho.DocumentContentJsonAttributes.EqualityContract);
        _ = Result.Append(Connectivity.Resources.OpenBrace);
        // PrintMembers below always returns true, so the output always has a space before "}".
        if (PrintMembers(Result)) _ = Result.Append(' ');
        _ = Result.Append('}');
        // With fourteen members this string can get long, and the Description and Title text is
        // included unescaped.
        return Result.ToString();
    }

    /// <summary>
    /// Adds the contents of Builder to the end.
    /// </summary>
    /// <param name="builder">The string builder.</param>
    /// <returns> <see langword="true" /> if there are more members; otherwise, <see langword="false" />.</returns>
    protected override bool PrintMembers(StringBuilder builder) {
        // The separator goes in only when the JsonAttributes base wrote something, which keeps the
        // first label of this record from getting a stray separator.
        if (base.PrintMembers(builder)) _ = builder.Append(Connectivity.Resources.UnnamedArgumentBuffer);
        // Labels and values are written in declaration order. The order here, in GetHashCode and
        // in Equals is the same, which keeps the three easy to compare when a property is added.
        _ = builder.Append(Strings.Resources.Connectivity.Zoho.DocumentContentJsonAttributes.Name);
        _ = builder.Append(Name);
        _ = builder.Append(Strings.Resources.Connectivity.Zoho.DocumentContentJsonAttributes.Is_Folder);
        // StringBuilder.Append(bool) writes "True" or "False", which are not localized, unlike the
        // labels around them.
        _ = builder.Append(Is_Folder);
        _ = builder.Append(Strings.Resources.Connectivity.Zoho.DocumentContentJsonAttributes.Storage_Info);
        // Storage_Info is appended through its own ToString. A null value writes nothing, leaving
        // just the label.
        _ = builder.Append(Storage_Info);
        _ = builder.Append(Strings.Resources.Connectivity.Zoho.DocumentContentJsonAttributes.Owner);
        _ = builder.Append(Owner);
        _ = builder.Append(Strings.Resources.Connectivity.Zoho.DocumentContentJsonAttributes.Creator);
        _ = builder.Append(Creator);
        _ = builder.Append(Strings.Resources.Connectivity.Zoho.DocumentContentJsonAttributes.Parent_Id);
        _ = builder.Append(Parent_Id);
        _ = builder.Append(Strings.Resources.Connectivity.Zoho.DocumentContentJsonAttributes.Resource_Type);
        // Resource_Type and Status are non-nullable long values, so a value missing from the JSON
        // shows as 0. That cannot be told apart from a real 0.
        _ = builder.Append(Resource_Type);
        _ = builder.Append(Strings.Resources.Connectivity.Zoho.DocumentContentJsonAttributes.Status);
        // Status prints as the plain number with no mapping to a name.
        _ = builder.Append(Status);
        _ = builder.Append(Strings.Resources.Connectivity.Zoho.DocumentContentJsonAttributes.Title);
        _ = builder.Append(Title);
        _ = builder.Append(Strings.Resources.Connectivity.Zoho.DocumentContentJsonAttributes.Description);
        _ = builder.Append(Description);
        _ = builder.Append(Strings.Resources.Connectivity.Zoho.DocumentContentJsonAttributes.Extn);
        // Extn prints exactly as stored, and a null extension writes nothing after the label.
        _ = builder.Append(Extn);
        _ = builder.Append(Strings.Resources.Connectivity.Zoho.DocumentContentJsonAttributes.Modified_By_Zuid);
        _ = builder.Append(Modified_By_Zuid);
        _ = builder.Append(Strings.Resources.Connectivity.Zoho.DocumentContentJsonAttributes.Created_Time_In_Millisecond);
        // A null timestamp prints nothing. A present one prints in the current culture's
        // DateTimeOffset format, not as the millisecond count from JSON.
        _ = builder.Append(Created_Time_In_Millisecond);
        _ = builder.Append(Strings.Resources.Connectivity.Zoho.DocumentContentJsonAttributes.Modified_Time_In_Millisecond);
        _ = builder.Append(Modified_Time_In_Millisecond);
        // This always returns true, so ToString always adds the trailing space before "}".
        return true;
    }
#pragma warning restore CA1307

    /// <summary>
    /// Serves as the default hash function.
    /// </summary>
    /// <returns>A hash code for the current object.</returns>
    public override int GetHashCode() => (((((((((((((base.GetHashCode() * -1521134295 +
                                                      EqualityComparer<string?>.Default.GetHashCode(Name)) * -1521134295 +
                                                     EqualityComparer<bool>.Default.GetHashCode(Is_Folder)) * -1521134295 +
                                                    EqualityComparer<DocumentContentJsonAttributesStorageInfo?>.Default
                                                      .GetHashCode(Storage_Info)) * -1521134295 +
                                                   EqualityComparer<string?>.Default.GetHashCode(Owner)) * -1521134295 +
                                                  EqualityComparer<string?>.Default.GetHashCode(Creator)) * -1521134295 +
                                                 EqualityComparer<string?>.Default.GetHashCode(Parent_Id)) * -1521134295 +
                                                EqualityComparer<long>.Default.GetHashCode(Resource_Type)) * -1521134295 +
                                               EqualityComparer<long>.Default.GetHashCode(Status)) * -1521134295 +
                                              EqualityComparer<string?>.Default.GetHashCode(Title)) * -1521134295 +
                                             EqualityComparer<string?>.Default.GetHashCode(Description)) * -1521134295 +
                                            EqualityComparer<string?>.Default.GetHashCode(Extn)) * -1521134295 +
                                           EqualityComparer<string?>.Default.GetHashCode(Modified_By_Zuid)) * -1521134295 +
                                          EqualityComparer<DateTimeOffset?>.Default.GetHashCode(Created_Time_In_Millisecond)) *
                                         -1521134295 +
                                         EqualityComparer<DateTimeOffset?>.Default.GetHashCode(Modified_Time_In_Millisecond);

    /// <summary>
    /// Indicates whether the current object is equal to another object of the same type.
    /// </summary>
    /// <param name="other">An object to compare with this object.</param>
    /// <returns> <see langword="true" /> if the current object is equal to the <paramref name="other" /> parameter; otherwise, <see langword="false" />.</returns>
    public virtual bool Equals(DocumentContentJsonAttributes? other) => (object)this == other || (base.Equals((JsonAttributes?)other) &&
                                                                                                    EqualityComparer<string?>.
                                                                                                      Default.Equals(Name,
                                                                                                        other!.Name) &&
                                                                                                    EqualityComparer<bool>.Default.
                                                                                                      Equals(Is_Folder,
                                                                                                        other.Is_Folder) &&
                                                                                                    EqualityComparer<
                                                                                                        DocumentContentJsonAttributesStorageInfo?
                                                                                                    >.Default.Equals(Storage_Info,
                                                                                                        other.Storage_Info) &&
                                                                                                    EqualityComparer<string?>.
                                                                                                      Default.Equals(Owner,
                                                                                                        other.Owner) &&
                                                                                                    EqualityComparer<string?>.
                                                                                                      Default.Equals(Creator,
                                                                                                        other.Creator) &&
                                                                                                    EqualityComparer<string?>.
                                                                                                      Default.Equals(Parent_Id,
                                                                                                        other.Parent_Id) &&
                                                                                                    EqualityComparer<long>.Default.
                                                                                                      Equals(Resource_Type,
                                                                                                        other.Resource_Type) &&
                                                                                                    EqualityComparer<long>.Default.
                                                                                                      Equals(Status, other.Status) &&
                                                                                                    EqualityComparer<string?>.
                                                                                                      Default.Equals(Title,
                                                                                                        other.Title) &&
                                                                                                    EqualityComparer<string?>.
                                                                                                      Default.Equals(Description,
                                                                                                        other.Description) &&
                                                                                                    EqualityComparer<string?>.
                                                                                                      Default.Equals(Extn,
                                                                                                        other.Extn) &&
                                                                                                    EqualityComparer<string?>.
                                                                                                      Default.Equals(Modified_By_Zuid,
                                                                                                        other.Modified_By_Zuid) &&
                                                                                                    EqualityComparer<DateTimeOffset?>.
                                                                                                      Default.Equals(
                                                                                                        Created_Time_In_Millisecond,
                                                                                                        other.
                                                                                                        Created_Time_In_Millisecond) &&
                                                                                                    EqualityComparer<DateTimeOffset?>.
                                                                                                      Default.Equals(
                                                                                                        Modified_Time_In_Millisecond,
                                                                                                        other.
                                                                                                        Modified_Time_In_Millisecond));

    /// <summary>
    /// Initializes a new instance of the <see cref="T:UniversalMigrator.Connectivity.Zoho.DocumentContentJsonAttributes" /> record.
    /// </summary>
    /// <param name="original">The original <see cref="T:UniversalMigrator.Connectivity.Zoho.DocumentContentJsonAttributes" /> to copy.</param>
    protected DocumentContentJsonAttributes(DocumentContentJsonAttributes original) : base(original) {
        // The copy constructor backs the with-expression. Every property is copied by assignment,
        // so the copy and the original share the same string and Storage_Info references.
        Name = original.Name;
        // Is_Folder is copied as a value. It also picks the Container or Document label in the
        // debugger display, so a with-expression that changes it changes how the copy is shown
        // there.
        Is_Folder = original.Is_Folder;
        // Storage_Info is assigned, not cloned, so both instances refer to the same storage-info
        // object.
        Storage_Info = original.Storage_Info;
        Owner = original.Owner;
        Creator = original.Creator;
        Parent_Id = original.Parent_Id;
        // Resource_Type and Status are long values copied outright. Their 0 default from an absent
        // JSON field is carried into the copy unchanged.
        Resource_Type = original.Resource_Type;
        Status = original.Status;
        Title = original.Title;
        Description = original.Description;
        Extn = original.Extn;
        Modified_By_Zuid = original.Modified_By_Zuid;
        // The DateTimeOffset values are copied outright. Their offsets are kept in the copy but
        // are ignored by equality, which compares only the UTC instant.
        Created_Time_In_Millisecond = original.Created_Time_In_Millisecond;
        Modified_Time_In_Millisecond = original.Modified_Time_In_Millisecond;
    }

    /// <summary>Initializes a new instance of the <see cref="T:UniversalMigrator.Connectivity.Zoho.DocumentContentJsonAttributes" /> record.</summary>
    public DocumentContentJsonAttributes() {
    }
}
