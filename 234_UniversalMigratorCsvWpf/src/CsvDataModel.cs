/*
 * Keeps a list of CSV header choices and maps each column a subclass exposes onto one of those
 * headers. Columns_Load rebuilds the header list from an index-to-name map and then re-points
 * columns that already had a header. Columns_Predict fills empty columns by fuzzy name matching.
 * Every assignment runs through Columns_Assign, which also re-validates the column.
 * Target_Path_Valid is recomputed whenever Headers or Target_Path_Requested changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using PostSharp.Patterns.Model;
using System.Collections.ObjectModel;

namespace UniversalMigrator.Csv.Wpf
{
	[NotifyPropertyChanged]
	public abstract class CsvDataModel : DisplayClass
	{
		public bool IsExpanded { get; set; } = false;

		public string Target_Path { get; set; } = "";
		public bool Target_Path_Requested { get; set; } = false;
		/// <summary>
		/// Only written by Target_Path_Valid_Compute, so it goes stale if Headers is changed
		/// directly instead of through Columns_Clear or Columns_Load.
		/// </summary>
		public bool Target_Path_Valid { get; private set; } = false;

		public ObservableCollection<HeaderReferenceDataModel> Headers { get; } = new();

		/// <summary>
		/// The subscription only happens if the runtime type implements INotifyPropertyChanged.
		/// Without it, changing Target_Path_Requested would not expand the item or refresh
		/// validity.
		/// </summary>
		protected CsvDataModel()
		{
			if (this is System.ComponentModel.INotifyPropertyChanged NotifyPropertyChanged)
			{
				NotifyPropertyChanged.PropertyChanged += This_PropertyChanged;
			}
		}

		#region Headers

		private void This_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(Target_Path_Requested))
			{
				IsExpanded = Target_Path_Requested;
				Target_Path_Valid_Compute();
			}
		}
		/// <summary>
		/// Subclasses supply the columns to map. It is enumerated fresh by both Columns_Load and
		/// Columns_Predict.
		/// </summary>
		protected abstract IEnumerable<ColumnDataModel> GetColumns();
		private void Target_Path_Valid_Compute()
		{
			// After Columns_Load the list always holds the None placeholder, so from then on this
			// equals Target_Path_Requested.
			Target_Path_Valid = Target_Path_Requested && Headers.Any();
		}
		public void Columns_Clear()
		{
			Headers.Clear();
			Target_Path_Valid_Compute();
		}
		/// <summary>
		/// Columns keep their selection across a reload. For example, a column bound to "Email" at
		/// index 3 is re-bound to "Email" at index 5 if the new file moved it.
		/// </summary>
		public void Columns_Load(ImmutableDictionary<int, string> IndexToHeaders)
		{
			// Values are captured before Columns_Clear, because clearing Headers removes the
			// instances the columns point at.
			var Columns_Original_Value_Headers = new Dictionary<ColumnDataModel, HeaderReferenceDataModel>();
			foreach (var x in GetColumns())
			{
				var Current_Value = x.GetValue();
				if (Current_Value is not null)
				{
					Columns_Original_Value_Headers[x] = Current_Value;
				}
			}
			Columns_Clear();
			{
				// The first entry stands for "no column", so a column can be left deliberately
				// unmapped.
				Headers.Add(new HeaderReferenceDataModel
				{
					Name_Display = ColumnDataModel.None,
				});
			}
			foreach (var (Index, HeaderName) in IndexToHeaders)
			{
				Headers.Add(new HeaderReferenceDataModel
				{
					Index = Index,
					Index_Display = $"{Index}",
					Name = HeaderName,
					Name_Display = HeaderName,
				});
			}
			Target_Path_Valid_Compute();
			foreach (var (Column, Original) in Columns_Original_Value_Headers)
			{
				Columns_Assign(Column, Original);
			}
		}
		/// <summary>
		/// Columns that already hold a header are only re-matched against the current list. Empty
		/// columns are guessed.
		/// </summary>
		public virtual void Columns_Predict()
		{
			foreach (var Column in GetColumns())
			{
				var Original = Column.GetValue();
				if (Original is not null)
				{
					Columns_Assign(Column, Original);
					continue;
				}
				Columns_Predict(Column);
				Columns_Validate(Column);
			}
		}
		public virtual void Columns_Validate(ColumnDataModel Column)
		{
			bool IsValid = Column.IsValueValid();
			if (IsValid)
			{
				var HeaderToEdit = Column.GetValue();
				if (HeaderToEdit is not null)
				{
					// A header that is not in the current list fails validation, even if the
					// column accepts it.
					if (!Headers.Contains(HeaderToEdit))
					{
						IsValid = false;
					}
				}
			}
			Column.IsValid = IsValid;
		}
		private void Columns_Assign(ColumnDataModel Column, HeaderReferenceDataModel? Original)
		{
			HeaderReferenceDataModel? New = null;
			if (Original is not null)
			{
				// Matching tries name plus index first, then name only, then text equality. This
				// lets a header that moved to a new index still be found.
				New ??= Headers
					.Where(x => x.Name == Original.Name && x.Index == Original.Index)
					.FirstOrDefault();
				New ??= Headers
					.Where(x => x.Name == Original.Name)
					.FirstOrDefault();
				New ??= Headers
					.Where(x => x.Name.AsText().Equals(Original.Name))
					.FirstOrDefault();
			}
			// When nothing matches, the old header object is kept. Because it is no longer in
			// Headers, Columns_Validate then marks the column invalid.
			var HeaderToEdit = New ?? Original;
			Column.Custom_Selected = HeaderToEdit;
			Column.Custom_Text = HeaderToEdit?.Name_Display;
			Columns_Validate(Column);
		}
		protected void Columns_Shortest(ColumnDataModel Column)
		{
			if (Column.IsValueMissing)
			{
				string Custom_Text = "";
				if (Custom_Text.IsBlank())
				{
					// Candidates are ordered shortest first and exclude the None entry. If no text
					// results, the column falls back to None.
					Custom_Text = Headers
						.Select(x => x.Name)
						.Where(ColumnName => ColumnName is not null && !ColumnName.AsText().Equals(ColumnDataModel.None))
						.OrderBy(ColumnName => ColumnName.Length)
						.Coalesce();
				}
				if (Custom_Text.IsBlank())
				{
					Custom_Text = ColumnDataModel.None;
				}
				Column.Custom_Text = Custom_Text;
			}
		}
		public void Columns_Assign(ColumnDataModel Column, string Text)
		{
			HeaderReferenceDataModel? HeaderToEdit = null;
			// If no header matches, HeaderToEdit is null and the column selection is cleared.
			HeaderToEdit ??= Headers.Where(x => x.Name == Text).FirstOrDefault();
			HeaderToEdit ??= Headers.Where(x => x.Name.AsText().Equals(Text)).FirstOrDefault();
			Columns_Assign(Column, HeaderToEdit);
		}
		protected void Columns_Predict(ColumnDataModel Column, params IEnumerable<string> ExtraPotentials)
		{
			var Custom_Text_IsBlank = Column.IsValueMissing;
			if (Custom_Text_IsBlank)
			{
				// Candidate order sets priority: Default, then Options, then the extra names. Each
				// candidate is checked against every header before the next candidate is tried.
				var Options = new List<string?>();
				Options.Add(Column.Default);
				Options.Add(Column.Options);
				Options.AddRange(ExtraPotentials);

				HeaderReferenceDataModel? HeaderToEdit = null;
				HeaderToEdit ??= (
					from PotentialName in Options
					from Header in Headers.Where(x => HeaderReferenceDataModelExtensions.HasValue(x))
					select( PotentialName, Header)
					into e where e.PotentialName.IsNotBlank() && e.Header.Name.IsNotBlank()
					where e.Header.Name.AsText().Contains(e.PotentialName)
					select e.Header
					)
					.ToList()
					.FirstOrDefault();
				// This retry strips spaces from both sides. "Last Name" fails the first pass
				// against the header "LastName" but matches here.
				HeaderToEdit ??= (
					from PotentialName in Options.Select(PotentialName => ( PotentialName, ShortPotentialName: PotentialName.Replace(" ", "", StringComparison.InvariantCultureIgnoreCase) ))
					from Header in Headers.Where(x => HeaderReferenceDataModelExtensions.HasValue(x))
					select( Match: PotentialName, Header )
					into e select (Pair: e, ShortColumnName: e.Header.Name.Coalesce().Replace(" ", "", StringComparison.InvariantCultureIgnoreCase) )
					into e where e.Pair.Match.ShortPotentialName.IsNotBlank() && e.ShortColumnName.IsNotBlank()
					where e.ShortColumnName.AsText().Contains(e.Pair.Match.ShortPotentialName)
					select e.Pair.Header
					)
					.ToList()
					.FirstOrDefault();
				// This is the last resort: the first header for which HasValue is false.
				HeaderToEdit ??= Headers.Where(x => !HeaderReferenceDataModelExtensions.HasValue(x)).FirstOrDefault();
				Columns_Assign(Column, HeaderToEdit);
			}
		}

		#endregion
	}
}
