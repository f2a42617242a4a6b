/*
 * Turns each booth-detail record from a cached vFairs API query into a stream of packets: one
 * contact for the booth, then email, web, postal and social address packets attached to it.
 * GetItemsAsync hands the cached query to the agent base as the input sequence, and the base feeds
 * each record to ConvertItemAsync. Each packet kind is emitted only when its own Include setting
 * is enabled. Every child packet's id is aggregated from the booth's contact id plus a subject,
 * label id or platform, and its Parent points back to that contact packet.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.VFairs.Caching;
using UniversalMigrator.Connectivity.VFairs;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.VFairs.Agents;

class BoothDetailAgent : Agent<BoothDetailJson, Include_Any> {
/// <summary>
/// The Include settings are required at construction and readable only from this class and derived
/// classes; each one gates one block of ConvertItemAsync.
/// </summary>
public required Include_Contact Include_Contact {
protected get;
init;
}
public required Include_ContactEmailAddress Include_ContactEmailAddress {
protected get;
init;
}
public required Include_ContactPostalAddress Include_ContactPostalAddress {
protected get;
init;
}
public required Include_ContactWebAddress Include_ContactWebAddress {
protected get;
init;
}
public required Include_ContactSocialAddress Include_ContactSocialAddress {
protected get;
init;
}
/// <summary>
/// The cached query is the agent's whole item source.
/// </summary>
public required BoothDetailApiQuery Cache {
protected get;
init;
}
protected override IAsyncEnumerable<BoothDetailJson> GetItemsAsync(CancellationToken Token) {
return Cache;
}
protected override async IAsyncEnumerable<Object> ConvertItemAsync(BoothDetailJson Input, QueryExtractorInputContext InputContext) {
{
// Computed once so the contact and every child packet of this record share the same id; a missing
// Booth_Details hands null to GetBoothId.
var ContactId = GetBoothId(Input.Booth_Details?.Booth_Id);
var ParentPacketNameOfContact = MigrationDbContextTables.ContactPacket;
if (Include_Contact.IsEnabled()) {
var ContactStatus = default(PacketStatus);
// Only the exact value 1 counts as hidden.
if (Input.Booth_Details?.Hide is 1) ContactStatus = PacketStatus.Inactive;
// The |= turns Inactive into Deleted, so a booth that is both hidden and deleted reads as deleted;
// with neither flag set the status stays at its default.
if (Input.Booth_Details?.IsDeleted is 1) ContactStatus |= PacketStatus.Deleted;

// The contact uses Create rather than CreateIfValid, and its Source keeps the whole serialized
// input record.
var Contact = new Frame<ContactPacket> {
Original = {
Status = ContactStatus,
Id = ContactId,
Kind = ContactPacketKind.Person,
FullName = Input.Booth_Details?.Booth_Name ?? String.Empty,
Created = { At = Input.Booth_Details?.Created_At.Parse().AsDateTimeOffset().TryGetValue() },
Updated = { At = Input.Booth_Details?.Updated_At.Parse().AsDateTimeOffset().TryGetValue() },
},
Source = { Content = Serialize(Input) },
}.Create();
yield return Contact;
}
if (Include_ContactEmailAddress.IsEnabled()) {
// A one-element tuple array keeps this block shaped like the postal and social blocks; the fixed
// order 1 and Work location apply to the booth's single email.
foreach (var (AddressSubject, AddressValue, AddressLocation, AddressOrder) in new[] {
(CommonLabel.Email, Input.Booth_Details?.Email_Address, AddressPacketLocation.Work, 1),
}) {
var EmailAddress = new Frame<EmailAddressPacket> {
Original = {
Id = Frame.AggregateId(ContactId, AddressSubject),
DisplayOrder = AddressOrder,
Subject = AddressSubject ?? String.Empty,
Location = AddressLocation,
Value = AddressValue ?? String.Empty,
Parent = PolymorphicIds.From(ContactId, ParentPacketNameOfContact),
},
}.CreateIfValid();
yield return EmailAddress;
}
}
if (Include_ContactEmailAddress.IsEnabled()) {
// EmptyIfNull makes a record without Links yield no packets here.
foreach (var EmailAddressInput in Input.Links.EmptyIfNull()) {
var EmailAddress = new Frame<EmailAddressPacket> {
Original = {
Id = Frame.AggregateId(ContactId, EmailAddressInput.MicsId ?? String.Empty),
Subject = EmailAddressInput.MicsLabel ?? String.Empty,
Value = EmailAddressInput.Lam_Email ?? String.Empty,
Parent = PolymorphicIds.From(ContactId, ParentPacketNameOfContact),
},
}.CreateIfValid();
yield return EmailAddress;
}
}
if (Include_ContactWebAddress.IsEnabled()) {
foreach (var (AddressSubject, AddressValue, AddressLocation, AddressOrder) in new[] {
("Booth_Company_Url", Input.Booth_Details?.Booth_Company_Url, AddressPacketLocation.Work, 1),
}) {
var WebAddress = new Frame<WebAddressPacket> {
Original = {
Id = Frame.AggregateId(ContactId, AddressSubject),
DisplayOrder = AddressOrder,
Subject = AddressSubject ?? String.Empty,
Location = AddressLocation,
Value = AddressValue ?? String.Empty,
Parent = PolymorphicIds.From(ContactId, ParentPacketNameOfContact),
},
}.CreateIfValid();
yield return WebAddress;
}
}
if (Include_ContactWebAddress.IsEnabled()) {
// The same Links list is walked again; each link yields a web packet from its Url, next to the
// email packet from the earlier loop.
foreach (var WebAddressInput in Input.Links.EmptyIfNull()) {
var WebAddress = new Frame<WebAddressPacket> {
Original = {
Id = Frame.AggregateId(ContactId, WebAddressInput.MicsId ?? String.Empty),
Subject = WebAddressInput.MicsLabel ?? String.Empty,
Value = WebAddressInput.Url ?? String.Empty,
Parent = PolymorphicIds.From(ContactId, ParentPacketNameOfContact),
},
}.CreateIfValid();
yield return WebAddress;
}
}
if (Include_ContactPostalAddress.IsEnabled()) {
foreach (var (AddressSubject, AddressStreets, AddressCity, AddressRegion, AddressCountry, AddressCounty, AddressLocation, AddressOrder) in new[] {
(CommonLabel.Location, Input.Booth_Details?.Address, Input.Booth_Details?.City, Input.Booth_Details?.State, Input.Booth_Details?.Country, Input.Booth_Details?.County, AddressPacketLocation.Work, 1),
}) {
// Street text is passed as a one-element list through WithStreets, so a missing address becomes a
// single empty street line.
var PostalAddress = new Frame<PostalAddressPacket> {
Original = {
Id = Frame.AggregateId(ContactId, AddressSubject),
DisplayOrder = AddressOrder,
Subject = AddressSubject ?? String.Empty,
Location = AddressLocation,
City = AddressCity ?? String.Empty,
Region = AddressRegion ?? String.Empty,
County = AddressCounty ?? String.Empty,
Country = AddressCountry ?? String.Empty,
Parent = PolymorphicIds.From(ContactId, ParentPacketNameOfContact),
},
}.WithStreets([AddressStreets ?? String.Empty]).CreateIfValid();
yield return PostalAddress;
}
}
if (Include_ContactSocialAddress.IsEnabled()) {
// Four fixed platforms are always iterated; Twitter_Url is mapped to the X platform, and each URL
// is stored as the alias.
foreach (var (AddressPlatform, AddressUsername) in new[] {
(SocialAddressPacketPlatforms.Instagram, Input.Booth_Details?.Json_Config?.Instagram_Url),
(SocialAddressPacketPlatforms.LinkedIn, Input.Booth_Details?.Json_Config?.LinkedIn_Url),
(SocialAddressPacketPlatforms.X, Input.Booth_Details?.Json_Config?.Twitter_Url),
(SocialAddressPacketPlatforms.Facebook, Input.Booth_Details?.Json_Config?.Facebook_Url),
}) {
// Platform serves as id suffix, subject and platform, so each booth has at most one packet per
// platform.
var SocialAddress = new Frame<SocialAddressPacket> {
Original = {
Id = Frame.AggregateId(ContactId, AddressPlatform),
Subject = AddressPlatform ?? String.Empty,
Alias = AddressUsername ?? String.Empty,
Platform = AddressPlatform ?? String.Empty,
Parent = PolymorphicIds.From(ContactId, ParentPacketNameOfContact),
},
}.CreateIfValid();
yield return SocialAddress;
}
}
}
}
}
