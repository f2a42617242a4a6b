/*
 * Postal mail record with no fields of its own. Its debugger display adds the person's first and
 * last name, taken from the inherited Properties map, and hashing and printing defer entirely to
 * the base record.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.HubSpot;

public partial record PostalMailJson : CustomObjectJson
{
    #region Constructor overloads

    public PostalMailJson() {}

    #endregion

    #region Methods

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Properties?.TryGetValue(CustomProperties.Person_FirstName), Properties?.TryGetValue(CustomProperties.Person_LastName));
    }

    #endregion

    #region Hash codes

    public override int GetHashCode()
    {
        unchecked
        {
            return base.GetHashCode();
        }
    }

    public override string ToString()
    {
        var builder = new StringBuilder();

        builder.Append($"{nameof(PostalMailJson)} {{ ");

        if (PrintMembers(builder))
            builder.Append(' ');

        builder.Append('}');

        return builder.ToString();
    }

    /// <summary>
    /// Returns the base result unchanged, so when the base prints nothing ToString yields
    /// "PostalMailJson { }".
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }

    #endregion
}
