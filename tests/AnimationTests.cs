using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Animation;
using ControlRendering;
using Eq76Ee7Ysek57i4PiTL;
using f;
using GO1r8k751NDIbEB71F3;
using lPJiimwz09MqLnSvix4;
using m1OZ1NjpHT2ByexubY1;
using Nsfefmw7iaGkKfVhuoD;
using ShapeMarkers;
using Sources;
using Xunit;
using Factory = Shapes2.ShapeFactory;
using Places = ShapeFactories.ShapeFactory;

public class AnimationTests
{
    /// <summary>
    /// The controller reads a Stopwatch; to hand its entries an exact time since their start, a
    /// running stopwatch starts again from 0, their start time is moved back and the controller's
    /// own pass runs.
    /// </summary>
    private static void At(AnimationController controller, long ms)
    {
        var stopwatch = (Stopwatch)Field(controller, "stopwatch");
        if (stopwatch.IsRunning)
        {
            stopwatch.Restart();
        }
        foreach (object entry in (IEnumerable)Field(controller, "entries"))
        {
            entry.GetType().GetField("startTime").SetValue(entry, -ms);
        }
        controller.Advance();
    }

    private static object Field(AnimationController controller, string name) =>
        typeof(AnimationController).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(controller);

    /// <summary>
    /// Runs one tween for 1000 ms on a 20 x 20 sprite at (10, 10), in a controller whose Bounds are
    /// (100, 0, 200, 100), and reads the sprite at the given time.
    /// </summary>
    private static AnimationController Run(PositionedObject sprite, InnerTween tween, long ms)
    {
        var controller = new AnimationController { Bounds = new Rectangle(100, 0, 200, 100) };
        sprite.Bounds = new Rectangle(10, 10, 20, 20);
        controller.AddEntry(0, sprite);
        controller.AddTimelineEntry(0, new Timeline(tween, sprite, 1000));
        controller.Advance();
        At(controller, ms);
        return controller;
    }

    [Theory]
    [InlineData("spin", 500, "90")]
    [InlineData("opacity", 250, "0.75")]
    [InlineData("scale", 500, "2")]
    [InlineData("resize", 500, "{X=55,Y=5,Width=40,Height=30}")]
    [InlineData("points", 250, "{X=25,Y=50}")]
    [InlineData("locators", 500, "{X=120,Y=10}")]
    [InlineData("segment", 100, "{X=40,Y=30}")]
    [InlineData("floats", 1000, "{X=200,Y=50}")]
    [InlineData("chain", 500, "{X=48,Y=62}")]
    [InlineData("chainWithSource", 1000, "{X=160,Y=80}")]
    [InlineData("curve", 500, "{X=28,Y=28}")]
    [InlineData("path", 750, "{X=100,Y=50}")]
    [InlineData("path", 1000, "{X=100,Y=100}")]
    [InlineData("text", 500, "bbbb")]
    [InlineData("fade", 700, "0.5")]
    [InlineData("repeat", 625, "0.5")]
    [InlineData("value", 250, "{Width=10, Height=5}")]
    public void EachTweenKindSetsItsSpriteValueAtAGivenTime(string kind, long ms, string expected)
    {
        var text = new TextTarget("aaaa");
        PositionedObject sprite = kind == "text" ? text : new Marker();
        Func<object> read = () => sprite.Location;
        InnerTween tween = null;
        switch (kind)
        {
            case "spin": tween = Factory.CreateVector(0, 180); read = () => sprite.Spin; break;
            case "opacity": tween = Factory.CreateSize(1, 0); read = () => sprite.Opacity; break;
            case "scale": tween = Factory.CreateOffset(1, 3); read = () => sprite.Scale; break;
            case "resize": tween = Factory.CreateRoute(Places.CreateSizedRegion(60, 40)); read = () => sprite.Bounds; break;
            case "points": tween = Factory.FromPoints(new Point(0, 0), new Point(100, 200)); break;
            case "locators": tween = Factory.FromSourcePointPairs(AssetKind.Default, Point.Empty, AssetKind.Default, new Point(40, 20)); break;
            case "segment": tween = Factory.CreateSegment(40, 30); break;
            case "floats": tween = Factory.FromFloats(0f, 0f, .5f, .5f); break;
            case "chain": tween = Factory.CreateChain(Places.RegionFromBounds(60, 80, 1, 1)); break;
            case "chainWithSource": tween = Factory.CreateChainWithSource(Places.RegionFromBounds(60, 80, 1, 1), AssetKind.Default, Trajectory.Centripetal); break;
            case "curve": tween = new PathTweens.PathTween(Places.RegionFromBounds(0, 0, 1, 1), Places.FromCoordinates(100, 100), Trajectory.Centripetal, null); break;
            case "path": tween = new SpriteTweens.PathTween(new[] { new Point(0, 0), new Point(100, 0), new Point(100, 100) }); break;
            case "text": tween = Factory.CreateLabel("cccc"); read = text.ooNtfjQ0o; break;
            case "fade": tween = Factory.CreateBounds(2, 4, 2, 2); read = () => sprite.Opacity; break;
            case "repeat": tween = Factory.CreateCell(2, Factory.CreateBounds(1, 0, 1, 0)); read = () => sprite.Opacity; break;
            case "value": tween = new GenericTweens.ValueTween<Size>("Size", Size.Empty, new Size(40, 20)); read = () => sprite.Size; break;
        }
        Run(sprite, tween, ms);
        object value = read();
        Assert.Equal(expected, value is float f ? Math.Round(f, 3).ToString(CultureInfo.InvariantCulture) : value.ToString());
    }

