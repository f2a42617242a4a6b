namespace UniversalMigrator.Connectivity.NetDocuments;

/// <summary>
/// Wire shape of one attribute definition as returned by the service, with every property required
/// so deserialized or hand-built instances must set each one. Ids under 1000 are built-in
/// attributes; the display builder shows Id, Type and Name for debugging.
/// </summary>
public record AttributeDefinitionJson
    : DisplayRecord
    , IHasId<Int64>
{
    /// <summary>ID of the attribute. Will be an ID below 1000 for built-in attributes.</summary>
    public required Int64 Id { get; init; }

    /// <summary>The name of the attribute.</summary>
    public required String? Name { get; init; } = nameof(String.Empty);

    /// <summary>Describes the data type of the attribute.</summary>
    public required AttributeDefinitionType Type { get; init; }

    /// <summary>Describes the maximum number of characters allowed for the attribute; 0 for attributes that do not use this, -1 to use the maximum length of the column.</summary>
    public required Int64 MaxLength { get; init; }

    /// <summary>Specifies whether or not to prompt the user if the saved value for this attribute is empty when checking the document out or in.</summary>
    public required Boolean PromptIfEmpty { get; init; }

    /// <summary>Describes whether a value for the attribute is required when checking the document out or in.</summary>
    public required Boolean IsRequired { get; init; }

    /// <summary>Describes whether the attribute should be changed to UPPERCASE by the application when checking the document out or in.</summary>
    public required Boolean ForceUppercase { get; init; }

    /// <summary>Specifies whether or not punctuation are permitted for this attribute.</summary>
    public required Boolean AllowPunctuation { get; init; }

    /// <summary>Specifies whether a lookup list should be used by the application when prompting the user for the attribute when checking the document out or in.</summary>
    public required Boolean UseLookup { get; init; }

    /// <summary>Describes whether a client or matter table is linked to this attribute. The value of this property will be 1000 for attributes linked to a client table, 1001 for attributes linked to a matter table.</summary>
    public required Int64 Linked { get; init; }

    /// <summary>Determines whether appropriate security restrictions should be applied to the lookup table if this attribute is linked to a client or matter table. Security restrictions will be applied when this value is set to true, and will not be applied when false.</summary>
    public required Boolean Security { get; init; }

    /// <summary>Specifies whether or not Desktop users should see the value for this attribute in a lookup list. This property does not apply to ndTRAC attributes.</summary>
    public required Boolean HideLookup { get; init; }

    /// <summary>Specifies whether or not users from outside an external folder should see the value for this attribute in a lookup list. This property only applies to ndTRAC attributes.</summary>
    public required Boolean HideLookupFromExternalMembers { get; init; }

    /// <summary>Specifies whether or not members of an External Folder external team should see values in ndMatter table views (for instance, when opening up ndMatter: New Matter window) that do not belong to the current External Folder.</summary>
    public required Boolean LimitTableVisibility { get; init; }

    /// <summary>Specifies that a value for this attribute should be pulled from another attribute when a document is checked in or out. Valid values include attribute ID's of attribtues that are one of the following types: DateTime, Numeric, Client lookup (if the current attribute is linked to a client), Matter lookup (if the current attribute is linked to a matter), Link lookup, Associate lookup, Lawyer lookup.</summary>
    public required Int64 DefaultFrom { get; init; }

    /// <summary>If this attribute is a DateTime attribute, this attribute specifies that the attribute should default to the current date.</summary>
    public required Boolean DefaultToCurrentDate { get; init; }

    /// <summary>Increases the maximum length of the attribute by the Id of the attribute defined by this member. Used by attributes that get their maximum length from a value in a linked table.</summary>
    public required Int64 ExtendLength { get; init; }

    /// <summary>Specifies whether or not the value of this attribute should be changeable by the user. A value of true indicates that the attribute is read-only and cannot be changed by the user, and a value of false indicates that the attribute is not read-only and can be changed by the user.</summary>
    public required Boolean ReadOnly { get; init; }

    /// <summary>Specifies that this attribute can have more than one value. The max length of the attribute will define the maximum length of individual values.</summary>
    public required Boolean AllowMultipleValues { get; init; }

    /// <summary>When true, indicates that this attribute's value should not be moved from the source workspace to the destination workspace when using copy or move functions.</summary>
    public required Boolean DoNotCopy { get; init; }

    /// <summary>When the existing value for a QuickValue attribute is cleared, this attribute specifies the behavior to use when loading defaults from another attribute with the DefaultFromBehavior property. Legacy behavior is to look into the linked client or matter when defaulting. With the new behavior, the defaults will only be looked up if the value of the attribute that is linked to a client or matter was previously populated.</summary>
    public required AttributeDefinitionFromBehavior DefaultFromBehavior { get; init; }

    /// <summary>Specifies if an attribute is a Dynamic Attribute.</summary>
    public required Boolean IsDynamic { get; init; }

    /// <summary>When true, specifies that the dynamic attribute value should be retained when the insert match is run.</summary>
    public required Boolean RetainDynamicValue { get; init; }

    /// <summary>When true, specifies that the attribute is used to link to a user. In these cases, the attribute values can be a user's email, their full name, or the NetDocuments ID.</summary>
    public required Boolean IsLinkedToUsers { get; init; }

    /// <summary>When true, specifies that the attribute is used to automatically assign a workspace template based on the specified value.</summary>
    public required Boolean HasWorkspaceTemplate { get; init; }

    /// <summary>
    /// An empty definition with Name set again, e.g. the default Data of
    /// AttributeDefinitionAddRequest; an object initializer overwrites the members it sets.
    /// </summary>
    [SetsRequiredMembers]
    public AttributeDefinitionJson() {
        Name = nameof(String.Empty);
    }

    #region Display

    /// <summary>
    /// Extends the base debugger display with the identifying fields, in the order Id, Type, Name.
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(Id)
            .Type.Add(Type)
            .Data.Add(Name);
    }

    #endregion
}
