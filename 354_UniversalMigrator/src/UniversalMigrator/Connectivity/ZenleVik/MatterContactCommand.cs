/*
 * Describes a command that links a contact to a matter with a role. GetNextContent merges a
 * person-shaped or company-shaped payload, chosen by ContactType, into the base content.
 */
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.ZenleVik;

public record MatterContactCommand : Command
{
    public IdCommand Matter { get; init; }

    public IdCommand Contact { get; init; }

    public Optional<ContactJsonType> ContactType { get; init; }

    public Optional<string> Role { get; init; }

    protected override ExpandoObject GetNextContent()
    {
        ExpandoObject Item = base.GetNextContent();
        // Any ContactType other than Person or Company adds nothing, and the base content is
        // returned as it is. Both branches require Contact.Id to have a value.
        if (ContactType.Value == ContactJsonType.Person)
        {
            MatterContactJsonPerson Action = new([new MatterContactJsonPersonData(Contact.Id!.Value, Role.Value)]);
            Item = Item.Merge(Action);
        }
        else if (ContactType.Value == ContactJsonType.Company)
        {
            MatterContactJsonCompany Action = new([new MatterContactJsonCompanyData(Contact.Id!.Value, Role.Value)]);
            Item = Item.Merge(Action);
        }
        return Item;
    }
}
