/*
 * Matches each source custom field definition to an attribute that already exists on the target
 * cabinet, reading only the cached cabinet attribute list and creating nothing. The filter limits
 * which definition packets are processed to those whose parent type is enabled by the matter or
 * document-file include. InjectItemAsync narrows the cached attributes in three steps: by name
 * equal to the packet's Subject, then by an attribute type allowed for the source Kind, then by
 * whether the attribute is a lookup. Each step that leaves nothing throws its own
 * InvalidOperationException, so the message tells the operator which criterion failed. The
 * surviving attribute definition is returned as the agent's result.
 */
using System.Net.Http;
using System.Text.Json.Serialization;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.NetDocuments.Agents;

internal class CustomFieldDefinitionAgent : Agent<CustomFieldDefinitionPacket, CabinetAttributeDefinitionJson, Include_Any>
{
    /// <summary>
    /// Both include settings are read with IsEnabled(false) in the filter below to decide whether
    /// matter-parented or document-file-parented definitions are processed.
    /// </summary>
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
    public required Include_DocumentFileCustomFieldDefinition Include_DocumentFileCustomFieldDefinition { protected get; init; }
    public required ScopeResolverAgentResults Cabinet { protected get; init; }
    public required CabinetAttributesApiCache CabinetAttributes { protected get; init; }

