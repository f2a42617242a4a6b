/*
 * Holds one Dynamics table field description read from JSON as an immutable record, keyed by a
 * string Id. Each property except Id is init-only and backed by a readonly field. Text output,
 * hashing, equality and the copy constructor each walk those same eight fields after first
 * deferring to the JsonRecord<string> base, so a new field has to be added to all four to take
 * part.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.DynamicsBase
{
    /// <summary>
    /// JSON representation of a field within a Microsoft Dynamics Enterprise table
    /// </summary>
    public record AttributeJson : JsonRecord<string>
    {
        /// <summary>
        /// These fields are written only by the init accessors and the copy constructor;
        /// GetHashCode and Equals read them directly rather than going through the properties.
        /// </summary>
        private readonly string attributeOf;
        private readonly string attributeTypeId;
        private readonly string extenalName;
        private readonly string logicalName;
        private readonly string managedPropertyLogicalName;
        private readonly string managedPropertyParentATtributeName;
        private readonly string solutionId;
        private readonly bool validForReadApi;

        /// <summary>
        /// Reporting the exact type lets record equality tell an AttributeJson apart from an
        /// instance of another record type that shares the same base values.
        /// </summary>
        protected override Type EqualityContract => typeof(AttributeJson);

        [JsonPropertyName("attributeid")]
        public override string Id { get ; init; }
        public string AttributeOf { get => attributeOf; init => attributeOf = value; }
        public string AttributeTypeId { get => attributeTypeId; init => attributeTypeId = value; }
        public string ExtenalName { get => extenalName; init => extenalName = value; }
        public string LogicalName { get => logicalName; init => logicalName = value; }
        public string ManagedPropertyLogicalName { get => managedPropertyLogicalName; init => managedPropertyLogicalName = value; }
        public string ManagedPropertyParentATtributeName { get => managedPropertyParentATtributeName; init => managedPropertyParentATtributeName = value; }
        public string SolutionId { get => solutionId; init => solutionId = value; }
        public bool ValidForReadApi { get => validForReadApi; init => validForReadApi = value; }

        public override System.DisplayBuilder GetDebuggerDisplayBuilder ( System.DisplayBuilder Builder )
        {
            // The base entries are gathered first, so LogicalName is appended after whatever the
            // base adds.
            Builder = base.GetDebuggerDisplayBuilder(Builder);
            Builder.Data.Add(LogicalName);
            return Builder;
        }

        public override string ToString ( )
        {
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.Append(@"AttributeJson");

            stringBuilder.Append(@" {");

            // PrintMembers here always returns true, so output has the form "AttributeJson {
            // AttributeOf = x, ..., ValidForReadApi = True }".
            if (PrintMembers(stringBuilder))
                stringBuilder.Append(@" ");

            stringBuilder.Append('}');

            return stringBuilder.ToString();
        }

        protected override bool PrintMembers ( StringBuilder builder )
        {
            // The comma separator is added only when the base reports that it wrote something,
            // which avoids a leading ", ".
            if (base.PrintMembers(builder))
                builder.Append(@", ");

            builder.Append(@"AttributeOf = ");
            builder.Append((object?)AttributeOf);
            builder.Append(@", ");

            builder.Append(@"AttributeTypeId = ");
            builder.Append((object?)AttributeTypeId);
            builder.Append(@", ");

            builder.Append(@"ExtenalName = ");
            builder.Append((object?)ExtenalName);
            builder.Append(@", ");

            builder.Append(@"LogicalName = ");
            builder.Append((object?)LogicalName);
            builder.Append(@", ");

            builder.Append(@"ManagedPropertyLogicalName = ");
            builder.Append((object?)ManagedPropertyLogicalName);
            builder.Append(@", ");

            builder.Append(@"ManagedPropertyParentATtributeName = ");
            builder.Append((object?)ManagedPropertyParentATtributeName);
            builder.Append(@", ");

            builder.Append(@"SolutionId = ");
            builder.Append((object?)SolutionId);
            builder.Append(@", ");

            builder.Append(@"ValidForReadApi = ");
            // The last field is written with no trailing separator; a bool prints as "True" or
            // "False".
            builder.Append(ValidForReadApi.ToString());

            // Returning true tells ToString and any derived PrintMembers that members were
            // written, so they add their own separator.
            return true;
        }

        /// <summary>
        /// The hash folds in the base hash and then each field in declaration order: the running
        /// value is multiplied by -1521134295 and the field's hash is added. A null string
        /// contributes 0 through EqualityComparer.Default.
        /// </summary>
        public override int GetHashCode ( ) => (((((((base.GetHashCode() * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(attributeOf)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(attributeTypeId)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(extenalName)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(logicalName)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(managedPropertyLogicalName)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(managedPropertyParentATtributeName)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(solutionId)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(validForReadApi);

        /// <summary>
        /// Compares equality of this instance with another object
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns><c>true</c> if the specified is equals; <c>false</c> otherwise.</returns>
        public virtual bool Equals ( AttributeJson? other ) => this is null ? other is null : ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<string?>.Default.Equals(attributeOf, other.attributeOf) && EqualityComparer<string?>.Default.Equals(attributeTypeId, other.attributeTypeId) && EqualityComparer<string?>.Default.Equals(extenalName, other.extenalName) && EqualityComparer<string?>.Default.Equals(logicalName, other.logicalName) && EqualityComparer<string?>.Default.Equals(managedPropertyLogicalName, other.managedPropertyLogicalName) && EqualityComparer<string?>.Default.Equals(managedPropertyParentATtributeName, other.managedPropertyParentATtributeName) && EqualityComparer<string?>.Default.Equals(solutionId, other.solutionId) && EqualityComparer<bool>.Default.Equals(validForReadApi, other.validForReadApi);

        /// <summary>
        /// The copy constructor serves `with` expressions and copies the fields directly, so it
        /// bypasses the init accessors.
        /// </summary>
        protected AttributeJson ( AttributeJson original ) : base(original)
        {
            attributeOf = original.attributeOf;
            attributeTypeId = original.attributeTypeId;
            extenalName = original.extenalName;
            logicalName = original.logicalName;
            managedPropertyLogicalName = original.managedPropertyLogicalName;
            managedPropertyParentATtributeName = original.managedPropertyParentATtributeName;
            solutionId = original.solutionId;
            validForReadApi = original.validForReadApi;
        }

        /// <summary>
        /// A public parameterless constructor lets System.Text.Json create an instance and then
        /// fill the init properties.
        /// </summary>
        public AttributeJson ( ) { }
    }
}
