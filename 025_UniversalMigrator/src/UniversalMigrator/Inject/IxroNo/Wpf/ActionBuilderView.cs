/*
 * Drives the matter-prediction workflow behind a WPF view. The user's flags and the source path
 * are copied into PredictionSettings, and each predict call either steps through a ranked result
 * list it already has or computes a new one lazily. The last shown prediction and a
 * most-recently-used history of up to 100 result sets live in shared volatile fields. That lets
 * repeated next or previous calls with unchanged settings reuse results instead of recomputing.
 * The chosen matter is written into Dest_Matter.
 */
using Nito.AsyncEx;
using PostSharp.Patterns.Model;
using System;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text.Matching;
using System.Threading.Tasks;
using UniversalMigrator.Common.IxroNo.Wpf;

namespace UniversalMigrator.Inject.IxroNo.Wpf;

/// <summary>
/// PostSharp's NotifyPropertyChanged aspect supplies change notifications for the plain properties
/// below, so their setters need no explicit raising code.
/// </summary>
[NotifyPropertyChanged]
public class ActionBuilderView : ActionBuilderBase<MainWindowModel>
{
    private bool _Auto_Predict;
    private bool _Auto_Advance;
    private bool _Background_Predict;
    private string _Import_Root_Subfolder;
    private bool _Predict_IsActive;
    private bool _Predict_Period_IsLetter;
    private bool _Predict_Dash_IsLetter;
    private bool _Predict_Underscore_IsLetter;
    private int _Predict_Path_Depth;
    private ObservableCollection<int> _Predict_Path_Depth_Options;
    private bool _Predict_Method_Exact;
    private bool _Predict_Method_Cambridge;
    private bool _Predict_Method_Hamming;
    private bool _Predict_Method_SoundsLike;
    private string _Source_Path;
    private MatterJsonView _Dest_Matter;

    public ActionBuilderView(MainWindowModel MainWindowModel) : base(MainWindowModel)
    {
    }

