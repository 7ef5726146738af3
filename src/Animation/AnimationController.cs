/*
 * Runs a set of timed clocks off one stopwatch, driven by a System.Timers.Timer. Each entry is
 * registered with a start offset. Each timer tick raises Ticked, then, unless a handler vetoes it,
 * updates every entry whose offset has elapsed and raises BoundsChanged. Once no entry is left
 * unfinished, State decides whether to complete, loop, hold or pause. Start2 must run before
 * ticking begins, because it attaches the tick handler and starts the stopwatch, and Complete
 * detaches the handler again.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Diagnostics;
using System.Timers;

using Ax4dFFwjQxsuky1WGLQ;
using Eq76Ee7Ysek57i4PiTL;
using App.Startup;
using App.Flags;
using App.Geometry;
using Nsfefmw7iaGkKfVhuoD;
using App.Probes;
using GO1r8k751NDIbEB71F3;

namespace Animation {
  public class AnimationController {
    /// <summary>
    /// One registered clock. duration is compared with the controller's elapsed milliseconds and
    /// acts as the offset at which the clock begins, and startTime records the elapsed time at that
    /// first update.
    /// </summary>
    protected class Entry {
      public AnimationClock   clock;
      public long             duration;
      public long             startTime;
      public bool             isDone = false;
      public PositionedObject renderer;

      public Entry(long a, AnimationClock e) : base() {
        this.duration = a;
        this.clock    = e;
      }
      /// <summary>
      /// Zero is the unstarted marker, and ResetEntries writes it back when a loop restarts.
      /// </summary>
      public bool HasStarted {
        get { return this.startTime != 0L; }
      }
    }
    private System.Drawing.Rectangle                  bounds;
    private bool                                      suspended   = false;
    private PlaybackState                             state;
    private event EventHandler<InitializationEventArgs> startedHandler;
    private event EventHandler<FlagEventArgs>         tickedHandler;
    private event EventHandler<ProbeEventArgs>        completedHandler;
    private event EventHandler<BoundsEventArgs>       boundsChangedHandler;
    private System.Timers.Timer                       timer       = new System.Timers.Timer();
    private Stopwatch                                 stopwatch   = new Stopwatch();
    private List<Entry>                               entries     = new List<Entry>();

    public System.Drawing.Rectangle Bounds {
      get { return this.bounds; }
      set { this.bounds = value; }
    }
    public int Interval {
      // The timer stores a double interval, so this cast drops any fractional milliseconds.
      get { return ((int)(this.timer.Interval)); }
      set { this.timer.Interval = value; }
    }
    public bool IsStopped {
      get { return !(this.timer.Enabled); }
    }
    /// <summary>
    /// Passing true stops the timer and the stopwatch together, and false resumes both, so paused
    /// time is not counted in elapsed milliseconds.
    /// </summary>
    public void SetPaused(bool a) {
      bool e = !(a);
      if (e) this.Resume();
      else   this.Stop2();
    }
    public bool Suspended {
      get { return this.suspended; }
      protected set { this.suspended = value; }
    }
    public PlaybackState State {
      get { return this.state; }
      set { this.state = value; }
    }

    public event EventHandler<InitializationEventArgs> Started {
      add    { this.startedHandler += value; }
      remove { this.startedHandler -= value; }
    }
    protected void OnStarted(InitializationEventArgs a) {
      bool e = (this.startedHandler == null);
      if (!e) this.startedHandler(this, a);
    }

    public event EventHandler<FlagEventArgs> Ticked {
      add    { this.tickedHandler += value; }
      remove { this.tickedHandler -= value; }
    }
    protected void OnTicked(FlagEventArgs a) {
      bool e = (this.tickedHandler == null);
      if (!e) this.tickedHandler(this, a);
    }

    public event EventHandler<ProbeEventArgs> Completed {
      add    { this.completedHandler += value; }
      remove { this.completedHandler -= value; }
    }
    protected void OnCompleted(ProbeEventArgs a) {
      bool e = (this.completedHandler == null);
      if (!e) this.completedHandler(this, a);
    }

    public event EventHandler<BoundsEventArgs> BoundsChanged {
      add    { this.boundsChangedHandler += value; }
      remove { this.boundsChangedHandler -= value; }
    }
    protected void OnBoundsChanged(BoundsEventArgs a) {
      bool e = (this.boundsChangedHandler == null);
      if (!e) this.boundsChangedHandler(this, a);
    }

    public void RaiseBoundsChanged() {
      this.OnBoundsChanged(new BoundsEventArgs());
    }
    public void NotifyBoundsChanged(Rectangle a) {
      this.OnBoundsChanged(new BoundsEventArgs(a));
    }

    /// <summary>
    /// Each call adds one Elapsed handler and Complete removes one, so ResetEntries pairs the two
    /// calls to keep a single subscription across loops.
    /// </summary>
    public void Start2() {
      this.Suspended = true;
      this.timer.Elapsed += new ElapsedEventHandler(this.OnTimerElapsed);
      this.stopwatch.Start();
      this.timer.Start();
      this.OnStarted(new InitializationEventArgs());
    }
    public void Stop2() {
      this.stopwatch.Stop();
      this.timer.Stop();
    }
    public void Resume() {
      this.stopwatch.Start();
      this.timer.Start();
    }
    /// <summary>
    /// Only entries that have started and are not done get their clock stopped and are marked done.
    /// Entries whose offset was never reached stay unfinished. Completed is raised afterwards, even
    /// when there are no entries.
    /// </summary>
    public void Complete() {
      this.Suspended = false;
      this.timer.Elapsed -= new ElapsedEventHandler(this.OnTimerElapsed);
      this.timer.Stop();
      this.stopwatch.Stop();

      foreach (var a in this.entries) {
        if (!a.HasStarted || a.isDone) continue;
        a.clock.Stop();
        a.isDone = true;
      }
      this.OnCompleted(new ProbeEventArgs());
    }
    public void Advance() {
      this.UpdateEntries();
      this.RaiseBoundsChanged();
    }
    public void AddEntry(long a, PositionedObject e) {
      // The same object serves as both the clock and the renderer, so Draw renders it once it has
      // started.
      this.Register(new Entry(a, e) { renderer = e });
    }
    public void AddTimelineEntry(long a, Timeline e) {
      // The cast throws InvalidCastException if the timeline is not an AnimationClock. These
      // entries have no renderer.
      this.Register(new Entry(a, ((AnimationClock)(e))));
    }
    protected void Register(Entry a) {
      // Registering the same clock twice yields two entries that share it.
      a.clock.Animation = this;

      this.entries.Add(a);
    }
    /// <summary>
    /// If a Ticked handler leaves Flag true, this tick neither advances entries nor raises
    /// BoundsChanged.
    /// </summary>
    private void OnTimerElapsed(object a, ElapsedEventArgs e) {
      FlagEventArgs g = new FlagEventArgs();
      this.OnTicked(g);
      if (!g.Flag) this.Advance();
    }
    protected void UpdateEntries() {
      // The timer is disabled during the pass so ticks do not pile up while clocks update. It is
      // re-enabled only if some entry remains unfinished.
      this.timer.Enabled = false;
      long a = this.stopwatch.ElapsedMilliseconds;

      foreach (var e in this.entries) {
        if (e.isDone || e.duration > a) continue;
        if (!e.HasStarted) {
          e.startTime = a;
          e.clock.Start();
        }
        // Update receives the time since the entry began. For example, with offset 500 first
        // reached at 520 ms, startTime becomes 520 and the call is Update(0); at 620 ms it is
        // Update(100). A false result finishes the entry.
        bool i = e.clock.Update(a - e.startTime);
        if (!i) {
          e.isDone = true;
          e.clock.Stop();
        }
      }
      List<Entry> y = this.entries;
      // An empty list also has no unfinished entry, so the state is applied on the first tick.
      if (((y.Exists((entry) => (entry.isDone == false)))) == false) {
        this.ApplyState();
      }
      else {
        this.timer.Enabled = true;
      }
    }
    /// <summary>
    /// Whether an entry that is not a sprite is not done yet, those whose offset is not reached
    /// counted.
    /// </summary>
    public bool HasRunningTimelines() {
      return this.entries.Exists((entry) => (entry.renderer == null && !entry.isDone));
    }
    protected void ApplyState() {
      PlaybackState a = this.State;

      // Once raises Completed and Loop restarts from zero. Hold leaves the timer disabled while
      // the stopwatch keeps running. Pause also stops the stopwatch, so Resume continues from the
      // same time.
      switch (a) {
        case PlaybackState.Once:
          this.Complete();
          break;
        case PlaybackState.Loop:
          this.ResetEntries();
          break;
        case PlaybackState.Hold:
          break;
        case PlaybackState.Pause:
          this.Stop2();
          break;
      }
    }
    protected void ResetEntries() {
      // Complete detaches the handler and raises Completed, then Start2 re-attaches it and raises
      // Started, so each loop fires both events.
      this.Complete();
      this.stopwatch.Reset();

      for (int a = this.entries.Count - 1; a >= 0; a--) {
        Entry e = this.entries[a];
        e.clock.Reset();
        e.startTime = 0L;
        e.isDone    = false;
      }
      this.Start2();
    }
    public void Draw(Graphics a) {
      Entry e = null;

      // Entries draw in registration order, and done entries are still drawn.
      foreach (var g in this.entries) {
        e = g;
        if (e.renderer == null || !e.HasStarted) continue;
        e.renderer.Dr3E4RZo2E(a);
      }
    }
  }
}
