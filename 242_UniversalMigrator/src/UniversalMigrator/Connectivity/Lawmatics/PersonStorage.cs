/*
 * Stores one person as a row typed by its JSON source, flattening name parts, personal details,
 * contact data and related ids into nullable columns.
 */
using Microsoft.EntityFrameworkCore;

using Framework.Storage;

namespace UniversalMigrator.Connectivity.Lawmatics;

public class PersonStorage : StorageBase<PersonJson>
{
    public required string? First_Name { get; set; }

    public required string? Middle_Name { get; set; }

    public required string? Last_Name { get; set; }

    public required string? Name_Prefix { get; set; }

    public required string? Name_Suffix { get; set; }

    public required string? Informal_Name { get; set; }

    public required string? Gender { get; set; }

    public required string? Marital_Status { get; set; }

    public required string? Bio { get; set; }

    public required string? Hobbies { get; set; }

    public required string? Occupation { get; set; }

    public required string? Social_Security { get; set; }

    /// <summary>
    /// Only the date of birth is typed as a DateTime; every other column in this class is a
    /// nullable string.
    /// </summary>
    public required DateTime? Birthdate { get; set; }

    public required string? Citizenship { get; set; }

    public required string? Drivers_License { get; set; }

    public required string? Email { get; set; }

    public required string? Phone { get; set; }

    /// <summary>
    /// Client, company, contact type and creator are held as plain string ids, with no navigation
    /// properties to the records they name.
    /// </summary>
    public required string? Client_Id { get; set; }

    public required string? Company_Id { get; set; }

    public required string? Custom_Contact_Type_Id { get; set; }

    public required string? Created_By_Id { get; set; }
}