    protected override IQueryable<Frame<CustomFieldDefinitionPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CustomFieldDefinitionPacket>> DbSet)
    {
        // A disabled include contributes an empty string, which WhereIsNotBlank drops. With only
        // matters enabled the array holds one parent type; with both disabled it is empty and is
        // passed to WhereParentTypeIn as is.
        string[] parentTypes = new[] {
            Include_MatterCustomFieldDefinition.IsEnabled(false) ? MigrationDbContextTables.MatterPacket:"",
            Include_DocumentFileCustomFieldDefinition.IsEnabled(false) ? MigrationDbContextTables.DocumentFilePacket:""
            }.WhereIsNotBlank().ToArray();
        return base.ActionPlanBuilder_ApplyFilter(DbSet)
            .WhereParentTypeIn(parentTypes);
    }
    
    protected override async Task<CabinetAttributeDefinitionJson> InjectItemAsync(Frame<CustomFieldDefinitionPacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
    {
        // Allowed target attribute types per source shape. Text lines may land on a picklist or a
        // string attribute, long text only on a string, and dates and numbers on their own type or
        // a picklist.
        HashSet<AttributeDefinitionType> v_pick = [AttributeDefinitionType.Picklist];
        HashSet<AttributeDefinitionType> v_text = [AttributeDefinitionType.Picklist, AttributeDefinitionType.String];
        HashSet<AttributeDefinitionType> v_longtext = [AttributeDefinitionType.String];
        HashSet<AttributeDefinitionType> v_date = [AttributeDefinitionType.Date, AttributeDefinitionType.Picklist];
        HashSet<AttributeDefinitionType> v_number = [AttributeDefinitionType.Number, AttributeDefinitionType.Picklist];
        HashSet<AttributeDefinitionType> v_void = [];

        // The set always holds exactly one flag, so the later Contains check works as an equality
        // test against each attribute's IsLookup().
        HashSet<bool> IsLookup = new HashSet<bool>();

        // Preset packets and checkbox lists require a lookup attribute; every other kind requires
        // a non-lookup one.
        if (Input.Final.Kind == MigrationDbContextTables.CustomFieldPresetPacket || Input.Final.Kind == CustomFieldDefinitionPacketKind.CheckBoxList)
        {
            IsLookup.Add(true);
        }
        else
        {
            IsLookup.Add(false);
        }

        // Any kind not listed falls to the empty set, which produces the mapping error below. For
        // example, Money maps to Number or Picklist, while HtmlArea maps to String only.
        HashSet<AttributeDefinitionType> ValidTypes = Input.Final.Kind switch
        {
            var k when k == CustomFieldDefinitionPacketKind.TextLine => v_text,
            var k when k == CustomFieldDefinitionPacketKind.TextArea => v_longtext,
            var k when k == CustomFieldDefinitionPacketKind.HtmlArea => v_longtext,
            var k when k == CustomFieldDefinitionPacketKind.Integer => v_number,
            var k when k == CustomFieldDefinitionPacketKind.Date => v_date,
            var k when k == CustomFieldDefinitionPacketKind.Time => v_date,
            var k when k == CustomFieldDefinitionPacketKind.DateTime => v_date,
            var k when k == CustomFieldDefinitionPacketKind.CheckBox => v_text,
            var k when k == CustomFieldDefinitionPacketKind.Money => v_number,
            var k when k == CustomFieldDefinitionPacketKind.SocialSecurityNumber => v_text,
            var k when k == CustomFieldDefinitionPacketKind.Recipient_Line1 => v_text,
            var k when k == CustomFieldDefinitionPacketKind.Recipient_Line2 => v_text,
            var k when k == CustomFieldDefinitionPacketKind.Address_Line1 => v_text,
            var k when k == CustomFieldDefinitionPacketKind.Address_Line2 => v_text,
            var k when k == CustomFieldDefinitionPacketKind.City => v_text,
            var k when k == CustomFieldDefinitionPacketKind.State => v_text,
            var k when k == CustomFieldDefinitionPacketKind.ZipCode => v_text,
            var k when k == CustomFieldDefinitionPacketKind.EmailAddress => v_text,
            var k when k == CustomFieldDefinitionPacketKind.PhoneNumber => v_text,
            var k when k == CustomFieldDefinitionPacketKind.FaxNumber => v_text,
            var k when k == CustomFieldDefinitionPacketKind.WebAddress => v_text,
            var k when k == MigrationDbContextTables.CustomFieldPresetPacket => v_pick,
            var k when k == CustomFieldDefinitionPacketKind.CheckBoxList => v_pick,
            _ => v_void
        };

        // Candidates are the cached cabinet attributes whose name equals the packet's Subject, so
        // several attributes of different types can share a name here.
        var xs = CabinetAttributes.Values.Where(x => x.Name.AsText().Equals(Input.Final.Subject)).ToList();

        if (xs.IsEmpty())
        {
            throw new InvalidOperationException($"Nutrient custom attribute definition {Input.Final.Subject} wasn't found on cabinet {Cabinet.Value?.Id} - {Cabinet.Value?.Name}. This is a programming bug and you will need to apply an ADF agent fix.");
        }

        // The type filter runs before the empty-set check. With an empty ValidTypes, xt is also
        // empty, so checking ValidTypes first makes the mapping error win over the type-mismatch
        // error.
        var xt = xs.Where(x => ValidTypes.Contains(x.GetAttributeDefinitionType())).ToList();
        if (ValidTypes.IsEmpty())
        {
            throw new InvalidOperationException($"A matching custom attribute could not be found because the source data {Input.Final.Kind} is mapped invalidly. This is a programming bug and you will need to apply an ADF agent fix.");
        }
        if (xt.IsEmpty())
        {
            // Renders the allowed types so the message names what the attributeType should have
            // been.
            var y0 = ValidTypes.JoinSpace(1);
            throw new InvalidOperationException($"A matching custom attribute was found with the name {Input.Final.Subject}, but this type of custom attribute should have an attributeType of {y0}");
        }

        // Keeps only attributes whose lookup flag equals the required one. When none remain, the
        // branch reports which direction mismatched.
        var x1 = xt.Where(x => IsLookup.Contains(x.IsLookup())).ToList();
        if (x1.IsEmpty())
        {
            if (IsLookup.Contains(true))
            {
                throw new InvalidOperationException($"A matching custom attribute was found with the name {Input.Final.Subject}, but this source data or custom attribute should be a lookup, and the value should be isDataLookup set to true in NetDocuments. To resolve this issue, delete the existing attribute and apply again.");
            }
            else
            {
                throw new InvalidOperationException($"A matching custom attribute was found with the name {Input.Final.Subject}, but this source data or custom attribute should not be a lookup, and the value should be isDataLookup set to false in NetDocuments. To resolve this issue, delete the existing attribute and apply again.");
            }
        }

        // Takes the first remaining candidate. If several share the name, type and lookup flag,
        // their order in the cache decides which one is used.
        var x2 = x1.Where(x => true).FirstOrDefault();
        
        if (x2 is null)
        {
            throw new InvalidOperationException("A matching custom attribute was found, and this source data indicates a picklist is likely needed, both of which are matching criteria for custom attribute sync, but an attribute wasn't returned from the NetDocuments API.");
        }

        return x2;
    }
}
