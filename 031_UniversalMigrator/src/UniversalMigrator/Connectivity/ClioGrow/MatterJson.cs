/*
 * Describes one matter as an immutable record extending SlugJson<MatterJson>. It carries
 * identifiers, names, type, stage, primary contact, location, file and intake lists, contacts,
 * assigned users, custom values, timestamps and a path name. ToString, PrintMembers, GetHashCode,
 * Equals and the copy constructor are written out by hand and must list the same properties. WebId
 * is the exception: the copy constructor carries it over, but PrintMembers, GetHashCode and Equals
 * leave it out. Two matters that differ only in WebId therefore compare equal, hash alike and
 * print the same.
 */
using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Connectivity.ClioGrow;

public record MatterJson
    : SlugJson<MatterJson>,
        IEquatable<MatterJson>
{
    /// <summary>
    /// Nullable, so a matter without this id prints an empty value here and contributes 0 to the
    /// hash.
    /// </summary>
    public long? Clio_Id
    {
        get;
        init;
    }

    /// <summary>
    /// The matter's id on the web pages of the service, which its documents name it by.
    /// </summary>
    public long? WebId
    {
        get;
        init;
    }

    public string Name
    {
        get;
        init;
    }

    public string Full_Name
    {
        get;
        init;
    }

    /// <summary>
    /// Label and Value are typed object, so equality and hashing depend on the Equals and
    /// GetHashCode of whatever runtime object is stored in them.
    /// </summary>
    public object Label
    {
        get;
        init;
    }

    public string Description
    {
        get;
        init;
    }

    public object Value
    {
        get;
        init;
    }

    public MatterTypeJson Matter_Type
    {
        get;
        init;
    }

    /// <summary>
    /// Typed MatterStageJson, so comparing two matters here compares the stage Name and its
    /// IntakeStatus Category through that record's Equals.
    /// </summary>
    public MatterStageJson Matter_Status
    {
        get;
        init;
    }

    public SlugJson<ContactJson> Primary_Contact
    {
        get;
        init;
    }

    public MatterLocationJson Location
    {
        get;
        init;
    }

    /// <summary>
    /// ImmutableList does not override Equals, so Equals and GetHashCode compare this list and the
    /// other lists by reference. Two matters whose lists hold equal items in separate list
    /// instances compare unequal.
    /// </summary>
    public ImmutableList<GenericDocumentFileJson> File_Assets
    {
        get;
        init;
    }

    public ImmutableList<IntakeAttachmentDocumentFileJson> Intake_Form_Files
    {
        get;
        init;
    }

    public ImmutableList<SlugJson<ContactJson>> Contacts
    {
        get;
        init;
    }

    public ImmutableList<IdReferenceJson<UserJson>> Assigned_Users
    {
        get;
        init;
    }

    public ImmutableList<CustomFieldValueJson> Custom_Values
    {
        get;
        init;
    }

    public DateTimeJson Created_At
    {
        get;
        init;
    }

    public DateTimeJson Updated_At
    {
        get;
        init;
    }

    public DateTimeJson Custom_Created_At
    {
        get;
        init;
    }

    public string PathName
    {
        get;
        init;
    }

    /// <summary>
    /// Adds the matter Name to the Data part of the display that SlugJson&lt;MatterJson&gt; builds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder: Builder)
            .Data.Add(value: Name);
    }

    /// <summary>
    /// Writes the type name and braces around the PrintMembers output. If the base writes nothing
    /// and every property is null, the result is "MatterJson { Clio_Id = , Name = , ... PathName =
    /// }", with all nineteen printed names present.
    /// </summary>
    public override string ToString()
    {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append(value: nameof(MatterJson));
        stringBuilder.Append(value: " { ");
        if (PrintMembers(builder: stringBuilder))
        {
            stringBuilder.Append(value: ' ');
        }
        stringBuilder.Append(value: '}');
        return stringBuilder.ToString();
    }

    /// <summary>
    /// Writes the base members, then ", " only if the base wrote any, then nineteen "Name = value"
    /// pairs in declaration order, skipping WebId. Null references print as nothing after " = ",
    /// and nested records print through their own ToString.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder: builder))
        {
            builder.Append(value: ", ");
        }
        builder.Append(value: "Clio_Id");
        builder.Append(value: " = ");
        builder.Append(value: Clio_Id.ToString());
        builder.Append(value: ", ");
        builder.Append(value: "Name");
        builder.Append(value: " = ");
        builder.Append(value: (object?)Name);
        builder.Append(value: ", ");
        builder.Append(value: "Full_Name");
        builder.Append(value: " = ");
        builder.Append(value: (object?)Full_Name);
        builder.Append(value: ", ");
        builder.Append(value: "Label");
        builder.Append(value: " = ");
        builder.Append(value: (object?)Label);
        builder.Append(value: ", ");
        builder.Append(value: "Description");
        builder.Append(value: " = ");
        builder.Append(value: (object?)Description);
        builder.Append(value: ", ");
        builder.Append(value: "Value");
        builder.Append(value: " = ");
        builder.Append(value: (object?)Value);
        builder.Append(value: ", ");
        builder.Append(value: "Matter_Type");
        builder.Append(value: " = ");
        builder.Append(value: (object?)Matter_Type);
        builder.Append(value: ", ");
        builder.Append(value: "Matter_Status");
        builder.Append(value: " = ");
        builder.Append(value: (object?)Matter_Status);
        builder.Append(value: ", ");
        builder.Append(value: "Primary_Contact");
        builder.Append(value: " = ");
        builder.Append(value: (object?)Primary_Contact);
        builder.Append(value: ", ");
        builder.Append(value: "Location");
        builder.Append(value: " = ");
        builder.Append(value: (object?)Location);
        builder.Append(value: ", ");
        builder.Append(value: "File_Assets");
        builder.Append(value: " = ");
        builder.Append(value: (object?)File_Assets);
        builder.Append(value: ", ");
        builder.Append(value: "Intake_Form_Files");
        builder.Append(value: " = ");
        builder.Append(value: (object?)Intake_Form_Files);
        builder.Append(value: ", ");
        builder.Append(value: "Contacts");
        builder.Append(value: " = ");
        builder.Append(value: (object?)Contacts);
        builder.Append(value: ", ");
        builder.Append(value: "Assigned_Users");
        builder.Append(value: " = ");
        builder.Append(value: (object?)Assigned_Users);
        builder.Append(value: ", ");
        builder.Append(value: "Custom_Values");
        builder.Append(value: " = ");
        builder.Append(value: (object?)Custom_Values);
        builder.Append(value: ", ");
        builder.Append(value: "Created_At");
        builder.Append(value: " = ");
        builder.Append(value: (object?)Created_At);
        builder.Append(value: ", ");
        builder.Append(value: "Updated_At");
        builder.Append(value: " = ");
        builder.Append(value: (object?)Updated_At);
        builder.Append(value: ", ");
        builder.Append(value: "Custom_Created_At");
        builder.Append(value: " = ");
        builder.Append(value: (object?)Custom_Created_At);
        builder.Append(value: ", ");
        builder.Append(value: "PathName");
        builder.Append(value: " = ");
        builder.Append(value: (object?)PathName);
        return true;
    }

    /// <summary>
    /// Chains nineteen property hashes onto the base hash, multiplying by -1521134295 before adding
    /// each one. It uses the same set and order as Equals, and null properties add 0. Because WebId
    /// is not included, changing WebId never changes the hash, which stays consistent with Equals
    /// leaving it out.
    /// </summary>
    public override int GetHashCode()
    {
        return ((((((((((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(obj: Clio_Id)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(obj: Name!)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(obj: Full_Name!)) * -1521134295 + EqualityComparer<object?>.Default.GetHashCode(obj: Label!)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(obj: Description!)) * -1521134295 + EqualityComparer<object?>.Default.GetHashCode(obj: Value!)) * -1521134295 + EqualityComparer<MatterTypeJson?>.Default.GetHashCode(obj: Matter_Type!)) * -1521134295 + EqualityComparer<MatterStageJson?>.Default.GetHashCode(obj: Matter_Status!)) * -1521134295 + EqualityComparer<SlugJson<ContactJson>?>.Default.GetHashCode(obj: Primary_Contact!)) * -1521134295 + EqualityComparer<MatterLocationJson?>.Default.GetHashCode(obj: Location!)) * -1521134295 + EqualityComparer<ImmutableList<GenericDocumentFileJson>?>.Default.GetHashCode(obj: File_Assets!)) * -1521134295 + EqualityComparer<ImmutableList<IntakeAttachmentDocumentFileJson>?>.Default.GetHashCode(obj: Intake_Form_Files!)) * -1521134295 + EqualityComparer<ImmutableList<SlugJson<ContactJson>>?>.Default.GetHashCode(obj: Contacts!)) * -1521134295 + EqualityComparer<ImmutableList<IdReferenceJson<UserJson>>?>.Default.GetHashCode(obj: Assigned_Users!)) * -1521134295 + EqualityComparer<ImmutableList<CustomFieldValueJson>?>.Default.GetHashCode(obj: Custom_Values!)) * -1521134295 + EqualityComparer<DateTimeJson?>.Default.GetHashCode(obj: Created_At!)) * -1521134295 + EqualityComparer<DateTimeJson?>.Default.GetHashCode(obj: Updated_At!)) * -1521134295 + EqualityComparer<DateTimeJson?>.Default.GetHashCode(obj: Custom_Created_At!)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(obj: PathName!);
    }

    /// <summary>
    /// Returns true for the same instance. Otherwise the base comparison must succeed before the
    /// nineteen properties are checked in order, stopping at the first difference. Strings compare
    /// ordinally, and the nullable ids compare by presence and value.
    /// </summary>
    public virtual bool Equals(MatterJson? other)
    {
        return (object)this == other
            || (base.Equals(other: other)
                && EqualityComparer<long?>.Default.Equals(x: Clio_Id, y: other.Clio_Id)
                && EqualityComparer<string?>.Default.Equals(x: Name, y: other.Name)
                && EqualityComparer<string?>.Default.Equals(x: Full_Name, y: other.Full_Name)
                && EqualityComparer<object?>.Default.Equals(x: Label, y: other.Label)
                && EqualityComparer<string?>.Default.Equals(x: Description, y: other.Description)
                && EqualityComparer<object?>.Default.Equals(x: Value, y: other.Value)
                && EqualityComparer<MatterTypeJson?>.Default.Equals(x: Matter_Type, y: other.Matter_Type)
                && EqualityComparer<MatterStageJson?>.Default.Equals(x: Matter_Status, y: other.Matter_Status)
                && EqualityComparer<SlugJson<ContactJson>?>.Default.Equals(x: Primary_Contact, y: other.Primary_Contact)
                && EqualityComparer<MatterLocationJson?>.Default.Equals(x: Location, y: other.Location)
                && EqualityComparer<ImmutableList<GenericDocumentFileJson>?>.Default.Equals(x: File_Assets, y: other.File_Assets)
                && EqualityComparer<ImmutableList<IntakeAttachmentDocumentFileJson>?>.Default.Equals(x: Intake_Form_Files, y: other.Intake_Form_Files)
                && EqualityComparer<ImmutableList<SlugJson<ContactJson>>?>.Default.Equals(x: Contacts, y: other.Contacts)
                && EqualityComparer<ImmutableList<IdReferenceJson<UserJson>>?>.Default.Equals(x: Assigned_Users, y: other.Assigned_Users)
                && EqualityComparer<ImmutableList<CustomFieldValueJson>?>.Default.Equals(x: Custom_Values, y: other.Custom_Values)
                && EqualityComparer<DateTimeJson?>.Default.Equals(x: Created_At, y: other.Created_At)
                && EqualityComparer<DateTimeJson?>.Default.Equals(x: Updated_At, y: other.Updated_At)
                && EqualityComparer<DateTimeJson?>.Default.Equals(x: Custom_Created_At, y: other.Custom_Created_At)
                && EqualityComparer<string?>.Default.Equals(x: PathName, y: other.PathName));
    }

    /// <summary>
    /// Copy constructor behind with expressions. All twenty properties, WebId included, are
    /// assigned from the original, so the clone shares the same lists, nested records and Label and
    /// Value objects.
    /// </summary>
    protected MatterJson(MatterJson original)
        : base(original: original)
    {
        Clio_Id = original.Clio_Id;
        WebId = original.WebId;
        Name = original.Name;
        Full_Name = original.Full_Name;
        Label = original.Label;
        Description = original.Description;
        Value = original.Value;
        Matter_Type = original.Matter_Type;
        Matter_Status = original.Matter_Status;
        Primary_Contact = original.Primary_Contact;
        Location = original.Location;
        File_Assets = original.File_Assets;
        Intake_Form_Files = original.Intake_Form_Files;
        Contacts = original.Contacts;
        Assigned_Users = original.Assigned_Users;
        Custom_Values = original.Custom_Values;
        Created_At = original.Created_At;
        Updated_At = original.Updated_At;
        Custom_Created_At = original.Custom_Created_At;
        PathName = original.PathName;
    }

    /// <summary>
    /// Leaves every property null or empty-valued until an object initializer sets it, so code
    /// reading the lists or nested records has to allow for null.
    /// </summary>
    public MatterJson()
    {
        
    }
}
