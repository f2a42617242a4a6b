using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>Work arrives on its own: a prospective client enquires, or an existing client calls back.</summary>
public class Inquiries
{
    /// <summary>How many new enquiries one practising attorney draws per week with even reputation.</summary>
    public double PerAttorneyPerWeek { get; init; } = 2.0;

    public required Firm Firm { get; init; }

    /// <summary>
    /// When the next stranger calls, at the rate in force. The gap is resampled only when the rate
    /// changes or the previous draw has been spent, rather than every tick.
    /// </summary>
    public DateTime NextStranger
    {
        get
        {
            var rate = Rate();
            // The gap is redrawn only when the rate moved or the last draw fell before the
            // earliest allowed time; otherwise repeated reads return the same instant, so polling
            // every tick does not reroll.
            if (rate != _sampledRate || _nextStranger < _notBefore)
            {
                _sampledRate = rate;
                // Counting from whichever is later, now or one tick after the last arrival, keeps
                // two strangers from landing on the same tick.
                var from = _notBefore > Firm.Clock.Now ? _notBefore : Firm.Clock.Now;
                // A zero rate means nothing is offered, so no stranger is ever due. Otherwise the
                // wait is a whole number of ticks, zero included.
                _nextStranger = rate <= 0 ? DateTime.MaxValue : from + GameClock.Interval * TicksUntilCall(rate);
            }
            return _nextStranger;
        }
    }

    /// <summary>When the next client who has asked to be called back makes good on it, if one has.</summary>
    public DateTime NextExpected
    {
        get
        {
            return _expected.TryPeek(out _, out var when) ? when : DateTime.MaxValue;
        }
    }

    /// <summary>
    /// Move the earliest time for the next draw one tick on, and drop the sampled rate if it no
    /// longer holds.
    /// </summary>
    public void AdvanceRoll()
    {
        // Called each tick; if the pending draw is now too early or the rate moved, NaN forces the
        // next read of NextStranger to resample.
        _notBefore = Firm.Clock.Now + GameClock.Interval;
        if (Rate() != _sampledRate || _nextStranger < _notBefore)
        {
            _sampledRate = double.NaN;
        }
    }

    /// <summary>
    /// Everything that arrived by now: the stranger whose time has come, and anyone who asked to be
    /// called back and has.
    /// </summary>
    public List<Matter> Receive()
    {
        var now = Firm.Clock.Now;
        var arrived = new List<Matter>();

        // At most one stranger arrives per read, even when the rate is at or above one per tick.
        if (NextStranger <= now)
        {
            var availableTypes = Firm.OfferedMatterTypes();
            // With no offered types no matter opens, but the draw is still spent below so the
            // timer moves on.
            if (availableTypes.Count > 0)
            {
                var intake = new Intake
                {
                    Client = Firm.NewClient(),
                    MatterType = Firm.Dice.Pick(availableTypes, Draw),
                    ReceivedOn = now
                };
                arrived.Add(Open(intake));
            }

            // Spending the draw whether or not anyone was opened keeps a due time in the past from
            // firing again on the next tick.
            _sampledRate = double.NaN;
            _notBefore = now + GameClock.Interval;
        }

        // Callbacks leave the queue earliest first; an intake whose area is no longer offered is
        // dropped, since Open returns null.
        while (_expected.TryPeek(out var intake, out var when) && when <= now)
        {
            var matter = Open(_expected.Dequeue());
            if (matter != null)
            {
                arrived.Add(matter);
            }
        }

        return arrived;
    }

    /// <summary>
    /// A client may come back to us for something else, or send a friend. Each is a fixed chance per
    /// client, on top of the strangers priced by <see cref="PerAttorneyPerWeek"/>.
    /// </summary>
    public void FollowUp(Matter matter)
    {
        var client = matter.Client;
        var now = Firm.Clock.Now;
        var available = Firm.OfferedMatterTypes();
        var handled = client.Matters.Select(x => x.PracticeArea).ToList();
        var underserved = available.Where(x => !handled.Contains(x.PracticeArea)).ToList();

        // A returning client only asks for an area they have never had a matter in; the delay is 1
        // to 24 months of 30 days, so at most 720 days out.
        if (underserved.Count > 0 && Firm.Dice.Check(client.Wisdom, 15))
        {
            var delay = Firm.Dice.Roll(24);
            Expect(new Intake
            {
                Client = client,
                MatterType = Firm.Dice.Pick(underserved),
                ReceivedOn = now.AddDays(30 * delay)
            });
        }

        // The referral is a new client, due within 1 to 90 days, and may land in any offered type.
        if (available.Count > 0 && Firm.Dice.Check(client.Charisma, 13))
        {
            var when = Firm.Dice.Roll(90);
            Expect(new Intake
            {
                Client = Firm.NewClient(),
                MatterType = Firm.Dice.Pick(available),
                ReceivedOn = now.AddDays(when),
                ReferredBy = client
            });
        }
    }

