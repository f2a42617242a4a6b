using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Egnyte;

/// <summary>
///     Contains data for custom field group.
/// </summary>
public record CustomFieldGroupJson: JsonRecord<string>
{
    /// <summary>
    ///     Custom field group internal name.
    /// </summary>
    public string Name { get; init; }
    /// <summary>
    ///     Custom field group display name.
    /// </summary>
    public string DisplayName { get; init; }
    /// <summary>
    ///     Should be set to `true` if this Custom Field Group is editable by users / API, and otherwise `false.`
    /// </summary>
    public bool Editable { get; init; }
    /// <summary>
    ///     If `true` allows Metadata values to be inherited from parent folders.
    /// </summary>
    public bool Inheritable { get; init; }
    /// <summary>
    ///     If two or more groups shares same key and the group definition is inheritable, groups with higher priority values will be applied.
    /// </summary>
    public long Priority { get; init; }
    /// <summary>
    ///     If set to `true` the Custom Field Group is Egnyte's system generated otherwise it will be of `false` if it is created via Domain level Config or API.
    /// </summary>
    public bool SchemaSystemGenerated { get; init; }
    /// <summary>
    ///     Where to asssign the Custom Field Group -`Regular` for files and folders, `Project` for Projects, and `Global` for anywhere.
    /// </summary>
    public string Scope { get; init; }
    /// <summary>
    ///     More in-depth schema definition of the group with details such as the fields that can be included with required values.
    /// </summary>
    public ImmutableDictionary<string, CustomFieldDefinitionJson>? Keys { get; init; }
    
    /// <summary>
    /// Shows the display name, not the internal Name, beside the base data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(DisplayName);
    }   
    
    #region String representation
    
    /// <inheritdoc/>
    public override string ToString()
    {
        var Builder = new StringBuilder();
        Builder.Append(nameof(CustomFieldGroupJson));
        Builder.Append(": {");
        if (PrintMembers(Builder))
        {
            Builder.Append(' ');
        }
        Builder.Append('}');
        return Builder.ToString();
    }

    /// <inheritdoc/>
    protected override bool PrintMembers(StringBuilder Builder)
    {
        if (base.PrintMembers(Builder))
        {
            Builder.Append(", ");
        }
        Builder.Append(nameof(Name));
        Builder.Append(" = ");
        Builder.Append(Name);
        Builder.Append(", ");
        Builder.Append(nameof(DisplayName));
        Builder.Append(" = ");
        Builder.Append(DisplayName);
        Builder.Append(", ");
        Builder.Append(nameof(Editable));
        Builder.Append(" = ");
        Builder.Append(Editable.ToString());
        Builder.Append(", ");
        Builder.Append(nameof(Inheritable));
        Builder.Append(" = ");
        Builder.Append(Inheritable.ToString());
        Builder.Append(", ");
        Builder.Append(nameof(Priority));
        Builder.Append(" = ");
        Builder.Append(Priority.ToString());
        Builder.Append(", ");
        Builder.Append(nameof(SchemaSystemGenerated));
        Builder.Append(" = ");
        Builder.Append(SchemaSystemGenerated.ToString());
        Builder.Append(", ");
        Builder.Append(nameof(Scope));
        Builder.Append(" = ");
        Builder.Append(Scope);
        Builder.Append(", ");
        Builder.Append(nameof(Keys));
        Builder.Append(" = ");
        // Appends the dictionary's type name, not its entries; a null dictionary appends nothing.
        Builder.Append(Keys);
        return true;
    }
    
    #endregion
    
    #region Equality members
    
    /// <inheritdoc/>
    public override int GetHashCode()
    {
        // Folds all eight members in declaration order after the base hash; adding a member means
        // extending this, Equals, PrintMembers and the copy constructor together.
        return (((((((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Name)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DisplayName)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Editable)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Inheritable)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(Priority)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(SchemaSystemGenerated)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Scope)) * -1521134295 + EqualityComparer<ImmutableDictionary<string, CustomFieldDefinitionJson>?>.Default.GetHashCode(Keys);
    }

    /// <inheritdoc/>
    public virtual bool Equals(CustomFieldGroupJson? other)
    {
        // Keys compare by dictionary reference, so two groups parsed from identical JSON are
        // unequal unless both Keys are null.
        return ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<string>.Default.Equals(Name, other.Name) && EqualityComparer<string>.Default.Equals(DisplayName, other.DisplayName) && EqualityComparer<bool>.Default.Equals(Editable, other.Editable) && EqualityComparer<bool>.Default.Equals(Inheritable, other.Inheritable) && EqualityComparer<long>.Default.Equals(Priority, other.Priority) && EqualityComparer<bool>.Default.Equals(SchemaSystemGenerated, other.SchemaSystemGenerated) && EqualityComparer<string>.Default.Equals(Scope, other.Scope) && EqualityComparer<ImmutableDictionary<string, CustomFieldDefinitionJson>?>.Default.Equals(Keys, other.Keys);
    }
    
    /// <inheritdoc/>
    protected CustomFieldGroupJson(CustomFieldGroupJson? original) : base(original)
    {
        // Copy constructor for with expressions; strings and the dictionary are shared rather than
        // cloned, and the original must not be null.
        Name = original.Name;
        DisplayName = original.DisplayName;
        Editable = original.Editable;
        Inheritable = original.Inheritable;
        Priority = original.Priority;
        SchemaSystemGenerated = original.SchemaSystemGenerated;
        Scope = original.Scope;
        Keys = original.Keys;
    }

    /// <inheritdoc/>
    public CustomFieldGroupJson()
    {
    }

    #endregion
}
