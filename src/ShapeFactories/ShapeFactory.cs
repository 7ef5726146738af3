using System.Drawing;

namespace ShapeFactories {
    /// <summary>Functions for the components that are in the current assembly and that can resolve cyclic dependencies.</summary>
    public static class ShapeFactory {
        /// <summary>Constructs a point from two values.</summary>
        /// <param name = "x">Value of the X coordinate.</param>
        /// <param name = "y">Value of the Y coordinate.</param>
        /// <returns>Resulting point.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Shapes.PathLocator FromCoordinates(int x, int y) {
            // The point is built directly, without going through a shape wrapper.
            Shapes.PathLocator result = new Geometry2.PointShape(new Point(x, y));
            return result;
        }

        /// <summary>Constructs a point from two values.</summary>
        /// <param name = "location">Location to parse values from.</param>
        /// <returns>Resulting point.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Shapes.PathLocator FromPoint(Point location) {
            Shapes.PathLocator result = new Geometry2.PointShape(location);
            return result;
        }

        /// <summary>Constructs a visual from a scene.</summary>
        /// <param name = "source">Scene.</param>
        /// <returns>Visual.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Shapes.PathLocator FromSource(Sources.AssetKind source) {
            // The same source is used for both the shape and the path.
            Shapes.PathLocator result = CreateShape(source, source, Point.Empty);
            return result;
        }

        /// <summary>Constructs a visual from a scene.</summary>
        /// <param name = "source">Scene.</param>
        /// <param name = "location">Location.</param>
        /// <returns>Visual.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Shapes.PathLocator FromSourceAt(Sources.AssetKind source, Point location) {
            Shapes.PathLocator result = CreateShape(source, source, location);
            return result;
        }

        /// <summary>Constructs a visual from a scene.</summary>
        /// <param name = "shape">Scene.</param>
        /// <param name = "path">Scene.</param>
        /// <returns>Visual.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Shapes.PathLocator FromSourcePair(Sources.AssetKind shape, Sources.AssetKind path) {
            // CreateBoxedShape returns object, so the result is cast back to PathLocator.
            Shapes.PathLocator result = (Shapes.PathLocator)CreateBoxedShape(shape, path, Point.Empty);
            return result;
        }

        /// <summary>Constructs a visual from a scene.</summary>
        /// <param name = "shape">Shape.</param>
        /// <param name = "path">Scene.</param>
        /// <param name = "location">Location.</param>
        /// <returns>Visual.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Shapes.PathLocator CreateShape(Sources.AssetKind shape, Sources.AssetKind path, Point location) {
            // The path is wrapped with a BasicRegion and the shape with a SizeRegion, so the two
            // arguments are handled differently, and swapping them changes the result.
            Shapes.PathLocator result = new ShapeImpls.PathFollower(WrapSourceWithDefault(path), WrapSource(shape), location);
            return result;
        }

        /// <summary>Constructs a visual from a scene.</summary>
        /// <param name = "source">Scene.</param>
        /// <param name = "x">The X coordinate of the location.</param>
        /// <param name = "y">The Y coordinate of the location.</param>
        /// <returns>Visual.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Shapes.PathLocator FromScaled(Sources.AssetKind source, float x, float y) {
            Shapes.PathLocator result = CreateScaled(source, x, y, Point.Empty);
            return result;
        }

        /// <summary>Constructs a visual from a scene.</summary>
        /// <param name = "source">Scene.</param>
        /// <param name = "x">The X coordinate of the location.</param>
        /// <param name = "y">The Y coordinate of the location.</param>
        /// <param name = "location">Location.</param>
        /// <returns>Visual.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Shapes.PathLocator CreateScaled(Sources.AssetKind source, float x, float y, Point location) {
            // The path slot gets a scale pair in place of a wrapped source, and the shape is
            // wrapped the same way as in CreateShape.
            Shapes.PathLocator result = new ShapeImpls.PathFollower(FromScalePair(x, y), WrapSource(source), location);
            return result;
        }

        /// <summary>Constructs a visual from a rectangle.</summary>
        /// <param name = "x">Value of X coordinate of the location.</param>
        /// <param name = "y">Value of Y coordinate of the location.</param>
        /// <param name = "width">Value of the width of the box.</param>
        /// <param name = "height">Value of the height of the box.</param>
        /// <returns>Visual.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Regions.IRegion RegionFromBounds(int x, int y, int width, int height) {
            // Rectangle does not check its values, so a negative width or height passes through as
            // given.
            Regions.IRegion result = new RectRegions.RectRegion(new Rectangle(x, y, width, height));
            return result;
        }

        /// <summary>Constructs a visual from a rectangle.</summary>
        /// <param name = "rectangle">Rectangle to copy properties from.</param>
        /// <returns>Visual.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Regions.IRegion RegionFromRectangle(Rectangle rectangle) {
            Regions.IRegion result = new RectRegions.RectRegion(rectangle);
            return result;
        }

        /// <summary>Constructs a visual from a shape.</summary>
        /// <returns>Visual.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Regions.IRegion CreateDefaultRegion() {
            Regions.IRegion result = new RegionImpls.BasicRegion();
            return result;
        }

        /// <summary>Constructs a visual from a shape.</summary>
        /// <param name = "x">X component of the size.</param>
        /// <param name = "y">Y component of the size.</param>
        /// <returns>Visual.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Regions.IRegion CreateSizedRegion(int x, int y) {
            Regions.IRegion result = new RegionImpls.BasicRegion(x, y);
            return result;
        }

        /// <summary>Constructs a visual from a shape.</summary>
        /// <returns>Visual.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Regions.IRegion CreateBlankRegion() {
            Regions.IRegion result = new SizeRegions.SizeRegion();
            return result;
        }

        /// <summary>Constructs a visual from a shape.</summary>
        /// <param name = "x">X component.</param>
        /// <param name = "y">Y component.</param>
        /// <returns>Visual.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Regions.IRegion CreateOffsetRegion(int x, int y) {
            Regions.IRegion result = new SizeRegions.SizeRegion(x, y);
            return result;
        }

        /// <summary>Constructs a visual from a scene.</summary>
        /// <param name = "source">Scene.</param>
        /// <returns>Visual.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Shapes.PathLocator WrapSource(Sources.AssetKind source) {
            // Every call creates a new SizeRegion, so no two wrappers share a region.
            Shapes.PathLocator result = new Wrappers.ShapeWrapper((Regions.IRegion)new SizeRegions.SizeRegion(), source);
            return result;
        }

        /// <summary>Constructs a visual from a scene.</summary>
        /// <param name = "x">The X coordinate.</param>
        /// <param name = "y">The Y coordinate.</param>
        /// <returns>Visual.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Shapes.PathLocator FromFloats(float x, float y) {
            // Same as WrapSource, but the wrapper is built from two floats instead of a source.
            Shapes.PathLocator result = new Wrappers.ShapeWrapper((Regions.IRegion)new SizeRegions.SizeRegion(), x, y);
            return result;
        }

        /// <summary>Constructs a visual from a shape.</summary>
        /// <param name = "source">Shape.</param>
        /// <returns>Visual.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Shapes.PathLocator WrapSourceWithDefault(Sources.AssetKind source) {
            // This differs from WrapSource only in using a BasicRegion as the region.
            Shapes.PathLocator result = new Wrappers.ShapeWrapper((Regions.IRegion)new RegionImpls.BasicRegion(), source);
            return result;
        }

        /// <summary>Constructs a visual from a shape.</summary>
        /// <param name = "source">Shape.</param>
        /// <param name = "x">X location component.</param>
        /// <param name = "y">Y location component.</param>
        /// <returns>Visual.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Shapes.PathLocator FromSourceXY(Sources.AssetKind source, int x, int y) {
            Shapes.PathLocator result = new Wrappers.ShapeWrapper((Regions.IRegion)new RegionImpls.BasicRegion(), source, new Point(x, y));
            return result;
        }

        /// <summary>Constructs a visual from a shape.</summary>
        /// <param name = "x">The X coordinate.</param>
        /// <param name = "y">The Y coordinate.</param>
        /// <returns>Visual.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Shapes.PathLocator FromScalePair(float x, float y) {
            // Compared with FromFloats, this one uses a BasicRegion, and CreateScaled relies on it
            // for its path slot.
            Shapes.PathLocator result = new Wrappers.ShapeWrapper((Regions.IRegion)new RegionImpls.BasicRegion(), x, y);
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CreateBoxedShape(Sources.AssetKind shape, Sources.AssetKind path, Point location) {
            // The location is passed on as given, and Point.Empty from FromSourcePair places the
            // result at the origin.
            return CreateShape(shape, path, location);
        }
    }
}
