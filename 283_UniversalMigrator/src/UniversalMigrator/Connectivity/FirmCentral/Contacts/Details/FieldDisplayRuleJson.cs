/*
 * Carries one display rule for a contact field: the field's name, a default value and an optional
 * visibility flag, each set once through an init accessor and stored in a private readonly field.
 * Equality and hashing both start from the JsonBase part and then fold in the three fields in one
 * order, so a field added to one method must be added to the other.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.FirmCentral.Contacts.Details;

#pragma warning disable CS9113, CA1034, CA1054, CA1056, CA1062, CA1819, CA2227, CS0109, S1104
public record FieldDisplayRuleJson : JsonBase, IEquatable<FieldDisplayRuleJson>
{
    // instance
    // private readonly fields
    private readonly string fieldName;
    private readonly string defaultValue;
    private readonly bool? visible;
    
    // constructors
    protected FieldDisplayRuleJson(FieldDisplayRuleJson original) : base(original)
    {
        // Record `with` expressions clone through this copy constructor, so every new field must
        // be copied here or clones will silently drop it.
        fieldName = original.fieldName;
        defaultValue = original.defaultValue;
        visible = original.visible;
        
    }
    
    public FieldDisplayRuleJson() {}
    
    // properties
    protected override Type EqualityContract => typeof(FieldDisplayRuleJson);
    public string FieldName
    {
        get => fieldName;
        init => fieldName = value;
    }
    public string DefaultValue
    {
        get => defaultValue;
        init => defaultValue = value;
    }
    public bool? Visible
    {
        get => visible;
        init => visible = value;
    }
    
    // methods
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(FieldName).Data.Add(DefaultValue).Status.IsVisible(Visible.GetValueOrDefault(true));
    public override int GetHashCode() => ((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(fieldName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(defaultValue)) * -1521134295 + EqualityComparer<bool?>.Default.GetHashCode(visible);
    public virtual bool Equals(FieldDisplayRuleJson? other) => (ReferenceEquals(this, other)) || ((base.Equals((JsonBase)other)) && (EqualityComparer<string>.Default.Equals(fieldName, other?.fieldName)) && (EqualityComparer<string>.Default.Equals(defaultValue, other?.defaultValue)) && (EqualityComparer<bool?>.Default.Equals(visible, other?.visible)));
}
#pragma warning restore CS9113, CA1034, CA1054, CA1056, CA1062, CA1819, CA2227, CS0109, S1104
