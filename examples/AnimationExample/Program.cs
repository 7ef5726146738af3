using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Animation;
using AnimatedImages;
using ControlRendering;
using Eq76Ee7Ysek57i4PiTL;
using f;
using GO1r8k751NDIbEB71F3;
using lPJiimwz09MqLnSvix4;
using Nsfefmw7iaGkKfVhuoD;
using ShapeMarkers;
using SlantedMarkers;
using Sources;
using Factory = Shapes2.ShapeFactory;

// A marker, a slanted marker, a GIF (frames.gif: a blue square whose diamond turns gold, red and
// green) and a text moved, faded, scaled, spun and resized by tweens, drawn on a form by
// ControlPainter and played in a loop by AnimationController.
static class Program
{
    private class Window : Form
    {
        public Window() => DoubleBuffered = true;
    }

    [STAThread]
    static void Main()
    {
        var form = new Window { Text = "NorriNia animation example", ClientSize = new Size(480, 320) };
        var controller = new AnimationController { State = PlaybackState.Loop, Interval = 30 };
        new ControlPainter(form, controller);

        var marker = Marker.BorderedCircle(3f, Color.Navy, Color.Orange);
        marker.Bounds = new Rectangle(20, 20, 50, 50);
        var slanted = new SlantedMarker { SlantWidth = 20, FillColor = Color.SeaGreen, Bounds = new Rectangle(20, 240, 80, 30) };
        var image = new AnimatedImageView(Image.FromFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "frames.gif"))) { Location = new Point(380, 40) };
        var text = new TextTarget("Hello, sprites");
        text.Location = new Point(160, 150);

        void Add(PositionedObject sprite, params InnerTween[] tweens)
        {
            controller.AddEntry(0, sprite);
            foreach (InnerTween tween in tweens)
            {
                controller.AddTimelineEntry(0, new Timeline(tween, sprite, 4000));
            }
        }
        Add(marker, Factory.FromPoints(new Point(20, 20), new Point(400, 120)), Factory.CreateDefaultCell(3));
        Add(slanted, Factory.FromSourcePointPairs(AssetKind.Default, new Point(20, 240), AssetKind.Default, new Point(300, 200)),
            new GenericTweens.ValueTween<Size>("Size", new Size(80, 30), new Size(160, 60)), Factory.CreateVector(0f, 360f));
        Add(image, Factory.CreateOffset(1f, 2f), Factory.CreateVector(0f, -360f));
        // Along three points for two seconds, then back to its start on the factory's path.
        controller.AddTimelineEntry(0, new Timeline(new SpriteTweens.PathTween(new[] { new Point(380, 40), new Point(380, 220), new Point(200, 220) }), image, 2000));
        controller.AddTimelineEntry(2000, new Timeline(Factory.CreateChain(ShapeFactories.ShapeFactory.RegionFromBounds(380, 40, 40, 40)), image, 2000));
        Add(text, Factory.CreateLabel("Goodbye, sprite"));

        form.Load += (sender, e) => controller.Start2();
        Application.Run(form);
    }
}
