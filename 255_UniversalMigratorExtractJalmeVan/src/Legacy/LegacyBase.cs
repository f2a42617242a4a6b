using System.Collections.Immutable;
using System.Text;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.JalmeVan.Legacy;

/// <summary>
/// This class represents a legacy record that holds extra data.
/// </summary>
/// <typeparam name="T">The type of identifier used to compare legacy records.</typeparam>
internal record LegacyBase<T> : LegacyRecord<T>
{
    /// <summary>
    /// Contains the raw data (columns).
    /// </summary>
    public required ImmutableDictionary<String, Object> Raw_Content { get; init; }

    /// <summary>
    /// Derived records override this with their own type name, so this text only appears for a
    /// plain LegacyBase.
    /// </summary>
    public override string ToString()
    {
        StringBuilder Sb = new StringBuilder();
        Sb.Append("LegacyBase { ");
        if (PrintMembers(Sb))
        {
            Sb.Append(' ');
        }
        Sb.Append('}');
        return Sb.ToString();
    }

    /// <summary>
    /// Raw_Content is added through StringBuilder.Append(object), so it prints the type name of the
    /// dictionary rather than its entries.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("Raw_Content = ");
        builder.Append(Raw_Content);
        return true;
    }
}