    [Theory]
    [InlineData(PlaybackState.Once, true, false, true, false, 90f)]
    [InlineData(PlaybackState.Loop, true, true, false, true, 0f)]
    [InlineData(PlaybackState.Hold, false, false, true, true, 90f)]
    [InlineData(PlaybackState.Pause, false, false, true, false, 90f)]
    public void StateDecidesWhatFollowsTheLastEntry(PlaybackState state, bool completed, bool restarted, bool stopped, bool clockRuns, float spin)
    {
        var controller = new AnimationController { State = state, Interval = 1000000 };
        bool wasCompleted = false, wasRestarted = false;
        controller.Start2();
        controller.Completed += (s, e) => wasCompleted = true;
        controller.Started += (s, e) => wasRestarted = true;
        var sprite = new Marker();
        controller.AddTimelineEntry(0, new Timeline(Factory.CreateVector(0, 90), sprite, 100));
        controller.Advance();
        At(controller, 1000);
        try
        {
            Assert.Equal(new object[] { completed, restarted, stopped, clockRuns, spin },
                new object[] { wasCompleted, wasRestarted, controller.IsStopped, ((Stopwatch)Field(controller, "stopwatch")).IsRunning, sprite.Spin });
            // A loop plays its entries again.
            At(controller, 50);
            Assert.Equal(state == PlaybackState.Loop ? 45f : 90f, sprite.Spin);
        }
        finally
        {
            controller.Complete();
        }
    }

    [Fact]
    public void AGifChangesFrameWhileItsTimelineRunsAndTheSetStillCompletes()
    {
        var controller = new AnimationController { Interval = 20 };
        var view = new AnimatedImages.AnimatedImageView(Image.FromFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "frames.gif")));
        controller.AddEntry(0, view);
        controller.AddTimelineEntry(0, new Timeline(Factory.CreateVector(0, 90), view, 1000));
        bool completed = false;
        controller.Completed += (s, e) => completed = true;
        var colors = new HashSet<Color>();
        controller.Start2();
        var watch = Stopwatch.StartNew();
        using (var bitmap = new Bitmap(40, 40))
        {
            while (!completed && watch.ElapsedMilliseconds < 5000)
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    controller.Draw(graphics);
                }
                // Nothing is drawn before the first tick starts the sprite.
                if (bitmap.GetPixel(20, 20).A != 0)
                {
                    colors.Add(bitmap.GetPixel(20, 20));
                }
                System.Threading.Thread.Sleep(50);
            }
        }
        Assert.True(completed);
        Assert.True(colors.Count > 1);
    }

    private class Surface : Control
    {
        public int Invalidations;

        protected override void OnInvalidated(InvalidateEventArgs e) => Invalidations++;

        public Color PaintAt(int x, int y)
        {
            using (var bitmap = new Bitmap(Width, Height))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    OnPaint(new PaintEventArgs(graphics, ClientRectangle));
                }
                return bitmap.GetPixel(x, y);
            }
        }
    }

    [Fact]
    public void PainterDrawsOnPaintAndInvalidatesOncePerPaint()
    {
        var surface = new Surface { Size = new Size(60, 40) };
        surface.CreateControl();
        var controller = new AnimationController { State = PlaybackState.Hold, Interval = 1000000 };
        new ControlPainter(surface, controller);
        controller.AddEntry(0, new Marker(Marker.MarkerKind.Rectangle, 0f, Color.Empty, Color.Red) { Bounds = new Rectangle(10, 10, 20, 20) });
        controller.Start2();
        controller.Advance();
        At(controller, 10);
        controller.RaiseBoundsChanged();
        Assert.Equal(surface.DisplayRectangle, controller.Bounds);
        Assert.Equal(0, surface.Invalidations);

        Assert.Equal(Color.Red.ToArgb(), surface.PaintAt(15, 15).ToArgb());
        controller.RaiseBoundsChanged();
        controller.RaiseBoundsChanged();
        Application.DoEvents();
        Assert.Equal(1, surface.Invalidations);

        controller.Complete();
        Assert.Equal(0, surface.PaintAt(15, 15).A);
    }
}
