using System;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

#region This file was programmatically generated from an API response in JSON format. Do not edit.

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.UserInfo
{
    [Serializable]
    public record UserInfo : JsonRecord
    {
        [XmlIgnore]
        public string Sub { get; init; } = "";
        [XmlIgnore]
        public string UserType { get; init; } = "";
        [XmlIgnore]
        public string UserId { get; init; } = "";
        [XmlIgnore]
        public string Email { get; init; } = "";
        [XmlIgnore]
        public string FirstName { get; init; } = "";
        [XmlIgnore]
        public string LastName { get; init; } = "";
        [XmlIgnore]
        public string FirmId { get; init; } = "";
        [XmlIgnore]
        public string FirmName { get; init; } = "";
        [XmlIgnore]
        public string StaffId { get; init; } = "";
        [XmlIgnore]
        public string Env { get; init; } = "";
        [XmlIgnore]
        public string Region { get; init; } = "";
        [XmlIgnore]
        public long Type { get; init; }
        [XmlIgnore]
        public long CountryCode { get; init; }
        [XmlIgnore]
        public ExternalUser ExternalUser { get; init; }
        [XmlIgnore]
        public FirmAdminConsent FirmAdminConsent { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(StaffId)
            .Data.Add(Email)
            ;
    }
}
#endregion
