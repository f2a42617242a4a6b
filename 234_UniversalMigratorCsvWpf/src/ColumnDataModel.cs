/*
 * Models one CSV column in the WPF migrator: the user either picks a header (Custom_Selected) or
 * types text (Custom_Text), and the model listens to its own PropertyChanged to keep the two in
 * step and report back to the owning CsvDataModel. Initialize should run first, since it sets Csv
 * and derives Default from Options. Picking a header copies its display name into the text and
 * asks Csv to validate this column. Typing text that differs from the picked header's name asks
 * Csv to assign a column from that text.
 */
#nullable enable

namespace UniversalMigrator.Csv.Wpf;

using System;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Linq;

using CsvHelper;

using PostSharp.Extensions;
using PostSharp.Patterns.Model;

/// <summary>
/// Модель данных столбца.
/// </summary>
[NotifyPropertyChanged]
public class ColumnDataModel : DisplayClass
{
	/// <summary>
	/// Символ отсутствия значения.
	/// </summary>
	public static String None {get;} = "NONE";

	public ColumnDataModel ()
	{
		// The interface comes from the NotifyPropertyChanged aspect rather than the class
		// declaration, so the check goes through Object; without the aspect nothing is subscribed
		// and the sync below never runs.
		if ((Object)this is INotifyPropertyChanged NPC)
		{
			NPC.PropertyChanged += This_PropertyChanged;
		}
	}
	
	public virtual void Initialize (CsvDataModel Csv, ImmutableArray<String>? Options)
	{
		this.Csv = Csv;
		this.Options = Options;
		
		// A null Options is treated as empty before Default is derived.
		this.Default = Options.EmptyIfNull().Coalesce();
	}

	[IgnoreValues] public String Default {get;set;} = "";
	
	public ImmutableArray<String>? Options {get;set;}

	/// <summary>
	/// Пользовательски набранный текст.
	/// </summary>
	[IgnoreValues] public String Custom_Text {get;set;} = "";


	/// <summary>
	/// Пользовательски выбранный заголовок.
	/// </summary>
	public HeaderReferenceDataModel?	Custom_Selected	{get;set;}


	public HeaderReferenceDataModel? GetValue ()
	{
		return Custom_Selected.HasValue() ? Custom_Selected : null;
	}

	public HeaderReference? ToHeaderReference ()
	{
		HeaderReference? RE = null;
		var HRDM = Custom_Selected;
		
		if (HRDM != null && HRDM.HasValue() == true)
		{
			RE = new HeaderReference()
			{
				Index	= HRDM.Index,
				Name	= HRDM.Name,
			};
		}
	
		return RE;
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Custom_Selected)
			.Postfix.AddExpression(Default);
	}

	[SafeForDependencyAnalysis]
	public Boolean IsValuePresent
	{
		get
		{
			return Custom_Selected.HasValue();
		}
	}

	public Boolean IsValueMissing
	{
		get
		{
			return !IsValuePresent;
		}
	}	

	public virtual Boolean IsValueValid ()
	{
		Boolean Valid = true;
		
		// Only required columns can fail; a missing value on a merely recommended column still
		// counts as valid.
		if (IsRequired == true && IsValueMissing == true)
		{
			Valid = false;
		}
		
		return Valid;
	}
	
	public Boolean IsRequired {get;set;}

	public Boolean IsRecommended {get;set;}

	public Boolean IsValid {get;set;}

	public CsvDataModel? Csv {get;set;}

	void This_PropertyChanged(Object? sender, PropertyChangedEventArgs e)
	{
		if (e.PropertyName == nameof(Custom_Selected))
		{
			Custom_Selected_Changed(sender, e);
		}
		
		if (e.PropertyName == nameof(Custom_Text))
		{
			Custom_Text_Changed(sender, e);
		}
		
		if (e.PropertyName == nameof(Csv))
		{
			Csv_Changed(sender, e);
		}
	}
	
	void Csv_Changed(Object? sender, PropertyChangedEventArgs e)
	{
	}
	
	void Custom_Text_Changed(Object? sender, PropertyChangedEventArgs e)
	{
		// Skips the echo from Custom_Selected_Changed setting the text to the selected name, so a
		// pick does not trigger a reassignment.
		if (Custom_Text != Custom_Selected?.Name_Display)
		{
			Csv?.Columns_Assign(this, Custom_Text);
		}
	}

	void Custom_Selected_Changed(Object? sender, PropertyChangedEventArgs e)
	{
		var HRDM = this.Custom_Selected;
	
		if (HRDM != null)
		{
			Custom_Text = HRDM.Name_Display;
		}
		
		// Runs even when the selection becomes null; before Initialize, Csv is null and nothing is
		// validated.
		Csv?.Columns_Validate(this);
	}
}
