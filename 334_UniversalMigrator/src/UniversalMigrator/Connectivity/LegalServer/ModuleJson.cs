/*
 * Groups seven optional uuid strings on one JsonRecord, one each for matter, service, grant,
 * event, to-do, organization and contact. It declares its own text form, hashing, equality and
 * copy constructor. Each of these starts from the base version and then handles the seven strings
 * in declaration order, so a new property has to be added to all four to take part.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LegalServer;

public record ModuleJson : JsonRecord
{
    public string Matter_Uuid { get; init; }
    public string Service_Uuid { get; init; }
    public string Grant_Uuid { get; init; }
    public string Event_Uuid { get; init; }
    public string ToDo_Uuid { get; init; }
    public string Organization_Uuid { get; init; }
    public string Contact_Uuid { get; init; }

    #region Printability
    /// <summary>
    /// Output reads "ModuleJson { ... }" with a space before the closing brace, since PrintMembers
    /// always returns true.
    /// </summary>
    public override string ToString()
    {
        StringBuilder builder = new();
        builder.Append("ModuleJson { ");
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Null uuids append nothing, so an unset link prints as "Matter_Uuid = " followed directly by
    /// the next separator.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if(base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append("Matter_Uuid = ");
        builder.Append(Matter_Uuid);
        builder.Append(", Service_Uuid = ");
        builder.Append(Service_Uuid);
        builder.Append(", Grant_Uuid = ");
        builder.Append(Grant_Uuid);
        builder.Append(", Event_Uuid = ");
        builder.Append(Event_Uuid);
        builder.Append(", ToDo_Uuid = ");
        builder.Append(ToDo_Uuid);
        builder.Append(", Organization_Uuid = ");
        builder.Append(Organization_Uuid);
        builder.Append(", Contact_Uuid = ");
        builder.Append(Contact_Uuid);
        return true;
    }
    #endregion

    #region Equality
    /// <summary>
    /// One step, worked: with base hash h and Matter_Uuid null, the new value is h * -1521134295 +
    /// 0; overflow wraps in the default unchecked context.
    /// </summary>
    public override int GetHashCode()
    {
        var hashCode = base.GetHashCode();
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Matter_Uuid);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Service_Uuid);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Grant_Uuid);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Event_Uuid);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ToDo_Uuid);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Organization_Uuid);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Contact_Uuid);
        return hashCode;
    }

    /// <summary>
    /// Short-circuits on the same reference. Otherwise the seven strings are compared ordinally,
    /// and only after base.Equals(other) succeeds.
    /// </summary>
    public virtual bool Equals(ModuleJson other) => ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<string>.Default.Equals(Matter_Uuid, other.Matter_Uuid) && EqualityComparer<string>.Default.Equals(Service_Uuid, other.Service_Uuid) && EqualityComparer<string>.Default.Equals(Grant_Uuid, other.Grant_Uuid) && EqualityComparer<string>.Default.Equals(Event_Uuid, other.Event_Uuid) && EqualityComparer<string>.Default.Equals(ToDo_Uuid, other.ToDo_Uuid) && EqualityComparer<string>.Default.Equals(Organization_Uuid, other.Organization_Uuid) && EqualityComparer<string>.Default.Equals(Contact_Uuid, other.Contact_Uuid);
    #endregion

    #region Cloning
    /// <summary>
    /// Assigns each uuid string straight across, so the strings are shared with the original.
    /// </summary>
    protected ModuleJson(ModuleJson original) : base(original)
    {
        Matter_Uuid = original.Matter_Uuid;
        Service_Uuid = original.Service_Uuid;
        Grant_Uuid = original.Grant_Uuid;
        Event_Uuid = original.Event_Uuid;
        ToDo_Uuid = original.ToDo_Uuid;
        Organization_Uuid = original.Organization_Uuid;
        Contact_Uuid = original.Contact_Uuid;
    }

    /// <summary>
    /// Restated because declaring the copy constructor drops the implicit parameterless one.
    /// </summary>
    public ModuleJson()
    {
    }
    #endregion
}
