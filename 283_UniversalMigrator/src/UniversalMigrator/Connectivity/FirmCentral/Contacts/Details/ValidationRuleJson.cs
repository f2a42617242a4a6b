/*
 * Models one validation rule as a rule type string, an untyped value and a message, set once
 * through init accessors. The debugger display shows RuleType as the type and Value as data. The
 * message appears only in equality and hashing, which compare all three fields after the JsonBase
 * part.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.FirmCentral.Contacts.Details;

#pragma warning disable CS9113, CA1034, CA1054, CA1056, CA1062, CA1819, CA2227, CS0109, S1104
public record ValidationRuleJson : JsonBase, IEquatable<ValidationRuleJson>
{
    // instance
    // private readonly fields
    private readonly string ruleType;
    private readonly object value;
    private readonly string message;
    
    // constructors
    protected ValidationRuleJson(ValidationRuleJson original) : base(original)
    {
        ruleType = original.ruleType;
        value = original.value;
        message = original.message;
        
    }
    
    public ValidationRuleJson() {}
    
    // properties
    protected override Type EqualityContract => typeof(ValidationRuleJson);
    public string RuleType
    {
        get => ruleType;
        init => ruleType = value;
    }
    public object Value
    {
        get => value;
        // The parameter named value hides the field, so this.value is needed to assign the field
        // instead of the parameter itself.
        init => this.value = value;
    }
    public string Message
    {
        get => message;
        init => message = value;
    }
    
    // methods
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(RuleType).Data.Add(Value);
    public override int GetHashCode() => ((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ruleType)) * -1521134295 + EqualityComparer<object>.Default.GetHashCode(value)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(message);
    /// <summary>
    /// EqualityComparer&lt;object&gt;.Default calls the value's own Equals, so boxed numbers or
    /// strings compare by content but two separate lists compare by reference.
    /// </summary>
    public virtual bool Equals(ValidationRuleJson? other) => (ReferenceEquals(this, other)) || ((base.Equals((JsonBase)other)) && (EqualityComparer<string>.Default.Equals(ruleType, other?.ruleType)) && (EqualityComparer<object>.Default.Equals(value, other?.value)) && (EqualityComparer<string>.Default.Equals(message, other?.message)));
}
#pragma warning restore CS9113, CA1034, CA1054, CA1056, CA1062, CA1819, CA2227, CS0109, S1104
