using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.CenterBase;

/// <summary>
///     A Potential New Client
/// </summary>
/// <param name="Contact">Contact</param>
/// <param name="Prefix">Prefix</param>
/// <param name="Name_First">Name - First</param>
/// <param name="Name_Middle">Name - Middle</param>
/// <param name="Name_Last">Name - Last</param>
/// <param name="DateOfBirth">Date of Birth</param>
/// <param name="SocialSecurityNumber">Social Security Number</param>
/// <param name="PracticeArea">Practice Area</param>
/// <param name="Matter">Matter</param>
/// <param name="Status">Status</param>
/// <param name="Description">Description</param>
/// <typeparam name="TField"></typeparam>
/// <typeparam name="TOption"></typeparam>
public record PotentialNewClientFieldSet<TField, TOption> : FieldSet<TField, TOption>
{
    /// <summary>
    /// All eleven slots are required at creation, and init-only setters mean they can be changed
    /// afterwards only through a with-expression copy.
    /// </summary>
    public required TField Contact { get; init; }
    public required TField Prefix { get; init; }
    public required TField Name_First { get; init; }
    public required TField Name_Middle { get; init; }
    public required TField Name_Last { get; init; }
    public required TField DateOfBirth { get; init; }
    public required TField SocialSecurityNumber { get; init; }
    public required TField PracticeArea { get; init; }
    public required TField Matter { get; init; }
    public required TField Status { get; init; }
    public required TField Description { get; init; }

    /// <summary>
    /// The list starts with the base fields and then holds these eleven in declaration order, which
    /// is the order consumers can rely on.
    /// </summary>
    public override List<TField> ToList()
    {
        var r = new List<TField>();
        // Kept first so inherited fields come before this record's own fields.
        r.Add(base.ToList());

        // The adds below follow the property declaration order. Reordering properties without
        // reordering these adds, or the reverse, silently moves values to the wrong positions.
        r.Add(Contact);
        r.Add(Prefix);
        r.Add(Name_First);
        r.Add(Name_Middle);
        r.Add(Name_Last);
        r.Add(DateOfBirth);
        r.Add(SocialSecurityNumber);
        r.Add(PracticeArea);
        r.Add(Matter);
        r.Add(Status);
        r.Add(Description);
        return r;
    }
}