    public bool Auto_Predict
    {
        get
        {
            return _Auto_Predict;
        }
        set
        {
            _Auto_Predict = value;
        }
    }
    public bool Auto_Advance
    {
        get
        {
            return _Auto_Advance;
        }
        set
        {
            _Auto_Advance = value;
        }
    }
    public bool Background_Predict
    {
        get
        {
            return _Background_Predict;
        }
        set
        {
            _Background_Predict = value;
        }
    }
    public string Import_Root_Subfolder
    {
        get
        {
            return _Import_Root_Subfolder;
        }
        set
        {
            _Import_Root_Subfolder = value;
        }
    }
    public bool Predict_IsActive
    {
        get
        {
            return _Predict_IsActive;
        }
        set
        {
            _Predict_IsActive = value;
        }
    }
    public bool Predict_Period_IsLetter
    {
        get
        {
            return _Predict_Period_IsLetter;
        }
        set
        {
            _Predict_Period_IsLetter = value;
        }
    }
    public bool Predict_Dash_IsLetter
    {
        get
        {
            return _Predict_Dash_IsLetter;
        }
        set
        {
            _Predict_Dash_IsLetter = value;
        }
    }
    public bool Predict_Underscore_IsLetter
    {
        get
        {
            return _Predict_Underscore_IsLetter;
        }
        set
        {
            _Predict_Underscore_IsLetter = value;
        }
    }
    public int Predict_Path_Depth
    {
        get
        {
            return _Predict_Path_Depth;
        }
        set
        {
            _Predict_Path_Depth = value;
        }
    }
    public ObservableCollection<int> Predict_Path_Depth_Options
    {
        get
        {
            return _Predict_Path_Depth_Options;
        }
        private set
        {
            _Predict_Path_Depth_Options = value;
        }
    }
    public bool Predict_Method_Exact
    {
        get
        {
            return _Predict_Method_Exact;
        }
        set
        {
            _Predict_Method_Exact = value;
        }
    }
    public bool Predict_Method_Cambridge
    {
        get
        {
            return _Predict_Method_Cambridge;
        }
        set
        {
            _Predict_Method_Cambridge = value;
        }
    }
    public bool Predict_Method_Hamming
    {
        get
        {
            return _Predict_Method_Hamming;
        }
        set
        {
            _Predict_Method_Hamming = value;
        }
    }
    public bool Predict_Method_SoundsLike
    {
        get
        {
            return _Predict_Method_SoundsLike;
        }
        set
        {
            _Predict_Method_SoundsLike = value;
        }
    }
    public string Source_Path
    {
        get
        {
            return _Source_Path;
        }
        set
        {
            _Source_Path = value;
        }
    }
    /// <summary>
    /// Receives the matter picked by PredictNextAsync. Its name is excluded in V1_PropertyChanged,
    /// so writing it does not reset the prediction being stepped through.
    /// </summary>
    public MatterJsonView Dest_Matter
    {
        get
        {
            return _Dest_Matter;
        }
        set
        {
            _Dest_Matter = value;
        }
    }
    /// <summary>
    /// Clears the last prediction when any property other than the three listed changes, comparing
    /// names case-insensitively. Dest_Matter and Predict_IsActive are written by PredictNextAsync
    /// itself, so excluding them keeps a step from wiping the state it just stored. A change such
    /// as a method flag or Source_Path makes the next call start over.
    /// </summary>
    private void V1_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (!new[]
            {
                nameof(Dest_Matter),
                nameof(Predict_IsActive),
                nameof(Import_Root_Subfolder)

            }.ToHashSet(StringComparer.InvariantCultureIgnoreCase).Contains(e.PropertyName!))
        {
            Last_Prediction_Clear();
        }
    }
    /// <summary>
    /// Dropping Predictions_Last makes the next GeneratePrediction skip the stepping branch and
    /// fall back to the history or a fresh computation.
    /// </summary>
    private void Last_Prediction_Clear()
    {
        Predictions_Last = null;
    }
    /// <summary>
    /// Restarts prediction. With no last prediction, the Direction of 1 passed on is not applied.
    /// The result shown is then the one at the stored start position of a matching history entry,
    /// or the first result of a new computation.
    /// </summary>
    public Task PredictFirstAsync(ImmutableList<MatterJsonView> View)
    {
        Last_Prediction_Clear();
        return PredictNextAsync(View);
    }
    private readonly object Predictions_Lock = new object();
    /// <summary>
    /// Most recent entry first, capped at Predictions_History_Max. The whole immutable list is
    /// replaced under Predictions_Lock, while reads happen without the lock.
    /// </summary>
    private volatile ImmutableList<Prediction> Predictions_History = [];
    private readonly int Predictions_History_Max = 100;
    /// <summary>
    /// Holds the pair being stepped through. Prediction carries the current start position, and
    /// Normalized carries the entry used to match later calls and to key the history.
    /// </summary>
    private volatile PredictionPair? Predictions_Last;
    /// <summary>
    /// Returns the prediction to show together with the normalized entry it belongs to. As a side
    /// effect, it moves that entry to the front of the history.
    /// </summary>
    public PredictionPair GeneratePrediction(ImmutableList<MatterJsonView> View, string Source_Path, int Direction = 1)
    {
        // Snapshots the current flags and searchable-column switches, so later property edits do
        // not affect a computation already started. Predict_Start_At is 0 so a fresh list begins
        // at its first result.
        var Settings = new PredictionSettings()
        {
            Source_Path = Source_Path,
            Matters = View,
            Predict_Dash_IsLetter = Predict_Dash_IsLetter,
            Predict_Period_IsLetter = Predict_Period_IsLetter,
            Predict_Underscore_IsLetter = Predict_Underscore_IsLetter,
            Predict_Method_Cambridge = Predict_Method_Cambridge,
            Predict_Method_Exact = Predict_Method_Exact,
            Predict_Method_Hamming = Predict_Method_Hamming,
            Predict_Method_SoundsLike = Predict_Method_SoundsLike,
            Predict_Path_Depth = Predict_Path_Depth,
            Predict_SearchIn_PracticeArea_Name = Column_Searchable_PracticeArea_Name,
            Predict_SearchIn_ResponsibleAttorney_Name = Column_Searchable_ResponsibleAttorney_Name,
            Predict_SearchIn_Client_DisplayNumber = Column_Searchable_Client_DisplayNumber,
            Predict_SearchIn_Client_Name = Column_Searchable_Client_Name,
            Predict_SearchIn_Matter_DisplayNumber = Column_Searchable_Matter_DisplayNumber,
            Predict_SearchIn_Matter_Name = Column_Searchable_Matter_Name,
            Predict_SearchIn_Matter_Description = Column_Searchable_Matter_Description,
            Predict_SearchIn_Matter_Status = Column_Searchable_Matter_Status,
            Predict_SearchIn_Location_Name = Column_Searchable_Location_Name,
            Predict_SearchIn_Location_Description = Column_Searchable_Location_Description,
            Predict_Start_At = 0
        };
        // Read once into a local because the volatile field may be replaced or cleared by other
        // calls while this method runs.
        var Current = Predictions_Last;
        Prediction Prediction;
        Prediction Prediction_Normalized;
        // Stepping case: for example, last shown position 2 with Direction -1 gives start 1. The
        // same lazy Results is shared, so nothing is recomputed, and Normalized is kept so the
        // history entry does not change.
        if (Current is not null && PredictionSettings.Matches(Settings, Current.Normalized.Settings))
        {
            Prediction = new Prediction()
            {
                Settings = Current.Prediction.Settings with
                {
                    Predict_Start_At = Current.Prediction.Settings.Predict_Start_At + Direction
                },
                Results = Current.Prediction.Results
            };
            Prediction_Normalized = Current.Normalized;
        }
        else
        {
            // No step in progress: reuse the newest history entry whose settings match, including
            // its stored start position, so returning to earlier settings skips recomputation.
            var Last = Predictions_History.Where(x => PredictionSettings.Matches(Settings, x.Settings)).FirstOrDefault();
            if (Last is not null)
            {
                Prediction = Last;
                Prediction_Normalized = Last;
            }
            else
            {
                // AsyncLazy runs Settings.Predict only when Results is first awaited, and later
                // awaits of the same instance get the same list.
                Prediction = new Prediction()
                {
                    Settings = Settings,
                    Results = new AsyncLazy<ImmutableList<PhraseMatchResult<string, MatterJsonView>>>(
                        () => Task.FromResult(Settings.Predict())
                    )
                };
                Prediction_Normalized = Prediction;
            }
        }
        // Collected before the lock is taken. Removing these before reinserting at index 0 leaves
        // exactly one copy of the entry.
        var Prediction_Normalized_Remove = Predictions_History.Where(x => x == Prediction_Normalized).ToList();
        // Prediction items need to be unique
        lock (Predictions_Lock)
        {
            // For example, with 100 entries and a new one inserted at the front, Take keeps the
            // newest 100 and drops the oldest.
            Predictions_History = Predictions_History
                .RemoveRange(Prediction_Normalized_Remove)
                .Insert(0, Prediction_Normalized)
                .Take(Predictions_History_Max)
                .ToImmutableList()
                ;
        }
        return new PredictionPair(Prediction, Prediction_Normalized);
    }
    /// <summary>
    /// Moves one result forward in the current list, or starts from history or a new computation
    /// when there is no current list.
    /// </summary>
    public Task PredictNextAsync(ImmutableList<MatterJsonView> View)
    {
        return PredictNextAsync(View, Direction: 1);
    }
    /// <summary>
    /// Same with Direction -1. Stepping back from position 0 gives start -1, which PredictNextAsync
    /// clamps to 0 rather than wrapping to the end.
    /// </summary>
    public Task PredictPreviousAsync(ImmutableList<MatterJsonView> View)
    {
        return PredictNextAsync(View, Direction: -1);
    }
    /// <summary>
    /// Gets or reuses a prediction, awaits its results, normalizes the position and shows the
    /// chosen matter. Any exception is swallowed, so a failed prediction leaves Dest_Matter
    /// unchanged.
    /// </summary>
    private async Task PredictNextAsync(ImmutableList<MatterJsonView> View, int Direction)
    {
        try
        {
            Predict_IsActive = true;

            // Captured before generating so the check further down can tell whether another call
            // or a clear replaced the last prediction during the await.
            var Current = Predictions_Last;

            var Next = GeneratePrediction(View, Source_Path, Direction);

            var Prediction = Next.Prediction;
            var Prediction_Normalized = Next.Normalized;

            var Prediction_Results = await Prediction.Results.Task.ContinueOnThisThread();

            var Prediction_Position = -1;
            // With no results the position stays -1 and nothing is stored or shown, so
            // Predictions_Last keeps whatever it held before.
            if (Prediction_Results.Count > 0)
            {
                // Predict Results likely lower than  -1/+1 offset
                // so we want to mod to turn around
                Prediction_Position = ((Prediction.Settings.Predict_Start_At) % Prediction_Results.Count);

                // C# remainder keeps the dividend's sign: with 5 results, start 5 gives 0 and
                // start 7 gives 2, but start -1 gives -1, which is clamped here to 0.
                if (Prediction_Position < 0)
                {
                    Prediction_Position = 0;
                }

                // Storing the normalized position means the next step adds Direction to an
                // in-range index instead of an ever-growing counter.
                var Prediction_Next = Next with
                {
                    Prediction = Next.Prediction with
                    {
                        Settings = Next.Prediction.Settings with
                        {
                            Predict_Start_At = Prediction_Position
                        }
                    }
                };
                // Only update if the session didn't change
                if (Current == Predictions_Last)
                {
                    Predictions_Last = Prediction_Next;
                    // Right.Value is the matter side of the matched phrase result at the chosen
                    // position.
                    Dest_Matter = Prediction_Results[Prediction_Position].Right.Value;
                }
            }
        }
        catch { }
        finally
        {
            // Reset in finally so the busy flag clears even when the results fail or the update is
            // skipped.
            Predict_IsActive = false;
        }
    }
}
