namespace System;

public static class PersonNameFormatExtensions
{
	/// <summary>
	/// Reads a person's name written in <paramref name="Format"/>: "Last, First Middle" always; a name
	/// without a comma as "First Middle Last", or as "Last First Middle" when the format puts the last
	/// name first (unless it reads <see cref="PersonNameFormat.AnyOrder"/>). Titles and suffixes are
	/// recognised as <see cref="EntityName.ParsePersonName"/> does. Blank text gives false and an
	/// empty name.
	/// </summary>
	public static bool TryParse(this PersonNameFormat Format, string? Input, out PersonName Result)
	{
		Result = EntityName.ParsePersonName(Input) ?? new PersonName();

		if (Input.IsBlank())
			return false;

		var LastFirst = !Format.AnyOrder && Format.Order.FirstOrDefault(x => x != PersonNameFields.Prefix) == PersonNameFields.Last;
		if (LastFirst && !Input.Contains(','))
		{
			// "Smith John Paul": the words read first to last are moved round, the last name first.
			var Words = new[] { Result.First }.Concat(Result.Middle).Append(Result.Last).WhereIsNotBlank().ToList();
			Result = Result with
			{
				Last = Words.FirstOrDefault() ?? "",
				First = Words.Skip(1).FirstOrDefault() ?? "",
				Middle = [.. Words.Skip(2)],
			};
		}

		return true;
	}
}
