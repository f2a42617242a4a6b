/*
 * A readable text form of the options is built in the record's `{ Name = value, ... }` style.
 * ToString wraps whatever PrintMembers writes. PrintMembers first lets the base write its members
 * and then appends every authorization and include setting in declaration order. When the base
 * writes nothing and all settings are null, the text ends "Include_DocumentContent_CachePath =
 * }".
 */
using System.Text;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Egnyte;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Egnyte;

namespace UniversalMigrator.Extract.Egnyte;

partial record MigrationEngineOptions
{
    /// <summary>
    /// The space before the closing brace is added only when PrintMembers reports that it wrote
    /// something, and this override always does.
    /// </summary>
    public override string ToString()
    {
        StringBuilder builder = new();
        builder.Append($"{nameof(MigrationEngineOptions)} {{");
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The base returns true if it wrote any member, and only then is a separator needed before
        // this record's first member.
        if (base.PrintMembers(builder)) builder.Append(", ");

        builder.Append($"{nameof(Authorization_Shard)} = ");
        // Appending a null value writes nothing, so unset settings show as "Authorization_Shard =
        // " with no value.
        builder.Append(Authorization_Shard);

        // Every member after the first starts with ", ", which keeps the list comma-separated no
        // matter which values are null.
        builder.Append($", {nameof(Authorization_AccessTokens)} = ");
        builder.Append(Authorization_AccessTokens);

        builder.Append($", {nameof(Authorization_ApiClients)} = ");
        builder.Append(Authorization_ApiClients);

        builder.Append($", {nameof(Authorization_BotClicker)} = ");
        builder.Append(Authorization_BotClicker);

        builder.Append($", {nameof(Authorization_UrlInvoker_CachePath)} = ");
        builder.Append(Authorization_UrlInvoker_CachePath);

        builder.Append($", {nameof(Authorization_Users)} = ");
        builder.Append(Authorization_Users);

        builder.Append($", {nameof(Include_UserCategory)} = ");
        builder.Append(Include_UserCategory);

        builder.Append($", {nameof(Include_UserCategoryParticipatingUser)} = ");
        builder.Append(Include_UserCategoryParticipatingUser);

        builder.Append($", {nameof(Include_User)} = ");
        builder.Append(Include_User);

        builder.Append($", {nameof(Include_Contact)} = ");
        builder.Append(Include_Contact);

        builder.Append($", {nameof(Include_ContactPostalAddress)} = ");
        builder.Append(Include_ContactPostalAddress);
        
        builder.Append($", {nameof(Include_Matter)} = ");
        builder.Append(Include_Matter);

        builder.Append($", {nameof(Include_MatterStage)} = ");
        builder.Append(Include_MatterStage);

        builder.Append($", {nameof(Include_DocumentFolder)} = ");
        builder.Append(Include_DocumentFolder);

        builder.Append($", {nameof(Include_DocumentFile)} = ");
        builder.Append(Include_DocumentFile);

        builder.Append($", {nameof(Include_DocumentFileNote)} = ");
        builder.Append(Include_DocumentFileNote);

        builder.Append($", {nameof(Include_DocumentFolderNote)} = ");
        builder.Append(Include_DocumentFolderNote);

        builder.Append($", {nameof(Include_DocumentFileVersion)} = ");
        builder.Append(Include_DocumentFileVersion);

        builder.Append($", {nameof(Include_DocumentFileCustomFieldCategory)} = ");
        builder.Append(Include_DocumentFileCustomFieldCategory);

        builder.Append($", {nameof(Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition)} = ");
        builder.Append(Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition);

        builder.Append($", {nameof(Include_DocumentFileCustomFieldDefinition)} = ");
        builder.Append(Include_DocumentFileCustomFieldDefinition);

        builder.Append($", {nameof(Include_DocumentFileCustomFieldPreset)} = ");
        builder.Append(Include_DocumentFileCustomFieldPreset);

        builder.Append($", {nameof(Include_DocumentFileCustomFieldValue)} = ");
        builder.Append(Include_DocumentFileCustomFieldValue);

        builder.Append($", {nameof(Include_DocumentContent_CachePath)} = ");
        // Each value is written through its own ToString, so what it prints depends on that
        // property type.
        builder.Append(Include_DocumentContent_CachePath);
        
        // True tells ToString, and any derived record, that at least one member was written.
        return true;
    }
}
