/*
 * Pins the null-and-blank extensions. Blank means null, empty or only whitespace. Null sequences
 * and default ImmutableArrays read as empty. WhereIsNotBlank drops blank entries and keeps the
 * rest in order.
 */
namespace UniversalMigrator.Tests.SystemExtensions;

public class NullAndBlankTests
{
	[Theory]
	[InlineData(null, true)]
	[InlineData("", true)]
	[InlineData(" \t\r\n", true)]
	[InlineData(" a ", false)]
	public void IsBlank_MeansNullEmptyOrWhiteSpace(string? Input, bool Expected)
	{
		Assert.Equal(Expected, Input.IsBlank());
		Assert.Equal(!Expected, Input.IsNotBlank());
	}

	[Fact]
	public void EmptyIfNull_GivesEmptyForNullOrDefault()
	{
		Assert.Empty(default(IEnumerable<int>).EmptyIfNull());
		Assert.Empty(default(ImmutableArray<int>?).EmptyIfNull());
		// A nullable that holds a default ImmutableArray is not null itself, yet it must still
		// read as empty, because enumerating a default ImmutableArray throws.
		Assert.Empty(((ImmutableArray<int>?)default(ImmutableArray<int>)).EmptyIfNull());
		Assert.Equal("", default(string).EmptyIfNull());
		Assert.Equal([1, 2], new[] { 1, 2 }.EmptyIfNull());
	}

	[Theory]
	[InlineData(new[] { "b", null, " ", "", "a" }, new[] { "b", "a" })]
	[InlineData(new string?[0], new string[0])]
	public void WhereIsNotBlank_KeepsTheRestInOrder(string?[] Input, string[] Expected) =>
		Assert.Equal(Expected, Input.WhereIsNotBlank());

	[Fact]
	public void WhereIsNotBlank_NullSequenceGivesNone() =>
		Assert.Empty(default(IEnumerable<string?>).WhereIsNotBlank());
}
