/*
 * Moves Sprite along a path. Start builds a PathFollower over Path and a locator, and each Apply
 * sets the path position to the progress and copies the follower's location to Sprite.
 */
namespace SpriteTweens
{
	using dfyEcUKWDojDcTUTyP5;
	using Sources;
	using Nsfefmw7iaGkKfVhuoD;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Runtime.CompilerServices;

	using ShapeFactories;
	using ShapeImpls;
	using Shapes;
	using VVFg2Wj8nO0IJPS4Ch7;

	public class PathTween : Tween
	{
		protected PointPath Path;
		protected PathLocator Locator;
		private PathFollower follower;

		/// <summary>
		/// Leaves Path null, so it has to be assigned before Start.
		/// </summary>
		public PathTween() { }
		public PathTween(IEnumerable<Point> points) : base() => Path = new PointPath(points);
		public PathTween(IEnumerable<PathLocator> locators) : base() => Path = new PointPath(locators);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Start()
		{
			base.Start();

			if (Locator == null)
			{
				// A default locator is loaded only when none was set beforehand.
				Locator = (PathLocator)LoadAsset((AssetKind)5);
			}

			BindLocation(Path);
			BindLocation(Locator);

			follower = new PathFollower((PathLocator)Path, Locator);
			follower.Sprite = Sprite;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Apply(float a)
		{
			Path.Position = a;
			// follower is created only in Start, so Start must run before Apply.
			SetLocation(Sprite, follower.GetLocation());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadAsset(AssetKind kind) => ShapeFactory.WrapSource(kind);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLocation(object target, Point location) => ((PositionedObject)target).Location = location;
	}
}
