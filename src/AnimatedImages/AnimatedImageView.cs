/*
 * Shows an image, which may be an animated GIF, by drawing it onto a Graphics surface and using
 * the System.Drawing ImageAnimator to move through its frames. Start registers the image with
 * ImageAnimator and sets a flag. Paint then takes a lock on syncRoot, moves to the current frame
 * when that flag is set, and draws the frame scaled to Size with the control's opacity. The static
 * helpers at the end each wrap one cast or one framework call, and the instance members go through
 * them.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;

namespace AnimatedImages {
    /// <summary>Use this widget to load a GIF file or animation.</summary>
    public class AnimatedImageView : DiiIcXwUPYPSGmL8f81.ImageControlBase {
        /// <summary>The image containing the animation.</summary>
        protected Image AnimatedImage;

        /// <summary>True once the animation has been started.</summary>
        private bool isAnimating;

        /// <summary>Locking object.</summary>
        private object syncRoot;

        /// <summary>Shows an image; a GIF with several frames is animated once started.</summary>
        /// <param name = "image">Image.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AnimatedImageView(Image image) {
            AnimatedImage = image;
            syncRoot = new object();
        }

        /// <summary>Gets the scaled size of the image; setting it has no effect.</summary>
        public override Size Size {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get {
                // A null image reports an empty size, so this getter never reads
                // AnimatedImage.Size on a null reference.
                if (AnimatedImage == null) {
                    return Size.Empty;
                }
                lock (syncRoot) {
                    // The scaled size is cast to int, which drops the fraction; a 200x100 image at
                    // scale 1.5 gives 300x150, and a width of 101 at scale 0.5 gives 50.
                    if (GetScale(this) != 1f) {
                        return new Size((int)(AnimatedImage.Size.Width * GetScale(this)), (int)(GetImageSize(AnimatedImage).Height * Scale));
                    }
                    // At a scale of exactly 1 the image's own size is returned, with no float
                    // multiply.
                    return GetImageSize(AnimatedImage);
                }
            }
            // Assignments are ignored, so the reported size always follows the image and the
            // scale.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set {
            }
        }

        /// <summary>Start the animation.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Start() {
            // CanAnimate is false for a still image, so isAnimating stays false and Paint never
            // calls UpdateFrames for it.
            if (AnimatedImage == null || !ImageAnimator.CanAnimate(AnimatedImage)) {
                return;
            }
            isAnimating = true;
            // ImageAnimator calls OnFrameChanged when a frame is due; Paint picks up the new frame
            // on its next call.
            ImageAnimator.Animate(AnimatedImage, new EventHandler(OnFrameChanged));
        }

        /// <summary>Stops the animation.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Stop() {
            // Stop does nothing unless Start got past its checks.
            if (!isAnimating) {
                return;
            }
            // Delegates built from the same instance method and target compare equal, so this
            // fresh handler unregisters the one added in Start.
            StopAnimation(AnimatedImage, new EventHandler(OnFrameChanged));
        }

        /// <summary>Draws the image.</summary>
        /// <param name = "graphics">Graphics.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Paint(Graphics graphics) {
            // When the flag check fails, Paint returns before any drawing, including the base
            // painting below.
            if (!Features.FeatureFlags.Dr3wRZo2E(564)) {
                return;
            }
            // The base painting runs before the lock is taken and before the image is drawn.
            InvokePaint(this, graphics);
            object lockObject = syncRoot;
            // Monitor locks are reentrant, so DrawFrame can read Size, which locks syncRoot again,
            // without blocking on this thread.
            EnterLock(lockObject);
            try {
                if (AnimatedImage != null) {
                    if (isAnimating) {
                        // UpdateFrames moves the image to the frame due at this moment, so the
                        // frame drawn matches the elapsed time.
                        UpdateFrames(AnimatedImage);
                    }
                    DrawFrame(graphics, Bounds, AnimatedImage, GetOpacity(this));
                }
                // This call still runs when AnimatedImage is null.
                sc(graphics);
            } finally {
                // The finally block releases the lock even if drawing throws, so Size and later
                // Paint calls do not deadlock.
                Monitor.Exit(lockObject);
            }
        }

        /// <summary>Called by the framework once per frame for animate the image.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFrameChanged(object sender, EventArgs e) {
        }

        /// <summary>Draws the image.</summary>
        /// <param name = "graphics">Graphics.</param>
        /// <param name = "bounds">Image boundaries.</param>
        /// <param name = "image">Image.</param>
        /// <param name = "opacity">Opacity.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void DrawFrame(Graphics graphics, Rectangle bounds, Image image, float opacity) {
            if (!Features.FeatureFlags.Dr3wRZo2E(568)) {
                return;
            }
            // An opacity of zero or less draws nothing at all.
            if (opacity <= 0f) {
                return;
            }
            ImageAttributes attributes = null;
            // An opacity of 1 or more draws without attributes; below 1, the matrix scales only
            // the alpha channel.
            if (opacity < 1f) {
                attributes = new ImageAttributes();
                float[][] matrix = new float[5][];
                matrix[0] = new float[] { 1f, 0f, 0f, 0f, 0f };
                matrix[1] = new float[] { 0f, 1f, 0f, 0f, 0f };
                matrix[2] = new float[] { 0f, 0f, 1f, 0f, 0f };
                // For example, an opacity of 0.5 turns a fully opaque pixel's alpha of 255 into
                // about 128, while red, green and blue stay as they are.
                matrix[3] = new float[] { 0f, 0f, 0f, opacity, 0f };
                matrix[4] = new float[] { 0f, 0f, 0f, 0f, 1f };
                attributes.SetColorMatrix(new ColorMatrix(matrix));
            }
            // The destination starts at the origin and takes the scaled Size; a 200x100 image at
            // scale 2 fills 0,0 to 400,200.
            Rectangle destination = new Rectangle(Point.Empty, GetSize(this));
            // The source rectangle is the whole image in pixels, so the entire frame is stretched
            // to fit the destination.
            DrawImageRegion(graphics, image, destination, 0, 0, GetImageSize(image).Width, GetImageSize(image).Height, GraphicsUnit.Pixel, attributes);
            if (attributes != null) {
                // Only the ImageAttributes created in this method are disposed here.
                attributes.Dispose();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static float GetScale(object control) {
            // Any object that is not the base control type throws InvalidCastException here.
            return ((DiiIcXwUPYPSGmL8f81.ImageControlBase)control).Scale;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Size GetImageSize(object image) {
            return ((Image)image).Size;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void StopAnimation(object image, object handler) {
            ImageAnimator.StopAnimate((Image)image, (EventHandler)handler);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokePaint(object control, object graphics) {
            ((DiiIcXwUPYPSGmL8f81.ImageControlBase)control).Ew5E32Lt7I((Graphics)graphics);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EnterLock(object lockObject) {
            // This Monitor.Enter is paired with the Monitor.Exit in Paint's finally block.
            Monitor.Enter(lockObject);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void UpdateFrames(object image) {
            ImageAnimator.UpdateFrames((Image)image);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static float GetOpacity(object control) {
            return ((DiiIcXwUPYPSGmL8f81.ImageControlBase)control).Opacity;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Size GetSize(object control) {
            // Size is virtual, so for this class the call reaches the scaled, locking getter
            // above.
            return ((DiiIcXwUPYPSGmL8f81.ImageControlBase)control).Size;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DrawImageRegion(object graphics, object image, Rectangle destination, int srcX, int srcY, int srcWidth, int srcHeight, GraphicsUnit unit, object attributes) {
            ((Graphics)graphics).DrawImage((Image)image, destination, srcX, srcY, srcWidth, srcHeight, unit, (System.Drawing.Imaging.ImageAttributes)attributes);
        }
    }
}
