/*
 * Turns validation check results into view models for a WPF data-bar display grouped by table.
 * Each bar model copies a check's text, formats its total and builds one segment model with a
 * brush per check segment. All segments appear in the legend, but only those with a positive count
 * go into the bar's segment list and brush collection. A static helper formats counts and
 * percentages for both bars and segments.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media;
using PostSharp.Patterns.Model;
using Telerik.Windows.Controls.DataBars;

namespace UniversalMigrator.Utilities.DataValidation.Wpf.Models;

[NotifyPropertyChanged]
internal sealed class DataValidationTableModel( string Table )
{
    public string Table { get; } = Table;

    public bool IsExpanded { get; set; } = true;

    public ObservableCollection<DataValidationBarModel> Bars { get; } = new();
}

internal sealed class DataValidationBarModel
{
    public DataValidationBarModel( DataValidationCheck Check )
    {
        Title = Check.Title;
        Description = Check.Description;
        TotalText = DataValidationText.Count( Check.Total );
        Detail = Check.Detail;
        HasDetail = Check.Detail is { Length: > 0 };
        // A total of zero or less gives Maximum 1 and HasData false, so the bar's scale is never
        // zero.
        Maximum = Check.Total <= 0 ? 1 : Check.Total;
        HasData = Check.Total > 0;

        var Legend = new List<DataValidationSegmentModel>();
        var Segments = new List<DataValidationSegmentModel>();
        var Brushes = new BrushCollection();

        // One index is shared by every segment of this check and passed by reference, so the
        // colour chosen for a segment can depend on the segments before it.
        var Index = 0;

        foreach ( var Segment in Check.Segments )
        {
            var Color = DataValidationColors.ColorFor( Segment.Name, ref Index );
            var Model = new DataValidationSegmentModel( Segment, Check.Total, DataValidationColors.Brush( Color ) );

            Legend.Add( Model );

            // Zero-count segments stay in the legend but are left out of both bar lists, which
            // keeps BarSegments and BarBrushes in matching order.
            if ( Segment.Count > 0 )
            {
                Segments.Add( Model );
                Brushes.Add( Model.Brush );
            }
        }

        this.Legend = Legend;
        BarSegments = Segments;
        BarBrushes = Brushes;
    }

    public string? Title { get; }

    public string? Description { get; }

    public string TotalText { get; }

    public string? Detail { get; }

    public bool HasDetail { get; }

    public double Maximum { get; }

    public bool HasData { get; }

    public bool HasNoData => !this.HasData;

    public IReadOnlyList<DataValidationSegmentModel> Legend { get; }

    public IReadOnlyList<DataValidationSegmentModel> BarSegments { get; }

    public BrushCollection BarBrushes { get; }
}

internal sealed class DataValidationSegmentModel
{
    public DataValidationSegmentModel( DataValidationSegment Segment, long Total, Brush Brush )
    {
        Name = Segment.Name;
        CountText = DataValidationText.Count( Segment.Count );
        // Percent is taken against the check's total, not the sum of the segment counts.
        PercentText = DataValidationText.Percent( Segment.Count, Total );
        Value = Segment.Count;
        this.Brush = Brush;
    }

    public string Name { get; }

    public string CountText { get; }

    public string PercentText { get; }

    public double Value { get; }

    public Brush Brush { get; }
}

internal static class DataValidationText
{
    /// <summary>
    /// "N0" formats with group separators and no decimals, using the current culture.
    /// </summary>
    public static string Count( long Value ) => Value.ToString( "N0" );

    public static string Percent( long Count, long Total )
    {
        if ( Total == 0 )
        {
            return "0.00%";
        }

        // Multiplying by 100.0 forces floating-point division; for example, Count 1 and Total 8
        // give 12.5, which is shown as "12.50%".
        var Value = Math.Round( Count * 100.0 / Total, 2, MidpointRounding.AwayFromZero );

        return $"{Value:0.00}%";
    }
}
