/*
 * Checks the rules carried by the packet types: parsing statuses, priorities, roles and names from
 * source text; writing older enum names as their current ones; computing full names and initials;
 * and the frame's debugger text. Each test calls the rule directly, except the storage test, which
 * reads the value converters from a TestStore model.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;

namespace UniversalMigrator.Tests.Storage;

/// <summary>
/// The rules the packets carry: statuses, kinds, names and how they show in the debugger.
/// </summary>
public class PacketRulesTests
{
	/// <summary>
	/// Matching ignores case and surrounding spaces, and phrases such as "Matter closed" count as
	/// well. Unknown text and null both give null.
	/// </summary>
	[Theory]
	[InlineData("Incomplete", PacketStatus.Prospective)]
	[InlineData("complete", PacketStatus.Archived)]
	[InlineData("Matter closed", PacketStatus.Archived)]
	[InlineData("Concluded", PacketStatus.Archived)]
	[InlineData(" open ", PacketStatus.Active)]
	[InlineData("Pending", PacketStatus.Deleted)]
	[InlineData("whatever", null)]
	[InlineData(null, null)]
	public void PacketStatus_ParsedFromSourceText(string? Input, PacketStatus? Expected) =>
		Assert.Equal(Expected, PacketStatuses.Parse(Input));

	[Fact]
	public void OlderNames_StoreAsTheCurrentOnes()
	{
		// The store writes enums by name, so an older name must not change what is written.
		using var Store = new TestStore();
		using var Context = Store.Connect();
		// Finds the first model property of type T and runs its value converter. This needs some
		// entity to have a converted property of that enum type.
		object? Written<T>(T Value) => Context.Model.GetEntityTypes().SelectMany(x => x.GetProperties()).First(x => x.ClrType == typeof(T)).GetValueConverter()!.ConvertToProvider(Value);

		// The older names Normal, Inactive and Closed are written as Active, Archived and
		// Archived.
		Assert.Equal(["Active", "Archived", "Archived"], new[] { PacketStatus.Normal, PacketStatus.Inactive, PacketStatus.Closed }.Select(Written));
		Assert.Equal("Phone", Written(PhoneAddressPacketKind.Voice));
	}

	/// <summary>
	/// A number is accepted too: "3" gives Low.
	/// </summary>
	[Theory]
	[InlineData("high", TaskEntryPacketPriority.High)]
	[InlineData("Normal", TaskEntryPacketPriority.Normal)]
	[InlineData("low", TaskEntryPacketPriority.Low)]
	[InlineData("3", TaskEntryPacketPriority.Low)]
	public void TaskPriority_ParsedFromText(string Input, TaskEntryPacketPriority Expected) =>
		Assert.Equal(Expected, TaskEntryPacketPriorities.Parse(Input));

	/// <summary>
	/// A role is read from the start of the text, so "BCC: " followed by an address is still BCC.
	/// Lowercase "recipient" is not matched and gives Unknown.
	/// </summary>
	[Theory]
	[InlineData("BCC: boss@example.com", CommunicationParticipatingPacketRole.BCC)]
	[InlineData("CC", CommunicationParticipatingPacketRole.CC)]
	[InlineData("Sender", CommunicationParticipatingPacketRole.From)]
	[InlineData("Recipient", CommunicationParticipatingPacketRole.To)]
	[InlineData("recipient", CommunicationParticipatingPacketRole.Unknown)]
	public void ParticipantRole_ParsedFromText(string Input, CommunicationParticipatingPacketRole Expected) =>
		Assert.Equal(Expected, CommunicationParticipatingPacketRoles.Parse(Input));

	[Fact]
	public void ContactFullName_FollowsKindAndFormat()
	{
		// A person's full name is built from its parts, so the stored FullName "ignored" is never
		// used.
		var Person = new ContactPacket { Kind = ContactPacketKind.Person, Prefix = "Dr.", FirstName = "John", MiddleName = "Paul", LastName = "Smith", Suffix = "Jr.", FullName = "ignored" };
		var Company = new ContactPacket { Kind = ContactPacketKind.Company, FullName = "Acme Inc" };

		Assert.Equal("Dr. John Paul Smith Jr.", Person.FullName_Computed());
		// In last-first-middle form the prefix and suffix are dropped.
		Assert.Equal("Smith, John Paul", Person.FullName_Computed(PersonNameFormats.LastFirstMiddle, PersonNameFields.Last_First_Middle));
		Assert.Equal("Acme Inc", Company.FullName_Computed());
		// Initials take the first letter of first, middle and last name.
		Assert.Equal("JPS", new UserPacket { FirstName = "John", MiddleName = "Paul", LastName = "Smith" }.Initials_Computed());
	}

	/// <summary>
	/// A comma means the last name comes first, and a single word fills only the first name.
	/// </summary>
	[Theory]
	[InlineData("smith, john paul", "John", "Paul", "Smith")]
	[InlineData("John Smith", "John", "", "Smith")]
	[InlineData("Cher", "Cher", "", "")]
	public void UserName_ParsedIntoParts(string Input, string First, string Middle, string Last)
	{
		UserPacket.ParseName(Input, out var FirstName, out var MiddleName, out var LastName);

		Assert.Equal((First, Middle, Last), (FirstName, MiddleName, LastName));
	}

	[Theory]
	// A company still gets its person parts from a person-only parse.
	[InlineData("Acme Holdings LLC", ContactPacketKind.Company, "Acme", "LLC")]
	[InlineData("Smith, John", ContactPacketKind.Person, "John", "Smith")]
	public void ContactName_ParsedAsCompanyOrPerson(string Input, ContactPacketKind Kind, string First, string Last)
	{
		// Only the kind and the first and last parts are checked.
		ContactPacket.ParseName(Input, out var ParsedKind, out _, out var ParsedFirst, out _, out var ParsedLast, out _);

		Assert.Equal((Kind, First, Last), (ParsedKind, ParsedFirst, ParsedLast));
	}

	[Fact]
	public void FrameDebuggerDisplay_ShowsItsFinalPacket()
	{
		// The status is set as Closed but shows as Archived. The text reads as the id in brackets,
		// the name, then the status in angle brackets.
		var Frame = new Frame<ContactPacket> { Original = new() { Id = "c1", FirstName = "Ann", Status = PacketStatus.Closed } }.Create();

		Assert.Equal("[c1] Ann <Archived>", Frame.GetDebuggerDisplay());
	}
}
