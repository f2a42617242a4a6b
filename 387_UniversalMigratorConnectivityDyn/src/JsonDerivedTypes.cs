/*
 * Holds the string values that the "@odata.type" annotation takes in Dynamics CRM metadata JSON,
 * grouped into nested static classes for option sets, relationship definitions and attributes.
 * Code can read the property named by ODataType from a metadata object and compare the value with
 * these constants to tell which concrete metadata shape the object has. Each value is a "#"
 * followed by the namespace-qualified type name, which is the OData form of a type annotation.
 * Every member is a const, so its value is copied into the code that uses it at compile time.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

namespace UniversalMigrator.Connectivity.DynamicsBase
{
    /// <summary>A module that contains values for the JSON property "@odata.type".</summary>
    /// <see cref="global::UniversalMigrator.Connectivity.DynamicsBase.JsonDerivedTypes.Attributes"/>
    internal static class JsonDerivedTypes
    {
        /// <summary>The JSON property "@odata.type".</summary>
        public const string ODataType = "@odata.type";

        public static class OptionSets
        {
            /// <summary>"@odata.type": "#Microsoft.Dynamics.CRM.OptionSetMetadata"</summary>
            public const string StandardOptionSetDefinitionJson = "#Microsoft.Dynamics.CRM.OptionSetMetadata";

            /// <summary>"@odata.type": "#Microsoft.Dynamics.CRM.BooleanOptionSetMetadata"</summary>
            public const string BooleanOptionSetDefinitionJson = "#Microsoft.Dynamics.CRM.BooleanOptionSetMetadata";
        }

        public static class RelationshipDefinitions
        {
            /// <summary>"@odata.type": "#Microsoft.Dynamics.CRM.OneToManyRelationshipMetadata"</summary>
            public const string OneToManyRelationshipDefinitionJson = "#Microsoft.Dynamics.CRM.OneToManyRelationshipMetadata";

            /// <summary>"@odata.type": "#Microsoft.Dynamics.CRM.ManyToManyRelationshipMetadata"</summary>
            public const string ManyToManyRelationshipDefinitionJson = "#Microsoft.Dynamics.CRM.ManyToManyRelationshipMetadata";
        }

        /// <summary>
        /// Type names for attribute metadata, one per attribute kind. Each constant drops the
        /// "AttributeMetadata" suffix from its value, and MultiSelect stands for the
        /// MultiSelectPicklist type. Inside this class, simple names such as String, Boolean,
        /// DateTime, Decimal and Double resolve to these constants rather than to the System types,
        /// so any code added here must fully qualify the System types.
        /// </summary>
        public static class Attributes
        {
            /// <summary>"@odata.type": "#Microsoft.Dynamics.CRM.BigIntAttributeMetadata"</summary>
            public const string BigInt = "#Microsoft.Dynamics.CRM.BigIntAttributeMetadata";

            /// <summary>"@odata.type": "#Microsoft.Dynamics.CRM.BooleanAttributeMetadata"</summary>
            public const string Boolean = "#Microsoft.Dynamics.CRM.BooleanAttributeMetadata";

            /// <summary>"@odata.type": "#Microsoft.Dynamics.CRM.DateTimeAttributeMetadata"</summary>
            public const string DateTime = "#Microsoft.Dynamics.CRM.DateTimeAttributeMetadata";

            /// <summary>"@odata.type": "#Microsoft.Dynamics.CRM.DecimalAttributeMetadata"</summary>
            public const string Decimal = "#Microsoft.Dynamics.CRM.DecimalAttributeMetadata";

            /// <summary>"@odata.type": "#Microsoft.Dynamics.CRM.DoubleAttributeMetadata"</summary>
            public const string Double = "#Microsoft.Dynamics.CRM.DoubleAttributeMetadata";

            /// <summary>"@odata.type": "#Microsoft.Dynamics.CRM.EntityNameAttributeMetadata"</summary>
            public const string EntityName = "#Microsoft.Dynamics.CRM.EntityNameAttributeMetadata";

            /// <summary>"@odata.type": "#Microsoft.Dynamics.CRM.IntegerAttributeMetadata"</summary>
            public const string Integer = "#Microsoft.Dynamics.CRM.IntegerAttributeMetadata";

            /// <summary>"@odata.type": "#Microsoft.Dynamics.CRM.LookupAttributeMetadata"</summary>
            public const string Lookup = "#Microsoft.Dynamics.CRM.LookupAttributeMetadata";

            /// <summary>"@odata.type": "#Microsoft.Dynamics.CRM.MemoAttributeMetadata"</summary>
            public const string Memo = "#Microsoft.Dynamics.CRM.MemoAttributeMetadata";

            /// <summary>"@odata.type": "#Microsoft.Dynamics.CRM.MoneyAttributeMetadata"</summary>
            public const string Money = "#Microsoft.Dynamics.CRM.MoneyAttributeMetadata";

            /// <summary>"@odata.type": "#Microsoft.Dynamics.CRM.MultiSelectPicklistAttributeMetadata"</summary>
            public const string MultiSelect = "#Microsoft.Dynamics.CRM.MultiSelectPicklistAttributeMetadata";

            /// <summary>"@odata.type": "#Microsoft.Dynamics.CRM.PicklistAttributeMetadata"</summary>
            public const string Picklist = "#Microsoft.Dynamics.CRM.PicklistAttributeMetadata";

            /// <summary>"@odata.type": "#Microsoft.Dynamics.CRM.StateAttributeMetadata"</summary>
            public const string State = "#Microsoft.Dynamics.CRM.StateAttributeMetadata";

            /// <summary>"@odata.type": "#Microsoft.Dynamics.CRM.StatusAttributeMetadata"</summary>
            public const string Status = "#Microsoft.Dynamics.CRM.StatusAttributeMetadata";

            /// <summary>"@odata.type": "#Microsoft.Dynamics.CRM.StringAttributeMetadata"</summary>
            public const string String = "#Microsoft.Dynamics.CRM.StringAttributeMetadata";

            /// <summary>"@odata.type": "#Microsoft.Dynamics.CRM.ImageAttributeMetadata"</summary>
            public const string Image = "#Microsoft.Dynamics.CRM.ImageAttributeMetadata";
        }
    }
}