    /// <summary>How strongly a matter type draws enquiries: one half plus the firm's reputation in its area.</summary>
    private double Draw(MatterType matterType) => 0.5 + Firm.ReputationIn(matterType.PracticeArea);

    /// <summary>
    /// Expected strangers per tick, across whatever the firm will currently take on, converted from
    /// the weekly figure.
    /// </summary>
    private double Rate()
    {
        var available = Firm.OfferedMatterTypes();
        if (available.Count == 0)
        {
            return 0;
        }
        // At least one attorney is assumed, so a firm with none still draws enquiries.
        var attorneys = Math.Max(1, Firm.Working(StaffRoles.Attorney).Count());
        var draw = available.Average(Draw);
        // Example: 3 attorneys, 2 per week, draw 1.0 and a one-hour tick give 3 × 2 × 1.0 ×
        // (1/168) ≈ 0.036 per tick.
        return attorneys * PerAttorneyPerWeek * draw * (GameClock.Interval / TimeSpan.FromDays(7));
    }

    /// <summary>
    /// How many ticks pass before the next call at <paramref name="rate"/> per tick, drawn from a
    /// geometric distribution.
    /// </summary>
    /// <returns>The number of ticks to wait, capped at 2,000,000.</returns>
    private int TicksUntilCall(double rate)
    {
        if (rate >= 1)
        {
            return 0;                       // A call is due every tick.
        }
        var draw = Firm.Dice.NextDouble();
        // Log of zero is undefined, so a zero draw takes the cap instead.
        if (draw <= 0)
        {
            return 2_000_000;
        }
        // Inverse of the geometric distribution: with rate 0.036 and draw 0.5, log 0.5 / log 0.964
        // ≈ 18.9, so 18 ticks.
        var days = (int)Math.Floor(Math.Log(draw) / Math.Log(1 - rate));
        // The cap keeps the product with the tick interval from overflowing the DateTime range.
        return days >= 0 ? Math.Min(days, 2_000_000) : 0;
    }

    private void Expect(Intake intake) => _expected.Enqueue(intake, intake.ReceivedOn);

    private Matter? Open(Intake intake)
    {
        if (!Firm.Offers(intake.MatterType.PracticeArea))
        {
            return null;            // The firm stopped offering this area before the caller arrived.
        }

        var matter = new Matter
        {
            Firm = Firm,
            Intake = intake,
            Client = intake.Client,
            PracticeArea = intake.MatterType.PracticeArea
        };
        intake.Matter = matter;

        // A busy firm still records the matter, tagged as declined, rather than losing the
        // enquiry.
        if (!Firm.CanTake(intake.MatterType))
        {
            DeclineBecauseBusy(matter);
            return matter;
        }

        // The matter type sets up the matter before the client sees it in its list, and the matter
        // is numbered only after that.
        intake.MatterType.Initialize(Firm, matter);
        intake.Client.Matters.Add(matter);

        matter.Identify();
        Firm.Track(matter);
        return matter;
    }

    private void DeclineBecauseBusy(Matter matter)
    {
        matter.Intake.Client.Matters.Add(matter);
        matter.Identify();
        matter.Tag(CustomFieldDefinitionPacketNames.Rejection_Date, matter.Intake.ReceivedOn);
        matter.Tag(CustomFieldDefinitionPacketNames.Rejection_Reason, "Full");
        matter.Tag(CustomFieldDefinitionPacketNames.Intake_Status, "Declined");
        matter.Tag(CustomFieldDefinitionPacketNames.Intake_Lost_Reason, "Full");

        Firm.Track(matter);
    }

    private readonly PriorityQueue<Intake, DateTime> _expected = new();

    /// <summary>
    /// The rate the current gap was sampled at. NaN means it has been spent; see <see cref="AdvanceRoll"/>.
    /// </summary>
    private double _sampledRate = double.NaN;

    /// <summary>The earliest time the next stranger may arrive.</summary>
    private DateTime _notBefore;

    /// <summary>The sampled time of the next stranger, re-sampled when the draw is spent or the rate changes.</summary>
    private DateTime _nextStranger;
}
