/*
 * Value equality for the options record is written out by hand. Every authorization and include
 * property takes part in both the hash and the comparison, after the base's own state. GetHashCode
 * and Equals cover the same properties in the same order, so two options that compare equal also
 * hash equal. A property added to the record must be added to both members, or equal-looking
 * options may differ in hash or compare wrongly.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Egnyte;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Egnyte;

namespace UniversalMigrator.Extract.Egnyte;

partial record MigrationEngineOptions
{
    /// <summary>
    /// Returning this exact type keeps instances of a derived record from being equal to plain
    /// instances, since the record equality pattern compares contracts.
    /// </summary>
    protected override System.Type EqualityContract => typeof(MigrationEngineOptions);

    /// <summary>
    /// The hash folds each property into a running value with the usual multiply-and-add combine.
    /// </summary>
    public override int GetHashCode()
    {
        // Seeding with the base hash lets inherited settings affect the result, and a null
        // property adds 0 from EqualityComparer's default hash.
        int
            hashCode = base.GetHashCode() * -1521134295 + EqualityComparer<Authorization_Shard<Shard>?>.Default.GetHashCode(Authorization_Shard);
        // The arithmetic runs unchecked by default, so overflow wraps instead of throwing; for
        // example, a base hash of 1 with a null shard gives -1521134295 before this step.
        hashCode = hashCode * -1521134295 + EqualityComparer<Authorization_AccessTokens<ApiClientToken>?>.Default.GetHashCode(Authorization_AccessTokens);
        hashCode = hashCode * -1521134295 + EqualityComparer<Authorization_ApiClients<ApiClient>?>.Default.GetHashCode(Authorization_ApiClients);
        hashCode = hashCode * -1521134295 + EqualityComparer<Authorization_BotClicker?>.Default.GetHashCode(Authorization_BotClicker);
        hashCode = hashCode * -1521134295 + EqualityComparer<Authorization_UrlInvoker_CachePath?>.Default.GetHashCode(Authorization_UrlInvoker_CachePath);
        hashCode = hashCode * -1521134295 + EqualityComparer<Authorization_Users?>.Default.GetHashCode(Authorization_Users);

        // The include settings follow, with the same combine step as the authorization settings.
        hashCode = hashCode * -1521134295 + EqualityComparer<Include_UserCategory?>.Default.GetHashCode(Include_UserCategory);
        hashCode = hashCode * -1521134295 + EqualityComparer<Include_UserCategoryParticipatingUser?>.Default.GetHashCode(Include_UserCategoryParticipatingUser);
        hashCode = hashCode * -1521134295 + EqualityComparer<Include_User?>.Default.GetHashCode(Include_User);

        hashCode = hashCode * -1521134295 + EqualityComparer<Include_Contact?>.Default.GetHashCode(Include_Contact);
        hashCode = hashCode * -1521134295 + EqualityComparer<Include_ContactPostalAddress?>.Default.GetHashCode(Include_ContactPostalAddress);

        hashCode = hashCode * -1521134295 + EqualityComparer<Include_Matter?>.Default.GetHashCode(Include_Matter);
        hashCode = hashCode * -1521134295 + EqualityComparer<Include_MatterStage?>.Default.GetHashCode(Include_MatterStage);

        hashCode = hashCode * -1521134295 + EqualityComparer<Include_DocumentFolder?>.Default.GetHashCode(Include_DocumentFolder);
        hashCode = hashCode * -1521134295 + EqualityComparer<Include_DocumentFile?>.Default.GetHashCode(Include_DocumentFile);
        hashCode = hashCode * -1521134295 + EqualityComparer<Include_DocumentFileNote?>.Default.GetHashCode(Include_DocumentFileNote);
        hashCode = hashCode * -1521134295 + EqualityComparer<Include_DocumentFolderNote?>.Default.GetHashCode(Include_DocumentFolderNote);
        hashCode = hashCode * -1521134295 + EqualityComparer<Include_DocumentFileVersion?>.Default.GetHashCode(Include_DocumentFileVersion);
        hashCode = hashCode * -1521134295 + EqualityComparer<Include_DocumentFileCustomFieldCategory?>.Default.GetHashCode(Include_DocumentFileCustomFieldCategory);
        hashCode = hashCode * -1521134295 + EqualityComparer<Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition?>.Default.GetHashCode(Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition);
        hashCode = hashCode * -1521134295 + EqualityComparer<Include_DocumentFileCustomFieldDefinition?>.Default.GetHashCode(Include_DocumentFileCustomFieldDefinition);
        hashCode = hashCode * -1521134295 + EqualityComparer<Include_DocumentFileCustomFieldPreset?>.Default.GetHashCode(Include_DocumentFileCustomFieldPreset);
        hashCode = hashCode * -1521134295 + EqualityComparer<Include_DocumentFileCustomFieldValue?>.Default.GetHashCode(Include_DocumentFileCustomFieldValue);
        // This is the last property folded in; its position must match the final comparison in
        // Equals.
        hashCode = hashCode * -1521134295 + EqualityComparer<Include_DocumentContent_CachePath?>.Default.GetHashCode(Include_DocumentContent_CachePath);
        // Property order matters: moving any line changes the hash of every instance.
        return hashCode;
    }

    /// <summary>
    /// Because &amp;&amp; binds tighter than ||, this reads as same reference OR (base equal AND
    /// every property equal). The later checks dereference other, so they depend on
    /// base.Equals(other) being false when other is null.
    /// </summary>
    public virtual bool Equals(MigrationEngineOptions? other) =>
        ReferenceEquals(this, other) ||
        base.Equals(other) &&
        EqualityComparer<Authorization_Shard<Shard>?>.Default.Equals(Authorization_Shard, other.Authorization_Shard) &&
        EqualityComparer<Authorization_AccessTokens<ApiClientToken>?>.Default.Equals(Authorization_AccessTokens, other.Authorization_AccessTokens) &&
        EqualityComparer<Authorization_ApiClients<ApiClient>?>.Default.Equals(Authorization_ApiClients, other.Authorization_ApiClients) &&
        EqualityComparer<Authorization_BotClicker?>.Default.Equals(Authorization_BotClicker, other.Authorization_BotClicker) &&
        EqualityComparer<Authorization_UrlInvoker_CachePath?>.Default.Equals(Authorization_UrlInvoker_CachePath, other.Authorization_UrlInvoker_CachePath) &&
        EqualityComparer<Authorization_Users?>.Default.Equals(Authorization_Users, other.Authorization_Users) &&
        EqualityComparer<Include_UserCategory?>.Default.Equals(Include_UserCategory, other.Include_UserCategory) &&
        EqualityComparer<Include_UserCategoryParticipatingUser?>.Default.Equals(Include_UserCategoryParticipatingUser, other.Include_UserCategoryParticipatingUser) &&
        EqualityComparer<Include_User?>.Default.Equals(Include_User, other.Include_User) &&
        EqualityComparer<Include_Contact?>.Default.Equals(Include_Contact, other.Include_Contact) &&
        EqualityComparer<Include_ContactPostalAddress?>.Default.Equals(Include_ContactPostalAddress, other.Include_ContactPostalAddress) &&
        EqualityComparer<Include_Matter?>.Default.Equals(Include_Matter, other.Include_Matter) &&
        EqualityComparer<Include_MatterStage?>.Default.Equals(Include_MatterStage, other.Include_MatterStage) &&
        EqualityComparer<Include_DocumentFolder?>.Default.Equals(Include_DocumentFolder, other.Include_DocumentFolder) &&
        EqualityComparer<Include_DocumentFile?>.Default.Equals(Include_DocumentFile, other.Include_DocumentFile) &&
        EqualityComparer<Include_DocumentFileNote?>.Default.Equals(Include_DocumentFileNote, other.Include_DocumentFileNote) &&
        EqualityComparer<Include_DocumentFolderNote?>.Default.Equals(Include_DocumentFolderNote, other.Include_DocumentFolderNote) &&
        EqualityComparer<Include_DocumentFileVersion?>.Default.Equals(Include_DocumentFileVersion, other.Include_DocumentFileVersion) &&
        EqualityComparer<Include_DocumentFileCustomFieldCategory?>.Default.Equals(Include_DocumentFileCustomFieldCategory, other.Include_DocumentFileCustomFieldCategory) &&
        EqualityComparer<Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition?>.Default.Equals(Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition, other.Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition) &&
        EqualityComparer<Include_DocumentFileCustomFieldDefinition?>.Default.Equals(Include_DocumentFileCustomFieldDefinition, other.Include_DocumentFileCustomFieldDefinition) &&
        EqualityComparer<Include_DocumentFileCustomFieldPreset?>.Default.Equals(Include_DocumentFileCustomFieldPreset, other.Include_DocumentFileCustomFieldPreset) &&
        EqualityComparer<Include_DocumentFileCustomFieldValue?>.Default.Equals(Include_DocumentFileCustomFieldValue, other.Include_DocumentFileCustomFieldValue) &&
        EqualityComparer<Include_DocumentContent_CachePath?>.Default.Equals(Include_DocumentContent_CachePath, other.Include_DocumentContent_CachePath);
}
