/*
 * Holds the fields for a document file command as a record: name, file name, folder id,
 * documentable id and documentable type, each stored as an Optional. GetNextContent builds on the
 * content produced by the base Command and adds each field under its snake_case key. Equality,
 * hashing, printing and copying all cover the same five fields on top of the base state. Objects
 * are set up through init setters, so each field is fixed once construction ends.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Dynamic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawmatics;

public partial record DocumentFileCommand
:
    Command,
    IEquatable<DocumentFileCommand>
{
    /// <summary>
    /// Name and file name hold string arrays. Folder id, documentable id and documentable type hold
    /// single values. The copy constructor, Equals and GetHashCode read these fields directly.
    /// </summary>
    private readonly Optional<ImmutableArray<string>> name;
    private readonly Optional<ImmutableArray<string>> file_name;
    private readonly Optional<string> folder_id;
    private readonly Optional<string> documentable_id;
    private readonly Optional<JsonType> documentable_type;

    protected override System.Type EqualityContract => typeof(DocumentFileCommand);
    public Optional<ImmutableArray<string>> Name
    {
        get => name;
        init => name = value;
    }
    public Optional<ImmutableArray<string>> File_Name
    {
        get => file_name;
        init => file_name = value;
    }
    public Optional<string> Folder_Id
    {
        get => folder_id;
        init => folder_id = value;
    }
    public Optional<string> Documentable_Id
    {
        get => documentable_id;
        init => documentable_id = value;
    }
    public Optional<JsonType> Documentable_Type
    {
        get => documentable_type;
        init => documentable_type = value;
    }

    /// <summary>
    /// Takes the ExpandoObject from the base and chains one AddCustom call per property, in
    /// declaration order, using the key names shown. How an Optional with no value is handled is
    /// decided inside AddCustom.
    /// </summary>
    protected override ExpandoObject GetNextContent() => base.GetNextContent()
        .AddCustom(this.Name, "name")
        .AddCustom(this.File_Name, "file_name")
        .AddCustom(this.Folder_Id, "folder_id")
        .AddCustom(this.Documentable_Id, "documentable_id")
        .AddCustom(this.Documentable_Type, "documentable_type")
        ;

    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append("DocumentFileCommand");
        builder.Append(" { ");
        if (PrintMembers(builder)) builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Writes ", " before its own members only when the base wrote something, so the text never
    /// starts with a stray comma. It always returns true because all five members are always
    /// written.
    /// </summary>
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append("Name = ");
        builder.Append((object?)this.Name);
        builder.Append(", ");
        builder.Append("File_Name = ");
        builder.Append((object?)this.File_Name);
        builder.Append(", ");
        builder.Append("Folder_Id = ");
        builder.Append((object?)this.Folder_Id);
        builder.Append(", ");
        builder.Append("Documentable_Id = ");
        builder.Append((object?)this.Documentable_Id);
        builder.Append(", ");
        builder.Append("Documentable_Type = ");
        builder.Append((object?)this.Documentable_Type);
        return true;
    }

    /// <summary>
    /// Each field is folded in with hash = hash * -1521134295 + fieldHash. The unchecked block lets
    /// these products wrap instead of throwing under checked arithmetic. It uses the same five
    /// fields as Equals, so equal commands produce equal hashes.
    /// </summary>
    public override int GetHashCode()
    {
        unchecked
        {
            var hashCode = base.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<Optional<ImmutableArray<string>>>.Default.GetHashCode(this.name);
            hashCode = hashCode * -1521134295 + EqualityComparer<Optional<ImmutableArray<string>>>.Default.GetHashCode(this.file_name);
            hashCode = hashCode * -1521134295 + EqualityComparer<Optional<string>>.Default.GetHashCode(this.folder_id);
            hashCode = hashCode * -1521134295 + EqualityComparer<Optional<string>>.Default.GetHashCode(this.documentable_id);
            hashCode = hashCode * -1521134295 + EqualityComparer<Optional<JsonType>>.Default.GetHashCode(this.documentable_type);
            return hashCode;
        }
    }

    /// <summary>
    /// Because &amp;&amp; binds tighter than ||, this reads as "same reference, or else base equal
    /// and all five fields equal". The fields of other are only read after base.Equals returns
    /// true.
    /// </summary>
    public virtual bool Equals(DocumentFileCommand? other) => object.ReferenceEquals(this, other) || base.Equals(other)
        && EqualityComparer<Optional<ImmutableArray<string>>>.Default.Equals(this.name, other.name)
        && EqualityComparer<Optional<ImmutableArray<string>>>.Default.Equals(this.file_name, other.file_name)
        && EqualityComparer<Optional<string>>.Default.Equals(this.folder_id, other.folder_id)
        && EqualityComparer<Optional<string>>.Default.Equals(this.documentable_id, other.documentable_id)
        && EqualityComparer<Optional<JsonType>>.Default.Equals(this.documentable_type, other.documentable_type)
        ;

    /// <summary>
    /// Used by with-expressions. It copies all five fields, so a with that sets only Folder_Id
    /// keeps the other four values from the original.
    /// </summary>
    protected DocumentFileCommand(DocumentFileCommand original) : base(original)
    {
        this.name = original.name;
        this.file_name = original.file_name;
        this.folder_id = original.folder_id;
        this.documentable_id = original.documentable_id;
        this.documentable_type = original.documentable_type;
    }
}

public partial record DocumentFileCommand
{
    /// <summary>
    /// Each field starts as a default-constructed Optional. It stays that way until an init setter
    /// on that property replaces it.
    /// </summary>
    public DocumentFileCommand() : base()
    {
        this.name = new();
        this.file_name = new();
        this.folder_id = new();
        this.documentable_id = new();
        this.documentable_type = new();
    }
}
