/*
 * Turns one person JSON object into one PersonStorage row. The raw JSON is kept alongside columns
 * for names, personal details, contact fields and four relationship ids. Purge yields the purge
 * action for the person table only, and CachedApiClient exposes these rows as Contacts.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Lawmatics;

public class PersonParser : StorageParser<PersonJson>
{
    public override IEnumerable<Action<StorageContext, ImmutableArray<string>?>> Purge()
    {
        yield return StoragePurger.Purge<PersonStorage>;
    }

    public override IEnumerable<StorageBase> Parse(PersonJson Input)
    {
        // Each attribute column reads through Attributes?, and each relationship id reads through
        // Relationships?.X?.Data?.Id. A missing node at any level therefore yields null in that
        // column rather than an exception.
        yield return new PersonStorage
        {
            JSON = Input,

            Id = Input.Id,
            Type = Input.Type,
            Created_At = Input.Attributes?.Created_At,
            Updated_At = Input.Attributes?.Updated_At,
            First_Name = Input.Attributes?.First_Name,
            Middle_Name = Input.Attributes?.Middle_Name,
            Last_Name = Input.Attributes?.Last_Name,
            Name_Prefix = Input.Attributes?.Name_Prefix,
            Name_Suffix = Input.Attributes?.Name_Suffix,
            Informal_Name = Input.Attributes?.Informal_Name,
            Gender = Input.Attributes?.Gender,
            Marital_Status = Input.Attributes?.Marital_Status,
            Bio = Input.Attributes?.Bio,
            Hobbies = Input.Attributes?.Hobbies,
            Occupation = Input.Attributes?.Occupation,
            Social_Security = Input.Attributes?.Social_Security,
            Birthdate = Input.Attributes?.Birthdate,
            Citizenship = Input.Attributes?.Citizenship,
            Drivers_License = Input.Attributes?.Drivers_License,
            Email = Input.Attributes?.Email,
            Phone = Input.Attributes?.Phone,
            Client_Id = Input.Relationships?.Client?.Data?.Id,
            Company_Id = Input.Relationships?.Company?.Data?.Id,
            Custom_Contact_Type_Id = Input.Relationships?.Custom_Contact_Type?.Data?.Id,
            Created_By_Id = Input.Relationships?.Created_By?.Data?.Id
        };
    }
}
