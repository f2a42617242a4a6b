/*
 * Maps one System XML element: its name comes from an attribute, and its username and password
 * come from child elements.
 */
using System;
using Serialization = System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;

[Serialization.XmlRoot(ElementName = nameof(System))]
public record System : DisplayRecord
{
    [Serialization.XmlElement(ElementName = "Username")]
    public string? Username { get; init => field = value; }
    [Serialization.XmlElement(ElementName = "Password")]
    public string? Password { get; init => field = value; }
    [Serialization.XmlAttribute(AttributeName = "name")]
    public string? Name { get; init => field = value; }

    /// <summary>
    /// The debugger display shows the name and username, but replaces a non-blank password with
    /// asterisks so its text does not appear here.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Type.Add(Name)
        .Data.AddNameValue(Username, Password.IsNotBlank() ? "***" : null);
}
