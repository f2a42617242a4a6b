// Stands in for PostSharp.Patterns.Model.NotifyPropertyChangedAttribute (PostSharp Patterns, not
// served). A plain attribute: nothing is woven, so a marked class raises PropertyChanged only where
// its own code does.
namespace PostSharp.Patterns.Model;

[AttributeUsage(AttributeTargets.Class, Inherited = true)]
public sealed class NotifyPropertyChangedAttribute : Attribute
{
    /// <summary>
    /// Order of this aspect among the others on the class.
    /// </summary>
    public int AttributePriority { get; set; }
}
