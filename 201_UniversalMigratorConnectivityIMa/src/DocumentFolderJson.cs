/*
 * Holds one document folder as its JSON body is read, on top of the shared JsonRecord<string>
 * base, and replaces the record's built-in text, hash and equality members with hand-written
 * versions. ToString asks PrintMembers for the body. PrintMembers lets the base write its members
 * first, then writes each property of this type as a name and value pair. GetHashCode and Equals
 * both begin with the base result and then take in the same properties in the same order. Any
 * property added to the record must be added to all three, or text, hashing and equality will
 * disagree. The debugger display adds Folder_Type and Name to whatever the base display builder
 * produces.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;

#nullable enable

namespace UniversalMigrator.Connectivity.IManageWork
{ 
    /// <summary>Response data structure for the /documents/folders/{folderID} endpoint.</summary>
    public record DocumentFolderJson : JsonRecord<string>
    {
        /// <summary>
        /// A folder known by id and kind alone, as the injector builds it from a lookup, may leave the
        /// other members unset.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
        public DocumentFolderJson() { }

        /// <inheritdoc cref="Models.DocumentFolder.DocumentFolderJson.Database" />
        public required string Database { get; init; }

        /// <summary>The name of the folder.</summary>
        public required string Name { get; init; }

        /// <summary>The description of the folder.</summary>
        public required string Description { get; init; }

         /// <summary>Workspace Default Security Property Value</summary>
        public required DefaultSecurity Default_Security { get; init; }

        /// <inheritdoc cref="Models.DocumentFolder.DocumentFolderJson.Edit_Date" />
        public required DateTimeOffset Edit_Date { get; init; }

        /// <summary>Folder Type</summary>
        public required FolderType Folder_Type { get; init; }

        /// <inheritdoc cref="Models.DocumentFolder.DocumentFolderJson.Has_Documents" />
        public required bool Has_Documents { get; init; }

        /// <inheritdoc cref="Models.DocumentFolder.DocumentFolderJson.Has_Subfolders" />
        public required bool Has_Subfolders { get; init; }

        /// <summary>Is this a container of saved searches?</summary>
        public required bool Is_Container_Saved_Search { get; init; }

        /// <summary>Is this a saved search folder?</summary>
        public required bool Is_Content_Saved_Search { get; init; }

        /// <inheritdoc cref="Models.DocumentFolder.DocumentFolderJson.Is_External" />
        public required bool Is_External { get; init; }

        /// <inheritdoc cref="Models.DocumentFolder.DocumentFolderJson.Is_External_As_Normal" />
        public required bool Is_External_As_Normal { get; init; }

        /// <summary>Is this a hidden folder?</summary>
        public required bool Is_Hidden { get; init; }

        /// <inheritdoc cref="Models.DocumentFolder.DocumentFolderJson.Owner" />
        public required string Owner { get; init; }

        /// <inheritdoc cref="Models.DocumentFolder.DocumentFolderJson.Owner_Description" />
        public required string Owner_Description { get; init; }

        /// <inheritdoc cref="Models.DocumentFolder.DocumentFolderJson.Parent_Id"/>
        public required string Parent_Id { get; init; }

        /// <inheritdoc cref="Models.DocumentFolder.DocumentFolderJson.Workspace_Id"/>
        public required string Workspace_Id { get; init; }

        /// <inheritdoc cref="Models.DocumentFolder.DocumentFolderJson.Workspace_Name"/>
        public required string Workspace_Name { get; init; }

        /// <summary>Is this a client or matter folder?</summary>
        public required WsType WsType { get; init; }

        /// <inheritdoc cref="Models.DocumentFolder.DocumentFolderJson.Email"/>
        public required string? Email { get; init; }

        /// <inheritdoc cref="Models.DocumentFolder.DocumentFolderJson.Project_Custom1"/>
        public required string Project_Custom1 { get; init; }

        /// <inheritdoc cref="Models.DocumentFolder.DocumentFolderJson.Project_Custom2"/>
        public required string Project_Custom2 { get; init; }

        /// <inheritdoc cref="Models.DocumentFolder.DocumentFolderJson.Project_Custom3"/>
        public required string Project_Custom3 { get; init; }

        /// <inheritdoc cref="Models.DocumentFolder.DocumentFolderJson.Profile"/>
        public required DocumentFolderJsonProfile Profile { get; init; }

        /// <inheritdoc />
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Folder_Type).Data.Add(Name);

        #region String & Hash

        /// <inheritdoc />
        public override string ToString()
        {
            // A new builder is made on each call, so nothing is shared between calls or threads.
            StringBuilder s__ = new();

            // The base's prefix constants open the text before any member is written.
            s__.Append(TypeStart);
            // This second constant sits between the type part and the first property pair.
            s__.Append(TypeEndClosePropertiesStart);

            // This override of PrintMembers ends only in return true, so the space before the
            // closing brace is always written, even when the base wrote nothing.
            if (PrintMembers(s__))
                s__.Append(' ');

            // The brace closes the member list opened by the prefix constants.
            s__.Append('}');

            // The result is built fresh each time, so a change to any init-only property seen by a
            // later call is reflected in its text.
            return s__.ToString();
        }

        /// <inheritdoc />
        protected override bool PrintMembers(StringBuilder builder)
        {
            // The separator is written only when the base reports that it wrote members, so the
            // base's output and this type's pairs are joined without a leading delimiter when the
            // base is empty.
            if (base.PrintMembers(builder))
                builder.Append(ParentPropertyDelimiter);

            // Each pair is the property name from nameof, then the name/value delimiter, then the
            // value. PropertyDelimiterStart goes between pairs and not after the last one, so the
            // list ends right after Profile's value.
            _ = builder.Append(nameof(Database));
            _ = builder.Append(PropertyNameValueDelimiter);
            _ = builder.Append(Database);
            _ = builder.Append(PropertyDelimiterStart);
            _ = builder.Append(nameof(Name));
            _ = builder.Append(PropertyNameValueDelimiter);
            _ = builder.Append(Name);
            _ = builder.Append(PropertyDelimiterStart);
            _ = builder.Append(nameof(Description));
            _ = builder.Append(PropertyNameValueDelimiter);
            _ = builder.Append(Description);
            _ = builder.Append(PropertyDelimiterStart);
            // Members that are not strings are turned into text with their own ToString before
            // being appended.
            _ = builder.Append(nameof(Default_Security));
            _ = builder.Append(PropertyNameValueDelimiter);
            _ = builder.Append(Default_Security.ToString());
            _ = builder.Append(PropertyDelimiterStart);
            _ = builder.Append(nameof(Edit_Date));
            _ = builder.Append(PropertyNameValueDelimiter);
            // DateTimeOffset.ToString with no arguments formats with the current culture, so the
            // same Edit_Date can print differently on machines with different culture settings.
            _ = builder.Append(Edit_Date.ToString());
            _ = builder.Append(PropertyDelimiterStart);
            _ = builder.Append(nameof(Folder_Type));
            _ = builder.Append(PropertyNameValueDelimiter);
            _ = builder.Append(Folder_Type.ToString());
            _ = builder.Append(PropertyDelimiterStart);
            // Booleans print as True or False through bool.ToString.
            _ = builder.Append(nameof(Has_Documents));
            _ = builder.Append(PropertyNameValueDelimiter);
            _ = builder.Append(Has_Documents.ToString());
            _ = builder.Append(PropertyDelimiterStart);
            _ = builder.Append(nameof(Has_Subfolders));
            _ = builder.Append(PropertyNameValueDelimiter);
            _ = builder.Append(Has_Subfolders.ToString());
            _ = builder.Append(PropertyDelimiterStart);
            _ = builder.Append(nameof(Is_Container_Saved_Search));
            _ = builder.Append(PropertyNameValueDelimiter);
            _ = builder.Append(Is_Container_Saved_Search.ToString());
            _ = builder.Append(PropertyDelimiterStart);
            _ = builder.Append(nameof(Is_Content_Saved_Search));
            _ = builder.Append(PropertyNameValueDelimiter);
            _ = builder.Append(Is_Content_Saved_Search.ToString());
            _ = builder.Append(PropertyDelimiterStart);
            _ = builder.Append(nameof(Is_External));
            _ = builder.Append(PropertyNameValueDelimiter);
            _ = builder.Append(Is_External.ToString());
            _ = builder.Append(PropertyDelimiterStart);
            _ = builder.Append(nameof(Is_External_As_Normal));
            _ = builder.Append(PropertyNameValueDelimiter);
            _ = builder.Append(Is_External_As_Normal.ToString());
            _ = builder.Append(PropertyDelimiterStart);
            _ = builder.Append(nameof(Is_Hidden));
            _ = builder.Append(PropertyNameValueDelimiter);
            _ = builder.Append(Is_Hidden.ToString());
            _ = builder.Append(PropertyDelimiterStart);
            // Owner and the other string members are appended directly. An unset string appends
            // nothing, leaving the name and delimiter followed straight away by the next
            // separator.
            _ = builder.Append(nameof(Owner));
            _ = builder.Append(PropertyNameValueDelimiter);
            _ = builder.Append(Owner);
            _ = builder.Append(PropertyDelimiterStart);
            _ = builder.Append(nameof(Owner_Description));
            _ = builder.Append(PropertyNameValueDelimiter);
            _ = builder.Append(Owner_Description);
            _ = builder.Append(PropertyDelimiterStart);
            _ = builder.Append(nameof(Parent_Id));
            _ = builder.Append(PropertyNameValueDelimiter);
            _ = builder.Append(Parent_Id);
            _ = builder.Append(PropertyDelimiterStart);
            _ = builder.Append(nameof(Workspace_Id));
            _ = builder.Append(PropertyNameValueDelimiter);
            _ = builder.Append(Workspace_Id);
            _ = builder.Append(PropertyDelimiterStart);
            _ = builder.Append(nameof(Workspace_Name));
            _ = builder.Append(PropertyNameValueDelimiter);
            _ = builder.Append(Workspace_Name);
            _ = builder.Append(PropertyDelimiterStart);
            _ = builder.Append(nameof(WsType));
            _ = builder.Append(PropertyNameValueDelimiter);
            _ = builder.Append(WsType.ToString());
            _ = builder.Append(PropertyDelimiterStart);
            // Email is the one member declared nullable. A null value appends nothing, so the text
            // shows the name with an empty value rather than a null marker.
            _ = builder.Append(nameof(Email));
            _ = builder.Append(PropertyNameValueDelimiter);
            _ = builder.Append(Email);
            _ = builder.Append(PropertyDelimiterStart);
            _ = builder.Append(nameof(Project_Custom1));
            _ = builder.Append(PropertyNameValueDelimiter);
            _ = builder.Append(Project_Custom1);
            _ = builder.Append(PropertyDelimiterStart);
            _ = builder.Append(nameof(Project_Custom2));
            _ = builder.Append(PropertyNameValueDelimiter);
            _ = builder.Append(Project_Custom2);
            _ = builder.Append(PropertyDelimiterStart);
            _ = builder.Append(nameof(Project_Custom3));
            _ = builder.Append(PropertyNameValueDelimiter);
            _ = builder.Append(Project_Custom3);
            _ = builder.Append(PropertyDelimiterStart);
            // Profile is the last pair, so no PropertyDelimiterStart follows it.
            _ = builder.Append(nameof(Profile));
            _ = builder.Append(PropertyNameValueDelimiter);
            // Profile is appended as an object, so its own ToString supplies the text. A null
            // Profile appends nothing.
            _ = builder.Append(Profile);

            // Returning true tells ToString, and any derived PrintMembers, that members were
            // written. ToString relies on that to add the space before the closing brace.
            return true;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Each step multiplies the running hash by this constant and adds the next member's
            // hash, so the order of members affects the result.
            const int multiplier = -1521134295;

            // Starting from the base hash makes the base's members part of the result, in line
            // with Equals checking base.Equals first.
            int hash = base.GetHashCode();
            // Worked example: if the base hash were 0, the hash after this line would be just the
            // hash of Database. The next line multiplies that by the constant and adds Name's
            // hash. Large products overflow and wrap in unchecked arithmetic, the C# default.
            hash = hash * multiplier + EqualityComparer<string>.Default.GetHashCode(Database);
            hash = hash * multiplier + EqualityComparer<string>.Default.GetHashCode(Name);
            hash = hash * multiplier + EqualityComparer<string>.Default.GetHashCode(Description);
            // Each member is hashed with its own type's default comparer, the same comparer family
            // Equals uses for that member, which keeps equal folders hashing alike.
            hash = hash * multiplier + EqualityComparer<DefaultSecurity>.Default.GetHashCode(Default_Security);
            // DateTimeOffset hashing and equality compare the UTC instant. Two Edit_Date values
            // for the same moment with different offsets therefore hash and compare equal, even
            // though ToString prints them differently.
            hash = hash * multiplier + EqualityComparer<DateTimeOffset>.Default.GetHashCode(Edit_Date);
            hash = hash * multiplier + EqualityComparer<FolderType>.Default.GetHashCode(Folder_Type);
            hash = hash * multiplier + EqualityComparer<bool>.Default.GetHashCode(Has_Documents);
            hash = hash * multiplier + EqualityComparer<bool>.Default.GetHashCode(Has_Subfolders);
            hash = hash * multiplier + EqualityComparer<bool>.Default.GetHashCode(Is_Container_Saved_Search);
            hash = hash * multiplier + EqualityComparer<bool>.Default.GetHashCode(Is_Content_Saved_Search);
            hash = hash * multiplier + EqualityComparer<bool>.Default.GetHashCode(Is_External);
            hash = hash * multiplier + EqualityComparer<bool>.Default.GetHashCode(Is_External_As_Normal);
            hash = hash * multiplier + EqualityComparer<bool>.Default.GetHashCode(Is_Hidden);
            hash = hash * multiplier + EqualityComparer<string>.Default.GetHashCode(Owner);
            hash = hash * multiplier + EqualityComparer<string>.Default.GetHashCode(Owner_Description);
            hash = hash * multiplier + EqualityComparer<string>.Default.GetHashCode(Parent_Id);
            hash = hash * multiplier + EqualityComparer<string>.Default.GetHashCode(Workspace_Id);
            hash = hash * multiplier + EqualityComparer<string>.Default.GetHashCode(Workspace_Name);
            hash = hash * multiplier + EqualityComparer<WsType>.Default.GetHashCode(WsType);
            // The default string comparer returns 0 for a null Email. The null-forgiving operator
            // only changes the compiler's nullable analysis, not how the call runs.
            hash = hash * multiplier + EqualityComparer<string?>.Default.GetHashCode(Email!);
            hash = hash * multiplier + EqualityComparer<string>.Default.GetHashCode(Project_Custom1);
            hash = hash * multiplier + EqualityComparer<string>.Default.GetHashCode(Project_Custom2);
            hash = hash * multiplier + EqualityComparer<string>.Default.GetHashCode(Project_Custom3);
            // Profile is hashed through its type's default comparer, so the result depends on that
            // type's own GetHashCode.
            hash = hash * multiplier + EqualityComparer<DocumentFolderJsonProfile>.Default.GetHashCode(Profile);

            // The value is recomputed on every call, so nothing here stores the hash or
            // invalidates a stored one.
            return hash;
        }

        /// <inheritdoc />
        public virtual bool Equals(DocumentFolderJson? other)
            =>
                ReferenceEquals(this, other)
                || base.Equals(other)
                && EqualityComparer<string>.Default.Equals(Database, other.Database)
                 && EqualityComparer<string>.Default.Equals(Name, other.Name)
                 && EqualityComparer<string>.Default.Equals(Description, other.Description)
                 && EqualityComparer<DefaultSecurity>.Default.Equals(Default_Security, other.Default_Security)
                 && EqualityComparer<DateTimeOffset>.Default.Equals(Edit_Date, other.Edit_Date)
                 && EqualityComparer<FolderType>.Default.Equals(Folder_Type, other.Folder_Type)
                 && EqualityComparer<bool>.Default.Equals(Has_Documents, other.Has_Documents)
                 && EqualityComparer<bool>.Default.Equals(Has_Subfolders, other.Has_Subfolders)
                 && EqualityComparer<bool>.Default.Equals(Is_Container_Saved_Search, other.Is_Container_Saved_Search)
                 && EqualityComparer<bool>.Default.Equals(Is_Content_Saved_Search, other.Is_Content_Saved_Search)
                 && EqualityComparer<bool>.Default.Equals(Is_External, other.Is_External)
                 && EqualityComparer<bool>.Default.Equals(Is_External_As_Normal, other.Is_External_As_Normal)
                 && EqualityComparer<bool>.Default.Equals(Is_Hidden, other.Is_Hidden)
                 && EqualityComparer<string>.Default.Equals(Owner, other.Owner)
                 && EqualityComparer<string>.Default.Equals(Owner_Description, other.Owner_Description)
                 && EqualityComparer<string>.Default.Equals(Parent_Id, other.Parent_Id)
                 && EqualityComparer<string>.Default.Equals(Workspace_Id, other.Workspace_Id)
                 && EqualityComparer<string>.Default.Equals(Workspace_Name, other.Workspace_Name)
                 && EqualityComparer<WsType>.Default.Equals(WsType, other.WsType)
                 && EqualityComparer<string>.Default.Equals(Email, other.Email)
                 && EqualityComparer<string>.Default.Equals(Project_Custom1, other.Project_Custom1)
                 && EqualityComparer<string>.Default.Equals(Project_Custom2, other.Project_Custom2)
                 && EqualityComparer<string>.Default.Equals(Project_Custom3, other.Project_Custom3)
                 && EqualityComparer<DocumentFolderJsonProfile>.Default.Equals(Profile, other.Profile)
                 ;
        #endregion
    }
}
