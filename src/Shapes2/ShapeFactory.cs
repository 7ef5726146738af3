/*
 * Static helpers that each build one tween and return it. The location builders either wrap Point
 * or float coordinates in PathLocators directly, or pass an AssetKind to the separate class
 * ShapeFactories.ShapeFactory and wrap what it returns. Those qualified calls go to that class,
 * not back into this one. The other builders pass floats, regions, text or timing values straight
 * to the matching tween constructor. The internal ToObject helpers return object, and their
 * callers cast the result back, so a result of another type throws InvalidCastException at that
 * cast.
 */
using System.Runtime.CompilerServices;
using System.Drawing;
using System.Windows.Forms;

namespace Shapes2
{
	public static class ShapeFactory
	{
		/// <summary>
		/// Gives the tween a single locator, whereas FromPoints gives it both a start and an end.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static LocationTweens.LocationTween FromCoordinates(int x, int y)
		{
			LocationTweens.LocationTween tween = new LocationTweens.LocationTween((Shapes.PathLocator)new Geometry2.PointShape(new Point(x, y)));
			return tween;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static LocationTweens.LocationTween FromPoints(Point start, Point end)
		{
			LocationTweens.LocationTween tween = new LocationTweens.LocationTween((Shapes.PathLocator)new Geometry2.PointShape(start), (Shapes.PathLocator)new Geometry2.PointShape(end));
			return tween;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static LocationTweens.LocationTween FromSource(Sources.AssetKind kind)
		{
			LocationTweens.LocationTween tween = new LocationTweens.LocationTween((Shapes.PathLocator)ToObject(kind));
			return tween;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static LocationTweens.LocationTween FromSourceAndPoint(Sources.AssetKind kind, Point offset)
		{
			LocationTweens.LocationTween tween = new LocationTweens.LocationTween(ShapeFactories.ShapeFactory.FromSourceAt(kind, offset));
			return tween;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static LocationTweens.LocationTween FromSourcePair(Sources.AssetKind startKind, Sources.AssetKind endKind)
		{
			LocationTweens.LocationTween tween = new LocationTweens.LocationTween(ShapeFactories.ShapeFactory.FromSource(startKind), ShapeFactories.ShapeFactory.FromSource(endKind));
			return tween;
		}

		/// <summary>
		/// Mixes the two forms: the start comes straight from FromSource, while the end goes
		/// through ToObjectWithPoint, which forwards to FromSourceAt.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static LocationTweens.LocationTween FromSourcePairAndPoint(Sources.AssetKind startKind, Sources.AssetKind endKind, Point endOffset)
		{
			LocationTweens.LocationTween tween = new LocationTweens.LocationTween(ShapeFactories.ShapeFactory.FromSource(startKind), (Shapes.PathLocator)ToObjectWithPoint(endKind, endOffset));
			return tween;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static LocationTweens.LocationTween FromSourcePointPairs(Sources.AssetKind startKind, Point startOffset, Sources.AssetKind endKind, Point endOffset)
		{
			LocationTweens.LocationTween tween = new LocationTweens.LocationTween(ShapeFactories.ShapeFactory.FromSourceAt(startKind, startOffset), ShapeFactories.ShapeFactory.FromSourceAt(endKind, endOffset));
			return tween;
		}

		/// <summary>
		/// Goes through four steps. ToObjectFloats calls FromSourceFloats with AssetKind.Default,
		/// which builds each end through ToObjectFloatPair and FromScaled, and the returned object
		/// is cast to LocationTween. FromFloats(1, 2, 3, 4) therefore builds what
		/// FromSourceFloats(AssetKind.Default, 1, 2, 3, 4) builds.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static LocationTweens.LocationTween FromFloats(float startX, float startY, float endX, float endY)
		{
			LocationTweens.LocationTween result = (LocationTweens.LocationTween)ToObjectFloats(Sources.AssetKind.Default, startX, startY, endX, endY);
			return result;
		}

		/// <summary>
		/// The same kind is used for both ends. Only the coordinate pairs differ: (startX, startY)
		/// for the start and (endX, endY) for the end.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static LocationTweens.LocationTween FromSourceFloats(Sources.AssetKind kind, float startX, float startY, float endX, float endY)
		{
			LocationTweens.LocationTween tween = new LocationTweens.LocationTween((Shapes.PathLocator)ToObjectFloatPair(kind, startX, startY), (Shapes.PathLocator)ToObjectFloatPair(kind, endX, endY));
			return tween;
		}

		/// <summary>
		/// Wraps the result of ShapeFactories.ShapeFactory.FromCoordinates, not this class's
		/// FromCoordinates, in an OffsetLocationTween.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ChainedLocationTweens.OffsetLocationTween CreateSegment(int x, int y)
		{
			ChainedLocationTweens.OffsetLocationTween result = new ChainedLocationTweens.OffsetLocationTween(ShapeFactories.ShapeFactory.FromCoordinates(x, y));
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ChainedLocationTweens.OffsetLocationTween CreateSegmentFromSource(Sources.AssetKind kind)
		{
			ChainedLocationTweens.OffsetLocationTween tween = new ChainedLocationTweens.OffsetLocationTween((Shapes.PathLocator)ToObject(kind));
			return tween;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ChainedLocationTweens.OffsetLocationTween CreateSegmentFromSourceAndPoint(Sources.AssetKind kind, Point offset)
		{
			ChainedLocationTweens.OffsetLocationTween result = new ChainedLocationTweens.OffsetLocationTween(ShapeFactories.ShapeFactory.FromSourceAt(kind, offset));
			return result;
		}

		/// <summary>
		/// Builds an OffsetLocationTween whose locators run from AssetKind.Default to kind, and
		/// returns it typed as LocationTween.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static LocationTweens.LocationTween FigureFromSource(Sources.AssetKind kind)
		{
			LocationTweens.LocationTween tween = new ChainedLocationTweens.OffsetLocationTween(ShapeFactories.ShapeFactory.FromSourcePair(Sources.AssetKind.Default, kind));
			return tween;
		}

		/// <summary>
		/// The start and end floats pass to SpinTween unchanged and in order. CreateSize and
		/// CreateOffset do the same for OpacityTween and ScaleTween.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static SpinTweens.SpinTween CreateVector(float start, float end)
		{
			SpinTweens.SpinTween result = new SpinTweens.SpinTween(start, end);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static OpacityTweens.OpacityTween CreateSize(float start, float end)
		{
			OpacityTweens.OpacityTween tween = new OpacityTweens.OpacityTween(start, end);
			return tween;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ScaleTweens.ScaleTween CreateOffset(float start, float end)
		{
			ScaleTweens.ScaleTween result = new ScaleTweens.ScaleTween(start, end);
			return result;
		}

		/// <summary>
		/// This one-region form gives BoundsTween only a target, while CreateRoutePair supplies a
		/// start region as well.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static BoundsTweens.BoundsTween CreateRoute(Regions.IRegion target)
		{
			BoundsTweens.BoundsTween tween = new BoundsTweens.BoundsTween(target);
			return tween;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static BoundsTweens.BoundsTween CreateRoutePair(Regions.IRegion start, Regions.IRegion end)
		{
			BoundsTweens.BoundsTween tween = new BoundsTweens.BoundsTween(start, end);
			return tween;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PathTweens.PathTween CreateChain(Regions.IRegion target)
		{
			PathTweens.PathTween tween = new PathTweens.PathTween(target);
			return tween;
		}

		/// <summary>
		/// The cast gives the null end locator a static type, so overload resolution picks a
		/// PathTween constructor whose second parameter takes a PathLocator.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PathTweens.PathTween CreateChainWithTag(Regions.IRegion target, m1OZ1NjpHT2ByexubY1.Trajectory easing)
		{
			PathTweens.PathTween tween = new PathTweens.PathTween(target, (Shapes.PathLocator)null, easing);
			return tween;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PathTweens.PathTween CreateChainWithSource(Regions.IRegion target, Sources.AssetKind kind, m1OZ1NjpHT2ByexubY1.Trajectory easing)
		{
			// The end locator wraps the same target region with the given kind, so the path ends on
			// the region's corner in the rectangle that kind names.
			PathTweens.PathTween tween = new PathTweens.PathTween(target, (Shapes.PathLocator)new Wrappers.ShapeWrapper(target, kind), easing);
			return tween;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static TextTweens.TextTween CreateLabel(string text)
		{
			TextTweens.TextTween result = new TextTweens.TextTween(text);
			return result;
		}

		/// <summary>
		/// Passes repeatCount and the inner tween through unchanged. The two helpers below build
		/// the inner tween as a FadeTween.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ValueTweens.RepeatTween CreateCell(int repeatCount, f.InnerTween inner)
		{
			ValueTweens.RepeatTween result = new ValueTweens.RepeatTween(repeatCount, inner);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static FadeTweens.FadeTween CreateBounds(int fadeInTime, int holdTime, int fadeOutTime, int pauseTime)
		{
			FadeTweens.FadeTween fadeTween = new FadeTweens.FadeTween(fadeInTime, holdTime, fadeOutTime, pauseTime);
			return fadeTween;
		}

		/// <summary>
		/// Uses fadeTime for both fade-in and fade-out, with a pause of 0. For example,
		/// CreateCellFromThree(3, 5, 10) builds RepeatTween(3, FadeTween(5, 10, 5, 0)).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ValueTweens.RepeatTween CreateCellFromThree(int repeatCount, int fadeTime, int holdTime)
		{
			ValueTweens.RepeatTween result = CreateCell(repeatCount, CreateBounds(fadeTime, holdTime, fadeTime, 0));
			return result;
		}

		/// <summary>
		/// Fixes the timing at fade-in 2, hold 4, fade-out 2 and pause 1, so CreateDefaultCell(4)
		/// builds RepeatTween(4, FadeTween(2, 4, 2, 1)).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ValueTweens.RepeatTween CreateDefaultCell(int repeatCount)
		{
			ValueTweens.RepeatTween result = CreateCell(repeatCount, CreateBounds(2, 4, 2, 1));
			return result;
		}

		/// <summary>
		/// Returns object, so each caller supplies its own cast. FromSource and
		/// CreateSegmentFromSource cast the result to PathLocator.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToObject(Sources.AssetKind kind)
		{
			return ShapeFactories.ShapeFactory.FromSource(kind);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToObjectWithPoint(Sources.AssetKind kind, Point offset)
		{
			return ShapeFactories.ShapeFactory.FromSourceAt(kind, offset);
		}

		/// <summary>
		/// Forwards to this class's FromSourceFloats, so the returned object is a LocationTween,
		/// which FromFloats relies on when it casts.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToObjectFloats(Sources.AssetKind kind, float startX, float startY, float endX, float endY)
		{
			return FromSourceFloats(kind, startX, startY, endX, endY);
		}

		/// <summary>
		/// Builds one locator from a single coordinate pair through
		/// ShapeFactories.ShapeFactory.FromScaled. FromSourceFloats calls it once for each end.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToObjectFloatPair(Sources.AssetKind kind, float x, float y)
		{
			return ShapeFactories.ShapeFactory.FromScaled(kind, x, y);
		}
	}
}
