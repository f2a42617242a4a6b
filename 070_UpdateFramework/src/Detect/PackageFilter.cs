/*
 * Base record for filters that decide which packages count during update detection; subclasses
 * implement the single-package test, and the list overload applies that test to every package.
 */
using System.Text;
using UpdateFramework.Data;

namespace UpdateFramework.Detect;

public abstract record PackageFilter : DisplayRecord
{
	public abstract bool Matches(PackageJson Package);

	public List<PackageJson> Matches(IEnumerable<PackageJson> Packages)
	{
		return Packages.Where(Matches).ToList();
	}

	public override string ToString()
	{
		var text = new StringBuilder();
		text.Append("PackageFilter");
		text.Append(" { ");
		if(PrintMembers(text))
			text.Append(' ');
		text.Append('}');
		return text.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		return base.PrintMembers(builder);
	}
}
