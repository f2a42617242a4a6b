/*
 * Carries the metadata of one entity definition as read from JSON: System.Text.Json fills the
 * init-only properties during deserialization, renaming a few through JsonPropertyName, and
 * nothing in the record changes them afterwards. The record declares its own EqualityContract and
 * copy constructor, so `with` expressions and cloning go through a hand-written copy in which each
 * property must be listed. For display, the debugger builder adds only Name_List to whatever the
 * base builds. PrintMembers, which the record's synthesized ToString calls, writes "Name = value"
 * pairs from Name_List through Settings, in declaration order, after whatever the base wrote.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.DynamicsBase;

/// <summary>
/// Derives from a generic JSON record base keyed by string. It supplies the Id override, and it
/// extends the base's equality, copy and printing hooks rather than replacing them. Every member is
/// init-only, so after construction an instance changes only through a `with` copy.
/// </summary>
public record EntityDefinitionJson : System.Text.Json.JsonRecord<string>
{
    /// <summary>
    /// Declaring the protected copy constructor below suppresses the implicit parameterless
    /// constructor. This explicit one keeps the record usable with object initializers and with
    /// System.Text.Json, which needs a public parameterless constructor when no other constructor
    /// is marked for it.
    /// </summary>
    public EntityDefinitionJson() { }

    // Keep json property names.

    [JsonPropertyName("metadataid"  )] public override string Id { get; init; } = default!;
    /// <summary>
    /// Name_List and Name_Item are the two names that code reading this record sees most. Name_List
    /// is bound from "EntitySetName" and is also what the debugger display shows. Renaming the C#
    /// property without keeping the attribute would break binding silently: the value would just
    /// stay null.
    /// </summary>
    [JsonPropertyName("EntitySetName")] public string Name_List  { get; init; } = default!;
    /// <summary>
    /// Bound from "LogicalName". If the key is missing from the payload, the property keeps its
    /// initializer value, which is null despite the non-nullable string type, because `default!`
    /// only silences the compiler warning.
    /// </summary>
    [JsonPropertyName("LogicalName" )] public string Name_Item   { get; init; } = default!;

    /// <summary>
    /// Properties without an attribute take their JSON key from the C# property name, unless the
    /// serializer options set a naming policy. Here a payload key "ExternalName" binds directly.
    /// Like every string here, an absent key leaves null, not an empty string.
    /// </summary>
    public string ExternalName           { get; init; } = default!;
    public string ExternalCollectionName { get; init; } = default!;
    public string CollectionSchemaName   { get; init; } = default!;
    public string LogicalCollectionName  { get; init; } = default!;
    public string SchemaName             { get; init; } = default!;

    /// <summary>
    /// These three bind "PrimaryNameAttribute", "PrimaryImageAttribute" and "PrimaryIdAttribute".
    /// Each holds the name of an attribute as text, not the attribute's value, so it can be used as
    /// a key when looking things up in attribute data elsewhere.
    /// </summary>
    [JsonPropertyName("PrimaryNameAttribute" )] public string Property_Name  { get; init; } = default!;
    [JsonPropertyName("PrimaryImageAttribute")] public string Property_Image { get; init; } = default!;
    [JsonPropertyName("PrimaryIdAttribute"   )] public string Property_Id    { get; init; } = default!;

    /// <summary>
    /// For value-typed members, `default!` simply yields 0 or false, so an absent key reads as 0 or
    /// false and can't be told apart from a real 0 or false. A JSON null for a bool or long is
    /// different: System.Text.Json throws a JsonException instead of leaving the default.
    /// </summary>
    public long    ActivityTypeMask                     { get; init; } = default!;
    public bool    AutoRouteToOwnerQueue                { get; init; } = default!;
    public bool    CanTriggerWorkflow                   { get; init; } = default!;
    public bool    EntityHelpUrlEnabled                 { get; init; } = default!;
    public string  EntityHelpUrl                        { get; init; } = default!;
    public bool    IsDocumentManagementEnabled          { get; init; } = default!;
    public bool    IsOneNoteIntegrationEnabled          { get; init; } = default!;
    public bool    IsInteractionCentricEnabled          { get; init; } = default!;
    public bool    IsKnowledgeManagementEnabled         { get; init; } = default!;
    public bool    IsSLAEnabled                         { get; init; } = default!;
    public bool    IsBPFEntity                          { get; init; } = default!;
    public bool    IsDocumentRecommendationsEnabled     { get; init; } = default!;
    public bool    IsMSTeamsIntegrationEnabled          { get; init; } = default!;
    /// <summary>
    /// Object-typed members accept any JSON shape. Under System.Text.Json's default handling they
    /// arrive as a JsonElement, whether the payload holds a string, number, object or null token,
    /// so callers must inspect the element instead of casting it to string or a number.
    /// </summary>
    public object  SettingOf                            { get; init; } = default!;
    /// <summary>
    /// DataProviderId is typed string while DataSourceId, next, is object. A JSON string binds to
    /// either one, but a non-string token such as a number or object fails to bind to
    /// DataProviderId and throws, while DataSourceId accepts it.
    /// </summary>
    public string  DataProviderId                       { get; init; } = default!;
    public object  DataSourceId                         { get; init; } = default!;
    public bool    AutoCreateAccessTeams                { get; init; } = default!;
    public bool    IsActivity                           { get; init; } = default!;
    public bool    IsActivityParty                      { get; init; } = default!;
    public bool    IsRetrieveAuditEnabled                { get; init; } = default!;
    public bool    IsRetrieveMultipleAuditEnabled        { get; init; } = default!;
    public bool    IsArchivalEnabled                    { get; init; } = default!;
    public bool    IsRetentionEnabled                   { get; init; } = default!;
    public bool    IsAvailableOffline                   { get; init; } = default!;
    public bool    IsChildEntity                        { get; init; } = default!;
    public bool    IsAIRUpdated                         { get; init; } = default!;
    /// <summary>
    /// IconLargeName is object while the medium, small and vector names are strings. The same rule
    /// applies: a non-string token in "IconMediumName" throws during deserialization, whereas
    /// "IconLargeName" takes any token as a JsonElement.
    /// </summary>
    public object  IconLargeName                        { get; init; } = default!;
    public string  IconMediumName                       { get; init; } = default!;
    public string  IconSmallName                        { get; init; } = default!;
    public string  IconVectorName                       { get; init; } = default!;
    public bool    IsCustomEntity                       { get; init; } = default!;
    public bool    IsBusinessProcessEnabled             { get; init; } = default!;
    public bool    SyncToExternalSearchIndex            { get; init; } = default!;
    public bool    IsOptimisticConcurrencyEnabled       { get; init; } = default!;
    public bool    ChangeTrackingEnabled                { get; init; } = default!;
    public bool    IsImportable                         { get; init; } = default!;
    public bool    IsIntersect                          { get; init; } = default!;
    public bool    IsManaged                            { get; init; } = default!;
    public bool    IsEnabledForCharts                   { get; init; } = default!;
    public bool    IsEnabledForTrace                    { get; init; } = default!;
    public bool    IsValidForAdvancedFind               { get; init; } = default!;
    /// <summary>
    /// A long, so any JSON integer in the Int64 range binds. A value outside that range, or one
    /// with a fractional part such as 3.5, makes deserialization throw.
    /// </summary>
    public long    DaysSinceRecordLastModified          { get; init; } = default!;
    public string  MobileOfflineFilters                 { get; init; } = default!;
    public bool    IsReadingPaneEnabled                 { get; init; } = default!;
    public bool    IsQuickCreateEnabled                 { get; init; } = default!;
    /// <summary>
    /// The long bound from "ObjectTypeCode" is printed as plain digits by PrintMembers. A JSON
    /// number 4200, for example, appears as "ObjectTypeCode = 4200".
    /// </summary>
    public long    ObjectTypeCode                       { get; init; } = default!;
    public string  OwnershipType                        { get; init; } = default!;
    public object  RecurrenceBaseEntityLogicalName      { get; init; } = default!;
    public string  ReportViewName                       { get; init; } = default!;
    public string  IntroducedVersion                    { get; init; } = default!;
    public bool    IsStateModelAware                    { get; init; } = default!;
    public bool    EnforceStateTransitions              { get; init; } = default!;
    public string  EntityColor                          { get; init; } = default!;
    public bool    IsEnabledForExternalChannels         { get; init; } = default!;
    public bool    IsPrivate                            { get; init; } = default!;
    public bool    UsesBusinessDataLabelTable           { get; init; } = default!;
    public bool    IsLogicalEntity                      { get; init; } = default!;
    public bool    HasNotes                             { get; init; } = default!;
    public bool    HasActivities                        { get; init; } = default!;
    public bool    HasFeedback                          { get; init; } = default!;
    public bool    IsSolutionAware                      { get; init; } = default!;
    /// <summary>
    /// System.Text.Json reads DateTimeOffset from ISO 8601 text such as "2020-01-01T10:00:00Z".
    /// Text in another format throws. An absent key leaves the default value, which is
    /// DateTimeOffset.MinValue with a zero offset, and PrintMembers prints that value rather than
    /// skipping it.
    /// </summary>
    public System.DateTimeOffset CreatedOn              { get; init; } = default!;
    public System.DateTimeOffset ModifiedOn             { get; init; } = default!;
    public bool    HasEmailAddresses                    { get; init; } = default!;
    /// <summary>
    /// OwnerId and OwningBusinessUnit are object-typed, so an owner reference arrives as a raw
    /// JsonElement. OwnerIdType is a long next to OwnerId and needs a real JSON number.
    /// </summary>
    public object  OwnerId                              { get; init; } = default!;
    public long    OwnerIdType                          { get; init; } = default!;
    public object  OwningBusinessUnit                   { get; init; } = default!;
    public string  TableType                            { get; init; } = default!;
    /// <summary>
    /// HasChanged is object, so a JSON null, true or false all bind to it without error. A JSON
    /// null arrives as a null reference, and PrintMembers then writes nothing after "HasChanged =
    /// ".
    /// </summary>
    public object  HasChanged                           { get; init; } = default!;

    /// <summary>
    /// These three bind nested JSON values into LabelJson. An absent key leaves null, which the
    /// copy constructor passes along and PrintMembers renders as nothing. When present,
    /// PrintMembers shows whatever LabelJson's ToString produces.
    /// </summary>
    public LabelJson            Description                          { get; init; } = default!;
    public LabelJson            DisplayCollectionName                { get; init; } = default!;
    public LabelJson            DisplayName                          { get; init; } = default!;
    /// <summary>
    /// From here to IsOfflineInMobileClient, each member is bound through EntityDefinitionJsonValue
    /// instead of a plain bool. The copy constructor assigns these members across as they are, with
    /// no deep copy, and PrintMembers renders them through their own ToString.
    /// </summary>
    public EntityDefinitionJsonValue IsAuditEnabled                       { get; init; } = default!;
    public EntityDefinitionJsonValue IsValidForQueue                      { get; init; } = default!;
    public EntityDefinitionJsonValue IsConnectionsEnabled                 { get; init; } = default!;
    public EntityDefinitionJsonValue IsCustomizable                       { get; init; } = default!;
    public EntityDefinitionJsonValue IsRenameable                         { get; init; } = default!;
    public EntityDefinitionJsonValue IsMappable                           { get; init; } = default!;
    public EntityDefinitionJsonValue IsDuplicateDetectionEnabled          { get; init; } = default!;
    public EntityDefinitionJsonValue CanCreateAttributes                  { get; init; } = default!;
    public EntityDefinitionJsonValue CanCreateForms                       { get; init; } = default!;
    public EntityDefinitionJsonValue CanCreateViews                       { get; init; } = default!;
    public EntityDefinitionJsonValue CanCreateCharts                      { get; init; } = default!;
    public EntityDefinitionJsonValue CanBeRelatedEntityInRelationship     { get; init; } = default!;
    public EntityDefinitionJsonValue CanBePrimaryEntityInRelationship     { get; init; } = default!;
    public EntityDefinitionJsonValue CanBeInManyToMany                    { get; init; } = default!;
    public EntityDefinitionJsonValue CanBeInCustomEntityAssociation       { get; init; } = default!;
    public EntityDefinitionJsonValue CanEnableSyncToExternalSearchIndex   { get; init; } = default!;
    public EntityDefinitionJsonValue CanModifyAdditionalSettings          { get; init; } = default!;
    public EntityDefinitionJsonValue CanChangeHierarchicalRelationship    { get; init; } = default!;
    public EntityDefinitionJsonValue CanChangeTrackingBeEnabled           { get; init; } = default!;
    public EntityDefinitionJsonValue IsMailMergeEnabled                   { get; init; } = default!;
    public EntityDefinitionJsonValue IsVisibleInMobile                    { get; init; } = default!;
    public EntityDefinitionJsonValue IsVisibleInMobileClient              { get; init; } = default!;
    public EntityDefinitionJsonValue IsReadOnlyInMobileClient             { get; init; } = default!;
    public EntityDefinitionJsonValue IsOfflineInMobileClient              { get; init; } = default!;
    /// <summary>
    /// Nullable so that a missing "Privileges" key or a JSON null stays null. An empty JSON array
    /// gives a present but empty array, so "absent" and "none" can be told apart by HasValue.
    /// </summary>
    public ImmutableArray<EntityDefinitionJsonPrivilege>? Privileges      { get; init; } = default!;
    /// <summary>
    /// The elements are object, so each entry in the JSON array arrives as a JsonElement in the
    /// default handling. Callers must read them as raw JSON.
    /// </summary>
    public ImmutableArray<object>? Settings                               { get; init; } = default!;



    #region Equality

    /// <summary>
    /// Synthesized record equality compares EqualityContract before any member. Because this
    /// returns exactly this type, an instance never equals an instance of a record derived from it,
    /// even when every shared property matches. A derived record must override this again to keep
    /// the same rule for itself.
    /// </summary>
    protected override System.Type EqualityContract => typeof(EntityDefinitionJson);

    /// <summary>
    /// A record that declares its own copy constructor gets no synthesized one, so this constructor
    /// alone decides what `with` and cloning copy. Any property added to the record must also be
    /// assigned here, or copies will hold its initializer default. Calling base(original) first
    /// lets the base copy its own state before this record's properties are filled in.
    /// </summary>
    protected EntityDefinitionJson(EntityDefinitionJson original) : base(original)
    {
        // Id is reassigned here because an overriding auto-property keeps its own storage in this
        // record, which base(original) doesn't touch. Init accessors may be called from a
        // constructor, which is what allows these assignments at all.
        this.Id                                          = original.Id                               ;
        this.Name_List                                   = original.Name_List                        ;
        this.Name_Item                                   = original.Name_Item                        ;

        this.ExternalName                                = original.ExternalName                     ;
        this.ExternalCollectionName                      = original.ExternalCollectionName           ;
        this.CollectionSchemaName                        = original.CollectionSchemaName             ;
        this.LogicalCollectionName                       = original.LogicalCollectionName            ;
        // Each assignment is a plain copy of the property value. Strings are immutable, so sharing
        // them between the original and the copy can't leak a change from one to the other.
        this.SchemaName                                  = original.SchemaName                       ;
        this.Property_Name                               = original.Property_Name                    ;
        this.Property_Image                              = original.Property_Image                   ;
        this.Property_Id                                 = original.Property_Id                      ;
        this.ActivityTypeMask                            = original.ActivityTypeMask                 ;
        this.AutoRouteToOwnerQueue                       = original.AutoRouteToOwnerQueue            ;
        this.CanTriggerWorkflow                          = original.CanTriggerWorkflow               ;
        this.EntityHelpUrlEnabled                        = original.EntityHelpUrlEnabled             ;
        this.EntityHelpUrl                               = original.EntityHelpUrl                    ;
        this.IsDocumentManagementEnabled                 = original.IsDocumentManagementEnabled      ;
        this.IsOneNoteIntegrationEnabled                 = original.IsOneNoteIntegrationEnabled      ;
        this.IsInteractionCentricEnabled                 = original.IsInteractionCentricEnabled      ;
        this.IsKnowledgeManagementEnabled                = original.IsKnowledgeManagementEnabled     ;
        this.IsSLAEnabled                                = original.IsSLAEnabled                     ;
        this.IsBPFEntity                                 = original.IsBPFEntity                      ;
        this.IsDocumentRecommendationsEnabled            = original.IsDocumentRecommendationsEnabled ;
        this.IsMSTeamsIntegrationEnabled                 = original.IsMSTeamsIntegrationEnabled      ;
        // Object-typed values such as SettingOf are assigned as they are, so the copy holds the
        // same object or boxed JsonElement as the original. For a JsonElement, that still points
        // into the same parsed JSON document.
        this.SettingOf                                   = original.SettingOf                        ;
        this.DataProviderId                              = original.DataProviderId                   ;
        this.DataSourceId                                = original.DataSourceId                     ;
        this.AutoCreateAccessTeams                       = original.AutoCreateAccessTeams            ;
        this.IsActivity                                  = original.IsActivity                       ;
        this.IsActivityParty                             = original.IsActivityParty                  ;
        this.IsRetrieveAuditEnabled                      = original.IsRetrieveAuditEnabled           ;
        this.IsRetrieveMultipleAuditEnabled              = original.IsRetrieveMultipleAuditEnabled   ;
        this.IsArchivalEnabled                           = original.IsArchivalEnabled                ;
        this.IsRetentionEnabled                          = original.IsRetentionEnabled               ;
        this.IsAvailableOffline                          = original.IsAvailableOffline               ;
        this.IsChildEntity                               = original.IsChildEntity                    ;
        this.IsAIRUpdated                                = original.IsAIRUpdated                     ;
        this.IconLargeName                               = original.IconLargeName                    ;
        this.IconMediumName                              = original.IconMediumName                   ;
        this.IconSmallName                               = original.IconSmallName                    ;
        this.IconVectorName                              = original.IconVectorName                   ;
        this.IsCustomEntity                              = original.IsCustomEntity                   ;
        this.IsBusinessProcessEnabled                    = original.IsBusinessProcessEnabled         ;
        this.SyncToExternalSearchIndex                   = original.SyncToExternalSearchIndex        ;
        this.IsOptimisticConcurrencyEnabled              = original.IsOptimisticConcurrencyEnabled   ;
        this.ChangeTrackingEnabled                       = original.ChangeTrackingEnabled            ;
        this.IsImportable                                = original.IsImportable                     ;
        this.IsIntersect                                 = original.IsIntersect                      ;
        this.IsManaged                                   = original.IsManaged                        ;
        this.IsEnabledForCharts                          = original.IsEnabledForCharts               ;
        this.IsEnabledForTrace                           = original.IsEnabledForTrace                ;
        this.IsValidForAdvancedFind                      = original.IsValidForAdvancedFind           ;
        this.DaysSinceRecordLastModified                 = original.DaysSinceRecordLastModified      ;
        this.MobileOfflineFilters                        = original.MobileOfflineFilters             ;
        this.IsReadingPaneEnabled                        = original.IsReadingPaneEnabled             ;
        this.IsQuickCreateEnabled                        = original.IsQuickCreateEnabled             ;
        this.ObjectTypeCode                              = original.ObjectTypeCode                   ;
        this.OwnershipType                               = original.OwnershipType                    ;
        this.RecurrenceBaseEntityLogicalName             = original.RecurrenceBaseEntityLogicalName  ;
        this.ReportViewName                              = original.ReportViewName                   ;
        this.IntroducedVersion                           = original.IntroducedVersion                ;
        this.IsStateModelAware                           = original.IsStateModelAware                ;
        this.EnforceStateTransitions                     = original.EnforceStateTransitions          ;
        this.EntityColor                                 = original.EntityColor                      ;
        this.IsEnabledForExternalChannels                = original.IsEnabledForExternalChannels     ;
        this.IsPrivate                                   = original.IsPrivate                        ;
        this.UsesBusinessDataLabelTable                  = original.UsesBusinessDataLabelTable       ;
        this.IsLogicalEntity                             = original.IsLogicalEntity                  ;
        this.HasNotes                                    = original.HasNotes                         ;
        this.HasActivities                               = original.HasActivities                    ;
        this.HasFeedback                                 = original.HasFeedback                      ;
        this.IsSolutionAware                             = original.IsSolutionAware                  ;
        // DateTimeOffset is a value type, so these assignments hand the copy its own value, and
        // changing the original's timestamp through a `with` copy isn't possible.
        this.CreatedOn                                   = original.CreatedOn                        ;
        this.ModifiedOn                                  = original.ModifiedOn                       ;
        this.HasEmailAddresses                           = original.HasEmailAddresses                ;
        this.OwnerId                                     = original.OwnerId                          ;
        this.OwnerIdType                                 = original.OwnerIdType                      ;
        this.OwningBusinessUnit                          = original.OwningBusinessUnit               ;
        this.TableType                                   = original.TableType                        ;
        this.HasChanged                                  = original.HasChanged                       ;
        // Labels are copied by reference: the clone and the original share the same LabelJson
        // instances. Any change visible through one is therefore visible through the other.
        this.Description                                 = original.Description                      ;
        this.DisplayCollectionName                       = original.DisplayCollectionName            ;
        this.DisplayName                                 = original.DisplayName                      ;
        // The EntityDefinitionJsonValue members are copied with the same single assignment, so
        // what the copy gets depends on that type: the same instance if it is a class, or a copy
        // of the value if it is a struct.
        this.IsAuditEnabled                              = original.IsAuditEnabled                   ;
        this.IsValidForQueue                             = original.IsValidForQueue                  ;
        this.IsConnectionsEnabled                        = original.IsConnectionsEnabled             ;
        this.IsCustomizable                              = original.IsCustomizable                   ;
        this.IsRenameable                                = original.IsRenameable                     ;
        this.IsMappable                                  = original.IsMappable                       ;
        this.IsDuplicateDetectionEnabled                 = original.IsDuplicateDetectionEnabled      ;
        this.CanCreateAttributes                         = original.CanCreateAttributes              ;
        this.CanCreateForms                              = original.CanCreateForms                   ;
        this.CanCreateViews                              = original.CanCreateViews                   ;
        this.CanCreateCharts                             = original.CanCreateCharts                  ;
        this.CanBeRelatedEntityInRelationship            = original.CanBeRelatedEntityInRelationship ;
        this.CanBePrimaryEntityInRelationship            = original.CanBePrimaryEntityInRelationship ;
        this.CanBeInManyToMany                           = original.CanBeInManyToMany                ;
        this.CanBeInCustomEntityAssociation              = original.CanBeInCustomEntityAssociation   ;
        this.CanEnableSyncToExternalSearchIndex          = original.CanEnableSyncToExternalSearchIndex ;
        this.CanModifyAdditionalSettings                 = original.CanModifyAdditionalSettings      ;
        this.CanChangeHierarchicalRelationship           = original.CanChangeHierarchicalRelationship ;
        this.CanChangeTrackingBeEnabled                  = original.CanChangeTrackingBeEnabled       ;
        this.IsMailMergeEnabled                          = original.IsMailMergeEnabled               ;
        this.IsVisibleInMobile                           = original.IsVisibleInMobile                ;
        this.IsVisibleInMobileClient                     = original.IsVisibleInMobileClient          ;
        this.IsReadOnlyInMobileClient                    = original.IsReadOnlyInMobileClient         ;
        this.IsOfflineInMobileClient                     = original.IsOfflineInMobileClient          ;
        // Assigning a nullable ImmutableArray copies the wrapper, so both records point at the
        // same immutable element storage. A null Privileges stays null in the copy.
        this.Privileges                                  = original.Privileges                       ;
        // Last of the copied members; Settings is handled the same way as Privileges. The order of
        // assignments here follows the declarations but carries no meaning, since no assignment
        // reads another.
        this.Settings                                    = original.Settings                         ;
    }

    #endregion Equality

    #region Debugger display

    /// <summary>
    /// Takes the builder the base returns and adds Name_List to its Data part. The added value
    /// rides on whatever the base already put in, so the Id or other base data still appear.
    /// Returning the same chain lets a derived record call this override and append more.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.Name_List)
        ;

    #endregion Debugger display

    #region Print Members

    /// <summary>
    /// The synthesized ToString of a record calls PrintMembers between braces. Overriding it here
    /// controls which members appear and in what format, and calling base first lets inherited
    /// members come before this record's own.
    /// </summary>
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        // base.PrintMembers returns true only when it wrote at least one member. In that case a
        // separator is needed before Name_List, otherwise the two lists would run together.
        if (base.PrintMembers(builder))
        {
            // The separator is written only after the check above. If the base wrote nothing, the
            // text begins directly with "Name_List = " and doesn't start with ", ".
            builder.Append(value: ", ");
        }

        // This first pair has no leading separator of its own; every later pair begins with ", ".
        // That keeps the output in the form "A = x, B = y" whether or not the base wrote members
        // before it.
        builder.Append(value: nameof(Name_List));
        builder.Append(value: " = ");
        // StringBuilder.Append with a null string appends nothing. A missing EntitySetName
        // therefore prints as "Name_List = " with no value instead of the word null, and no
        // exception is thrown.
        builder.Append(this.Name_List);

        builder.Append(value: ", ");
        builder.Append(value: nameof(Name_Item));
        builder.Append(value: " = ");
        builder.Append(this.Name_Item);

        builder.Append(value: ", ");
        builder.Append(value: nameof(ExternalName));
        builder.Append(value: " = ");
        builder.Append(this.ExternalName);

        builder.Append(value: ", ");
        builder.Append(value: nameof(ExternalCollectionName));
        builder.Append(value: " = ");
        builder.Append(this.ExternalCollectionName);

        builder.Append(value: ", ");
        builder.Append(value: nameof(CollectionSchemaName));
        builder.Append(value: " = ");
        builder.Append(this.CollectionSchemaName);

        builder.Append(value: ", ");
        builder.Append(value: nameof(LogicalCollectionName));
        builder.Append(value: " = ");
        builder.Append(this.LogicalCollectionName);

        builder.Append(value: ", ");
        builder.Append(value: nameof(SchemaName));
        builder.Append(value: " = ");
        builder.Append(this.SchemaName);

        builder.Append(value: ", ");
        builder.Append(value: nameof(Property_Name));
        builder.Append(value: " = ");
        builder.Append(this.Property_Name);

        builder.Append(value: ", ");
        builder.Append(value: nameof(Property_Image));
        builder.Append(value: " = ");
        builder.Append(this.Property_Image);

        builder.Append(value: ", ");
        builder.Append(value: nameof(Property_Id));
        builder.Append(value: " = ");
        builder.Append(this.Property_Id);

        builder.Append(value: ", ");
        builder.Append(value: nameof(ActivityTypeMask));
        builder.Append(value: " = ");
        // Value-typed members are turned into text with ToString before appending. A long uses the
        // general format with no grouping, so 4200 prints as "4200".
        builder.Append(this.ActivityTypeMask.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(AutoRouteToOwnerQueue));
        builder.Append(value: " = ");
        // Boolean.ToString yields "True" or "False", capitalized, not JSON's true and false. An
        // absent key prints as "False", the same as an explicit false.
        builder.Append(this.AutoRouteToOwnerQueue.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(CanTriggerWorkflow));
        builder.Append(value: " = ");
        builder.Append(this.CanTriggerWorkflow.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(EntityHelpUrlEnabled));
        builder.Append(value: " = ");
        builder.Append(this.EntityHelpUrlEnabled.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(EntityHelpUrl));
        builder.Append(value: " = ");
        builder.Append(this.EntityHelpUrl);

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsDocumentManagementEnabled));
        builder.Append(value: " = ");
        builder.Append(this.IsDocumentManagementEnabled.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsOneNoteIntegrationEnabled));
        builder.Append(value: " = ");
        builder.Append(this.IsOneNoteIntegrationEnabled.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsInteractionCentricEnabled));
        builder.Append(value: " = ");
        builder.Append(this.IsInteractionCentricEnabled.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsKnowledgeManagementEnabled));
        builder.Append(value: " = ");
        builder.Append(this.IsKnowledgeManagementEnabled.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsSLAEnabled));
        builder.Append(value: " = ");
        builder.Append(this.IsSLAEnabled.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsBPFEntity));
        builder.Append(value: " = ");
        builder.Append(this.IsBPFEntity.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsDocumentRecommendationsEnabled));
        builder.Append(value: " = ");
        builder.Append(this.IsDocumentRecommendationsEnabled.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsMSTeamsIntegrationEnabled));
        builder.Append(value: " = ");
        builder.Append(this.IsMSTeamsIntegrationEnabled.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(SettingOf));
        builder.Append(value: " = ");
        // Object-typed members go through StringBuilder.Append(object): null appends nothing, and
        // anything else appends its ToString. For a JsonElement holding a JSON string that is the
        // unquoted text, while an object or array prints as its raw JSON text.
        builder.Append(this.SettingOf);

        builder.Append(value: ", ");
        builder.Append(value: nameof(DataProviderId));
        builder.Append(value: " = ");
        builder.Append(this.DataProviderId);

        builder.Append(value: ", ");
        builder.Append(value: nameof(DataSourceId));
        builder.Append(value: " = ");
        builder.Append(this.DataSourceId);

        builder.Append(value: ", ");
        builder.Append(value: nameof(AutoCreateAccessTeams));
        builder.Append(value: " = ");
        builder.Append(this.AutoCreateAccessTeams.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsActivity));
        builder.Append(value: " = ");
        builder.Append(this.IsActivity.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsActivityParty));
        builder.Append(value: " = ");
        builder.Append(this.IsActivityParty.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsRetrieveAuditEnabled));
        builder.Append(value: " = ");
        builder.Append(this.IsRetrieveAuditEnabled.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsRetrieveMultipleAuditEnabled));
        builder.Append(value: " = ");
        builder.Append(this.IsRetrieveMultipleAuditEnabled.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsArchivalEnabled));
        builder.Append(value: " = ");
        builder.Append(this.IsArchivalEnabled.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsRetentionEnabled));
        builder.Append(value: " = ");
        builder.Append(this.IsRetentionEnabled.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsAvailableOffline));
        builder.Append(value: " = ");
        builder.Append(this.IsAvailableOffline.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsChildEntity));
        builder.Append(value: " = ");
        builder.Append(this.IsChildEntity.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsAIRUpdated));
        builder.Append(value: " = ");
        builder.Append(this.IsAIRUpdated.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(IconLargeName));
        builder.Append(value: " = ");
        // IconLargeName is object and prints through Append(object). The icon names that follow
        // are strings and print directly, so all four look alike in the output even though their
        // types differ.
        builder.Append(this.IconLargeName);

        builder.Append(value: ", ");
        builder.Append(value: nameof(IconMediumName));
        builder.Append(value: " = ");
        builder.Append(this.IconMediumName);

        builder.Append(value: ", ");
        builder.Append(value: nameof(IconSmallName));
        builder.Append(value: " = ");
        builder.Append(this.IconSmallName);

        builder.Append(value: ", ");
        builder.Append(value: nameof(IconVectorName));
        builder.Append(value: " = ");
        builder.Append(this.IconVectorName);

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsCustomEntity));
        builder.Append(value: " = ");
        builder.Append(this.IsCustomEntity.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsBusinessProcessEnabled));
        builder.Append(value: " = ");
        builder.Append(this.IsBusinessProcessEnabled.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(SyncToExternalSearchIndex));
        builder.Append(value: " = ");
        builder.Append(this.SyncToExternalSearchIndex.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsOptimisticConcurrencyEnabled));
        builder.Append(value: " = ");
        builder.Append(this.IsOptimisticConcurrencyEnabled.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(ChangeTrackingEnabled));
        builder.Append(value: " = ");
        builder.Append(this.ChangeTrackingEnabled.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsImportable));
        builder.Append(value: " = ");
        builder.Append(this.IsImportable.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsIntersect));
        builder.Append(value: " = ");
        builder.Append(this.IsIntersect.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsManaged));
        builder.Append(value: " = ");
        builder.Append(this.IsManaged.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsEnabledForCharts));
        builder.Append(value: " = ");
        builder.Append(this.IsEnabledForCharts.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsEnabledForTrace));
        builder.Append(value: " = ");
        builder.Append(this.IsEnabledForTrace.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsValidForAdvancedFind));
        builder.Append(value: " = ");
        builder.Append(this.IsValidForAdvancedFind.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(DaysSinceRecordLastModified));
        builder.Append(value: " = ");
        // DaysSinceRecordLastModified is a long and prints its sign, so a negative payload value
        // such as -1 shows as "-1".
        builder.Append(this.DaysSinceRecordLastModified.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(MobileOfflineFilters));
        builder.Append(value: " = ");
        builder.Append(this.MobileOfflineFilters);

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsReadingPaneEnabled));
        builder.Append(value: " = ");
        builder.Append(this.IsReadingPaneEnabled.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsQuickCreateEnabled));
        builder.Append(value: " = ");
        builder.Append(this.IsQuickCreateEnabled.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(ObjectTypeCode));
        builder.Append(value: " = ");
        builder.Append(this.ObjectTypeCode.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(OwnershipType));
        builder.Append(value: " = ");
        builder.Append(this.OwnershipType);

        builder.Append(value: ", ");
        builder.Append(value: nameof(RecurrenceBaseEntityLogicalName));
        builder.Append(value: " = ");
        builder.Append(this.RecurrenceBaseEntityLogicalName);

        builder.Append(value: ", ");
        builder.Append(value: nameof(ReportViewName));
        builder.Append(value: " = ");
        builder.Append(this.ReportViewName);

        builder.Append(value: ", ");
        builder.Append(value: nameof(IntroducedVersion));
        builder.Append(value: " = ");
        builder.Append(this.IntroducedVersion);

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsStateModelAware));
        builder.Append(value: " = ");
        builder.Append(this.IsStateModelAware.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(EnforceStateTransitions));
        builder.Append(value: " = ");
        builder.Append(this.EnforceStateTransitions.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(EntityColor));
        builder.Append(value: " = ");
        builder.Append(this.EntityColor);

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsEnabledForExternalChannels));
        builder.Append(value: " = ");
        builder.Append(this.IsEnabledForExternalChannels.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsPrivate));
        builder.Append(value: " = ");
        builder.Append(this.IsPrivate.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(UsesBusinessDataLabelTable));
        builder.Append(value: " = ");
        builder.Append(this.UsesBusinessDataLabelTable.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsLogicalEntity));
        builder.Append(value: " = ");
        builder.Append(this.IsLogicalEntity.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(HasNotes));
        builder.Append(value: " = ");
        builder.Append(this.HasNotes.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(HasActivities));
        builder.Append(value: " = ");
        builder.Append(this.HasActivities.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(HasFeedback));
        builder.Append(value: " = ");
        builder.Append(this.HasFeedback.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsSolutionAware));
        builder.Append(value: " = ");
        builder.Append(this.IsSolutionAware.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(CreatedOn));
        builder.Append(value: " = ");
        // DateTimeOffset.ToString with no format uses the current culture, so the same CreatedOn
        // prints differently on machines with different regional settings. An absent key prints
        // the minimum value, not an empty string.
        builder.Append(this.CreatedOn.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(ModifiedOn));
        builder.Append(value: " = ");
        builder.Append(this.ModifiedOn.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(HasEmailAddresses));
        builder.Append(value: " = ");
        builder.Append(this.HasEmailAddresses.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(OwnerId));
        builder.Append(value: " = ");
        // OwnerId prints through Append(object), so a JsonElement shows its raw text and a null
        // writes nothing. OwnerIdType, next, always prints digits, so "OwnerIdType = 0" can appear
        // beside an empty OwnerId.
        builder.Append(this.OwnerId);

        builder.Append(value: ", ");
        builder.Append(value: nameof(OwnerIdType));
        builder.Append(value: " = ");
        builder.Append(this.OwnerIdType.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(OwningBusinessUnit));
        builder.Append(value: " = ");
        builder.Append(this.OwningBusinessUnit);

        builder.Append(value: ", ");
        builder.Append(value: nameof(TableType));
        builder.Append(value: " = ");
        builder.Append(this.TableType);

        builder.Append(value: ", ");
        builder.Append(value: nameof(HasChanged));
        builder.Append(value: " = ");
        builder.Append(this.HasChanged);

        builder.Append(value: ", ");
        builder.Append(value: nameof(Description));
        builder.Append(value: " = ");
        // Label members are appended as objects, so the text comes from LabelJson's own ToString,
        // and a null label contributes nothing after " = ".
        builder.Append(this.Description);

        builder.Append(value: ", ");
        builder.Append(value: nameof(DisplayCollectionName));
        builder.Append(value: " = ");
        builder.Append(this.DisplayCollectionName);

        builder.Append(value: ", ");
        builder.Append(value: nameof(DisplayName));
        builder.Append(value: " = ");
        builder.Append(this.DisplayName);

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsAuditEnabled));
        builder.Append(value: " = ");
        // EntityDefinitionJsonValue members print through Append(object) in the same way, so their
        // format is set by that type's ToString.
        builder.Append(this.IsAuditEnabled);

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsValidForQueue));
        builder.Append(value: " = ");
        builder.Append(this.IsValidForQueue);

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsConnectionsEnabled));
        builder.Append(value: " = ");
        builder.Append(this.IsConnectionsEnabled);

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsCustomizable));
        builder.Append(value: " = ");
        builder.Append(this.IsCustomizable);

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsRenameable));
        builder.Append(value: " = ");
        builder.Append(this.IsRenameable);

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsMappable));
        builder.Append(value: " = ");
        builder.Append(this.IsMappable);

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsDuplicateDetectionEnabled));
        builder.Append(value: " = ");
        builder.Append(this.IsDuplicateDetectionEnabled);

        builder.Append(value: ", ");
        builder.Append(value: nameof(CanCreateAttributes));
        builder.Append(value: " = ");
        builder.Append(this.CanCreateAttributes);

        builder.Append(value: ", ");
        builder.Append(value: nameof(CanCreateForms));
        builder.Append(value: " = ");
        builder.Append(this.CanCreateForms);

        builder.Append(value: ", ");
        builder.Append(value: nameof(CanCreateViews));
        builder.Append(value: " = ");
        builder.Append(this.CanCreateViews);

        builder.Append(value: ", ");
        builder.Append(value: nameof(CanCreateCharts));
        builder.Append(value: " = ");
        builder.Append(this.CanCreateCharts);

        builder.Append(value: ", ");
        builder.Append(value: nameof(CanBeRelatedEntityInRelationship));
        builder.Append(value: " = ");
        builder.Append(this.CanBeRelatedEntityInRelationship);

        builder.Append(value: ", ");
        builder.Append(value: nameof(CanBePrimaryEntityInRelationship));
        builder.Append(value: " = ");
        builder.Append(this.CanBePrimaryEntityInRelationship);

        builder.Append(value: ", ");
        builder.Append(value: nameof(CanBeInManyToMany));
        builder.Append(value: " = ");
        builder.Append(this.CanBeInManyToMany);

        builder.Append(value: ", ");
        builder.Append(value: nameof(CanBeInCustomEntityAssociation));
        builder.Append(value: " = ");
        builder.Append(this.CanBeInCustomEntityAssociation);

        builder.Append(value: ", ");
        builder.Append(value: nameof(CanEnableSyncToExternalSearchIndex));
        builder.Append(value: " = ");
        builder.Append(this.CanEnableSyncToExternalSearchIndex);

        builder.Append(value: ", ");
        builder.Append(value: nameof(CanModifyAdditionalSettings));
        builder.Append(value: " = ");
        builder.Append(this.CanModifyAdditionalSettings);

        builder.Append(value: ", ");
        builder.Append(value: nameof(CanChangeHierarchicalRelationship));
        builder.Append(value: " = ");
        builder.Append(this.CanChangeHierarchicalRelationship);

        builder.Append(value: ", ");
        builder.Append(value: nameof(CanChangeTrackingBeEnabled));
        builder.Append(value: " = ");
        builder.Append(this.CanChangeTrackingBeEnabled);

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsMailMergeEnabled));
        builder.Append(value: " = ");
        builder.Append(this.IsMailMergeEnabled);

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsVisibleInMobile));
        builder.Append(value: " = ");
        builder.Append(this.IsVisibleInMobile);

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsVisibleInMobileClient));
        builder.Append(value: " = ");
        builder.Append(this.IsVisibleInMobileClient);

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsReadOnlyInMobileClient));
        builder.Append(value: " = ");
        builder.Append(this.IsReadOnlyInMobileClient);

        builder.Append(value: ", ");
        builder.Append(value: nameof(IsOfflineInMobileClient));
        builder.Append(value: " = ");
        // Last of the EntityDefinitionJsonValue members. The two nullable arrays follow and need
        // different handling, because they are value types wrapped in Nullable.
        builder.Append(this.IsOfflineInMobileClient);

        builder.Append(value: ", ");
        builder.Append(value: nameof(Privileges));
        builder.Append(value: " = ");
        // Nullable<T>.ToString returns an empty string when there is no value, so a missing
        // Privileges prints "Privileges = " and doesn't throw. When present, the text is whatever
        // ImmutableArray's ToString produces, not a list of the privileges.
        builder.Append(this.Privileges.ToString());

        builder.Append(value: ", ");
        builder.Append(value: nameof(Settings));
        builder.Append(value: " = ");
        // Settings follows the same rule: null prints as nothing after " = ", and a present array
        // prints through ImmutableArray's ToString.
        builder.Append(this.Settings.ToString());

        // Returning true tells a derived record's PrintMembers that members were written here, so
        // it adds its own ", " before its first member.
        return true;
    }

    #endregion Print Members
}
