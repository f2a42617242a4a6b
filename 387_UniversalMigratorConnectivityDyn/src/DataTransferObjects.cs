/*
 * These records describe the JSON rows an OData client reads for attachments, connections and
 * binary bodies, using JsonPropertyName attributes to map the service's field and annotation
 * names. The three blob records give the same abstract Blob property different JSON names, and
 * BlobJsons finds that name for a given type by reflection and caches it. BlobJsonExtensions turns
 * a blob's base64 text into a temporary file, and the connection extensions split one connection
 * row into a link object for each end.
 */
namespace UniversalMigrator.Connectivity.DynamicsBase
{
    public record AttachmentBaseJson : AuditBaseJson, IHasFileSize
    {
        [System.Text.Json.Serialization.JsonPropertyName("attachmentid")]
        public override string Id { get => base.Id; init { base.Id = value; } }
        /// <summary>
        /// Nullable, so a row with no file size gives null rather than zero.
        /// </summary>
        public System.Nullable<long> FileSize { get; init; }
        public string FileName { get; init; }
        public string MimeType { get; init; }
        /// <summary>
        /// Takes the base debugger text and adds the file name to its data.
        /// </summary>
        public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) { return base.GetDebuggerDisplayBuilder(Builder).Data.Add(FileName); }
    }
    /// <summary>
    /// Each subclass chooses the JSON field its base64 content is read from, so callers can treat
    /// every body type the same way.
    /// </summary>
    public abstract record BlobJson : System.Text.Json.JsonRecord
    {
        public abstract string Blob { get; init; }
    }
    public record ActivityMimeAttachmentBlobJson : BlobJson
    {
        [System.Text.Json.Serialization.JsonPropertyName("body")]
        public override string Blob { get; init; }
    }
    public record AttachmentBlobJson : BlobJson
    {
        [System.Text.Json.Serialization.JsonPropertyName("body")]
        public override string Blob { get; init; }
    }
    public record AnnotationBlobJson : BlobJson
    {
        /// <summary>
        /// Unlike the two records above, which read body, this one reads documentbody.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("documentbody")]
        public override string Blob { get; init; }
    }
    public static class BlobJsons
    {
        /// <summary>
        /// Returns the JSON field name for TJson's blob property, for example when building a query
        /// that must name that field.
        /// </summary>
        public static string GetBlobField<TJson>()
            where TJson :
                BlobJson
        {
            return GetBlobField(typeof(TJson));
        }

        private static string GetBlobField(System.Type BlobJsonType)
        {
            string result = null;
            string cached;
            // Results are cached per type, including null results. On a miss the whole immutable
            // dictionary is replaced by a copy with one more entry. The result depends only on the
            // type, so computing it twice gives the same value.
            if (GetBlobField_Cache.TryGetValue(BlobJsonType, out cached)) {
                result = cached;
            } else {
                result = GetBlobFieldInternal(BlobJsonType);
                GetBlobField_Cache = GetBlobField_Cache.SetItem(BlobJsonType, result);
            }

            return result;
        }

        private static string GetBlobFieldInternal(System.Type BlobJsonType)
        {
            // Looks up the property named by a.bh.api(). If there is no such property the result
            // is null. If the property has no JsonPropertyName attribute, its CLR name is used.
            System.Reflection.PropertyInfo property = BlobJsonType.GetProperty(a.bh.api());
            string result = property?.Name;
            System.Text.Json.Serialization.JsonPropertyNameAttribute attribute;
            if (property == null) {
                attribute = null;
            } else {
                attribute = System.Reflection.CustomAttributeExtensions.GetCustomAttribute<System.Text.Json.Serialization.JsonPropertyNameAttribute>(property);
            }

            if (attribute != null) {
                // The attribute name wins, so an override carrying documentbody yields
                // documentbody, not the CLR name.
                result = attribute.Name;
            }

            return result;
        }

        private static System.Collections.Immutable.ImmutableDictionary<System.Type, string> GetBlobField_Cache { get; set; } = System.Collections.Immutable.ImmutableDictionary<System.Type, string>.Empty;
    }
    public static class BlobJsonExtensions
    {
        /// <summary>
        /// Always returns a new file. A null record or null Blob gives an empty file, and text that
        /// is not valid base64 throws a FormatException from Convert.
        /// </summary>
        public static System.IO.TemporaryFile ToTemporaryFile(this BlobJson This)
        {
            System.IO.TemporaryFile file = System.IO.TemporaryFile.Create();
            byte[] bytes = System.Array.Empty<byte>();
            string blob = This?.Blob;
            if (blob != null) {
                bytes = System.Convert.FromBase64String(blob);
            }

            System.IO.File.WriteAllBytes(file.FullPath, bytes);
            return file;
        }

        /// <summary>
        /// Unlike ToTemporaryFile, no file is created when there is no blob, and null is returned,
        /// so callers must check for null.
        /// </summary>
        public static System.IO.TemporaryFile ToTryTemporaryFile(this BlobJson This)
        {
            System.IO.TemporaryFile file = null;
            string blob = This?.Blob;
            if (blob != null) {
                file = System.IO.TemporaryFile.Create();
                byte[] bytes = System.Convert.FromBase64String(blob);
                System.IO.File.WriteAllBytes(file.FullPath, bytes);
            }

            return file;
        }
    }
    /// <summary>
    /// Each end of the connection has its own record id, lookup logical name, navigation property
    /// and role. The role's display text comes from the formatted-value annotation, and the inverse
    /// connection row is referenced through _relatedconnectionid_value.
    /// </summary>
    public record ConnectionJson : AuditBaseJson
    {
        [System.Text.Json.Serialization.JsonPropertyName("connectionid")]
        public override string Id { get => base.Id; init { base.Id = value; } }

        [System.Text.Json.Serialization.JsonPropertyName("_record1id_value")]
        public string Record1_Id { get; init; }
        [System.Text.Json.Serialization.JsonPropertyName("_record1id_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
        public string Record1_Type { get; init; }
        [System.Text.Json.Serialization.JsonPropertyName("_record1id_value@Microsoft.Dynamics.CRM.associatednavigationproperty")]
        public string Record1_Property { get; init; }

        [System.Text.Json.Serialization.JsonPropertyName("_record1roleid_value")]
        public string Record1ConnectionRole_Id { get; init; }
        [System.Text.Json.Serialization.JsonPropertyName("_record1roleid_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
        public string Record1ConnectionRole_Type { get; init; }
        [System.Text.Json.Serialization.JsonPropertyName("_record1roleid_value@OData.Community.Display.V1.FormattedValue")]
        public string Record1ConnectionRole_Subject { get; init; }

        [System.Text.Json.Serialization.JsonPropertyName("_record2id_value")]
        public string Record2_Id { get; init; }
        [System.Text.Json.Serialization.JsonPropertyName("_record2id_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
        public string Record2_Type { get; init; }
        [System.Text.Json.Serialization.JsonPropertyName("_record2id_value@Microsoft.Dynamics.CRM.associatednavigationproperty")]
        public string Record2_Property { get; init; }

        [System.Text.Json.Serialization.JsonPropertyName("_record2roleid_value")]
        public string Record2ConnectionRole_Id { get; init; }
        [System.Text.Json.Serialization.JsonPropertyName("_record2roleid_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
        public string Record2ConnectionRole_Type { get; init; }
        [System.Text.Json.Serialization.JsonPropertyName("_record2roleid_value@OData.Community.Display.V1.FormattedValue")]
        public string Record2ConnectionRole_Subject { get; init; }

        [System.Text.Json.Serialization.JsonPropertyName("_relatedconnectionid_value")]
        public string InverseConnection_Id { get; init; }
        [System.Text.Json.Serialization.JsonPropertyName("_relatedconnectionid_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
        public string InverseConnection_Type { get; init; }
        /// <summary>
        /// Shows the connection as a mapping from end 1 to end 2. Each end is its type followed by
        /// its role name, wrapped between the strings a.bh.aww() and a.bh.awx().
        /// </summary>
        public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) { return base.GetDebuggerDisplayBuilder(Builder).Data.AddMapping((Record1_Type + (a.bh.aww() + (Record1ConnectionRole_Subject + a.bh.awx()))), (Record2_Type + (a.bh.aww() + (Record2ConnectionRole_Subject + a.bh.awx())))); }
    }
    public static class ConnectionBaseJsonExtensions
    {
        /// <summary>
        /// Builds the link for end 1. Any missing value is replaced by a.bh.agf(), and so is every
        /// value when This is null, so the link is built even from an empty connection.
        /// </summary>
        public static ConnectionBaseJsonLink GetLink1(this ConnectionJson This) { return new ConnectionBaseJsonLink {
            Id = ((This?.Record1_Id) ?? a.bh.agf()),
            Type = ((This?.Record1_Type) ?? a.bh.agf()),
            Property = ((This?.Record1_Property) ?? a.bh.agf()),
            Role_Id = ((This?.Record1ConnectionRole_Id) ?? a.bh.agf()),
            Role_Type = ((This?.Record1ConnectionRole_Type) ?? a.bh.agf()),
            Role_Name = ((This?.Record1ConnectionRole_Subject) ?? a.bh.agf())
        }; }
        /// <summary>
        /// Does the same for end 2, so GetLink1 and GetLink2 together give both ends of the
        /// connection in the same shape.
        /// </summary>
        public static ConnectionBaseJsonLink GetLink2(this ConnectionJson This) { return new ConnectionBaseJsonLink {
            Id = ((This?.Record2_Id) ?? a.bh.agf()),
            Type = ((This?.Record2_Type) ?? a.bh.agf()),
            Property = ((This?.Record2_Property) ?? a.bh.agf()),
            Role_Id = ((This?.Record2ConnectionRole_Id) ?? a.bh.agf()),
            Role_Type = ((This?.Record2ConnectionRole_Type) ?? a.bh.agf()),
            Role_Name = ((This?.Record2ConnectionRole_Subject) ?? a.bh.agf())
        }; }
    }
}
