/*
 * Tests DisplayBuilder, which collects parts into type, id, prefix, data, postfix and status
 * sections and prints them in that fixed order whatever the call order. Also tests DisplayRecord,
 * whose overrides chain to the base builder. The expected strings show each section's format: id
 * in brackets, data comma-separated, postfix in parentheses, status in angle brackets. Null or
 * blank values and empty sections are dropped.
 */
namespace UniversalMigrator.Tests.SystemExtensions;

public class DisplayBuilderTests
{
	private abstract record Entity : DisplayRecord
	{
		public long Id { get; init; }

		/// <summary>
		/// The base goes first and Id is added to what it returns; the builder, not the call order,
		/// decides where Id appears.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
			base.GetDebuggerDisplayBuilder(Builder).Id.Add(Id);
	}

	private record Contact : Entity
	{
		public string? Name { get; init; }

		public bool Deleted { get; init; }

		/// <summary>
		/// With Deleted true this adds the Deleted status seen as &lt;Deleted&gt; in the expected
		/// display.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
			base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Status.IsDeleted(Deleted);
	}

	private record Empty : DisplayRecord;

	[Fact]
	public void Display_PutsSectionsInFixedOrderWhateverTheCallOrder()
	{
		var Builder = new DisplayBuilder()
			.Status.Add("Locked")
			.Postfix.Add("p1", "p2")
			.Data.Add("d1")
			.Prefix.Add("pre")
			.Id.Add(7)
			.Type.Add("Person")
			.Data.Add("d2");

		// Output runs Type, Id, Prefix, Data, Postfix, Status. The two Data calls keep their own
		// relative order, d1 then d2.
		Assert.Equal("Person [7] pre d1, d2 (p1, p2) <Locked>", Builder.Display);
		Assert.Equal(Builder.Display, Builder.ToString());
	}

	[Fact]
	public void Display_DropsNullAndBlankValuesAndEmptySections()
	{
		// The null id, the null, empty and blank strings, the empty array and the default
		// ImmutableArray all vanish. " a " is trimmed to a, and the nested array is flattened to b
		// with its null dropped.
		var Builder = new DisplayBuilder()
			.Id.Add((object?)null)
			.Data.Add(null, "", "  ", " a ", new[] { "b", null })
			.Postfix.Add(Array.Empty<string>())
			.Postfix.AddCount(default(ImmutableArray<int>));

		Assert.Equal("a, b", Builder.Display);
	}

	[Fact]
	public void DerivedRecord_ChainsToBaseAndKeepsRecordEquality()
	{
		var Contact = new Contact { Id = 5, Name = "Ann", Deleted = true };

		Assert.Equal("[5] Ann <Deleted>", Contact.GetDebuggerDisplay());
		// A record added as data spreads its parts into this builder's sections, so Other stays
		// first as the type while 5 and Deleted land in Id and Status.
		Assert.Equal("Other [5] Ann <Deleted>", new DisplayBuilder().Type.Add("Other").Data.Add(Contact).Display);
		Assert.Equal(Contact with { }, Contact);
		Assert.NotEqual(Contact with { Name = "Bob" }, Contact);
		// A record with no override shows just its type name.
		Assert.Equal(nameof(Empty), new Empty().GetDebuggerDisplay());
	}

	[Fact]
	public void Inherit_MergesNestedPartsIntoTheirSections()
	{
		// Inherit merges the contact's id and name into this builder's sections, giving Wrapper
		// [3] Cy.
		var Builder = new DisplayBuilder().Type.Add("Wrapper").Inherit(new Contact { Id = 3, Name = "Cy" });

		Assert.Equal("Wrapper [3] Cy", Builder.Display);
	}

	[Theory]
	[InlineData(true, true, "")]
	[InlineData(false, false, "<Disabled, Hidden>")]
	public void Status_ShowsUsuallyTrueStatesOnlyWhenFalse(bool Enabled, bool Visible, string Expected)
	{
		// IsEnabled and IsVisible show Disabled and Hidden only when given false. The IsNot forms
		// take the inverted flag and must produce the same text.
		Assert.Equal(Expected, new DisplayBuilder().Status.IsEnabled(Enabled).Status.IsVisible(Visible).Display);
		Assert.Equal(Expected, new DisplayBuilder().Status.IsNotEnabled(!Enabled).Status.IsNotVisible(!Visible).Display);
	}

	[Fact]
	public void NamedParts_ReadAsNameAndValue()
	{
		var Files = new[] { "a", "b" };
		long? Missing = null;
		// AddExpression labels the value with the argument's source text, as in Files.Length = 2,
		// and the null Missing is dropped. AddCount gives Name: count. AddNameValue puts the value
		// in parentheses after the name. If(false) drops the Add that follows it. If(true, ...)
		// runs only the Then branch.
		var Builder = new DisplayBuilder()
			.Data.AddExpression(Files.Length)
			.Data.AddExpression(Missing)
			.Data.AddCount(Files, "Files")
			.Data.AddNameValue("User", "secret")
			.Postfix.If(false).Add("dropped")
			.Postfix.If(true, Then => Then.AddFlag(true, "Flag"), Else => Else.Add("else"));

		Assert.Equal("Files.Length = 2, Files: 2, User (secret) (Flag)", Builder.Display);
	}
}
