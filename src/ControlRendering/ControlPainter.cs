/*
 * Lets an AnimationController's events drive painting of a WinForms control. On Started, the
 * controller's Bounds take the control's DisplayRectangle and HandlePaint joins the Paint event.
 * Each paint then draws the controller under syncRoot and sets painted. BoundsChanged queues an
 * Invalidate on the control's thread only after a paint, so requests between two paints merge into
 * one. Completed unhooks both handlers, and disposing the control calls Complete on the
 * controller. syncRoot and painted are the state shared between the paint thread and whichever
 * thread raises controller events.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace ControlRendering
{
	public class ControlPainter
	{
		/// <summary>
		/// syncRoot and both fields are set before any subscription, because the handlers read them
		/// through the getters and lock on syncRoot. A null renderer throws NullReferenceException
		/// at the first subscription.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ControlPainter(Control surface, Animation.AnimationController renderer)
		{
			this.syncRoot = new object();
			this.SetSurface(surface);
			this.SetRenderer(renderer);
			renderer.Started += new EventHandler<App.Startup.InitializationEventArgs>(this.AttachPaintHandler);
			renderer.Completed += new EventHandler<App.Probes.ProbeEventArgs>(this.DetachHandlers);
			renderer.BoundsChanged += new EventHandler<App.Geometry.BoundsEventArgs>(this.InvalidateLocked);
			renderer.Ticked += new EventHandler<App.Flags.FlagEventArgs>(this.OnFlagChanged);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public Control GetSurface()
		{
			Control control = this.surface;
			return control;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		private void SetSurface(Control value)
		{
			this.surface = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public Animation.AnimationController GetRenderer()
		{
			Animation.AnimationController controller = this.renderer;
			return controller;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		private void SetRenderer(Animation.AnimationController value)
		{
			this.renderer = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public SmoothingMode GetSmoothingMode()
		{
			SmoothingMode mode = this.smoothingMode;
			return mode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		private void SetSmoothingMode(SmoothingMode value)
		{
			this.smoothingMode = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public TextRenderingHint GetTextHint()
		{
			TextRenderingHint hint = this.textHint;
			return hint;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		private void SetTextHint(TextRenderingHint value)
		{
			this.textHint = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void HandleDisposed(object sender, EventArgs e)
		{
			ControlPainter.RefreshView(this.GetRenderer());
		}

		/// <summary>
		/// Holds syncRoot for the whole draw, so InvalidateLocked cannot clear painted partway
		/// through a paint. painted is set only after Draw returns. If Draw throws, painted stays
		/// false, and no Invalidate is queued until a later paint completes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void HandlePaint(object sender, PaintEventArgs e)
		{
			Graphics graphics;
			object obj;
			Monitor.Enter(obj = this.syncRoot);
			try
			{
				graphics = (Graphics)ControlPainter.GetGraphics(e);
				graphics.TextRenderingHint = this.GetTextHint();
				if (!ControlPainter.IsSuspended())
				{
					ControlPainter.ApplySmoothing(graphics, this.GetSmoothingMode());
					this.GetRenderer().Draw(graphics);
				}
				this.painted = true;
			}
			finally
			{
				ControlPainter.ExitMonitor(obj);
			}
		}

		/// <summary>
		/// Bounds are pushed to the controller before Paint is hooked, so the first Draw already
		/// sees the control's DisplayRectangle. The Disposed subscription is made whether or not
		/// the suspend check passes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void AttachPaintHandler(object sender, App.Startup.InitializationEventArgs e)
		{
			if (!ControlPainter.IsSuspended())
			{
				ControlPainter.RequestBoundsUpdate(this);
				ControlPainter.AddPaintHandler(this.GetSurface(), new PaintEventHandler(this.HandlePaint));
			}
			this.GetSurface().Disposed += new EventHandler(this.HandleDisposed);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void UpdateBounds()
		{
			ControlPainter.ApplyBounds(this.GetRenderer(), ControlPainter.GetDisplayRectangle(this.GetSurface()));
		}

		/// <summary>
		/// A freshly created delegate still removes the attached one, because delegates with the
		/// same target and method compare equal. Removing a handler that was never added does
		/// nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void DetachHandlers(object sender, App.Probes.ProbeEventArgs e)
		{
			this.GetSurface().Paint -= new PaintEventHandler(this.HandlePaint);
			this.GetSurface().Disposed -= new EventHandler(this.HandleDisposed);
		}

		/// <summary>
		/// painted starts false, so nothing is queued before the first paint. After one queue,
		/// painted stays false until HandlePaint runs again. For example, three BoundsChanged
		/// events between two paints queue exactly one Invalidate.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void InvalidateLocked(object sender, App.Geometry.BoundsEventArgs e)
		{
			object obj;
			ControlPainter.EnterMonitor(obj = this.syncRoot);
			try
			{
				bool flag = !this.painted;
				if (!ControlPainter.IsSuspended() && !flag)
				{
					// Invalidated on the surface's thread: under Mono an Invalidate from the timer's
					// thread is lost when it meets the end of a paint, and no paint would follow.
					this.GetSurface().BeginInvoke(new MethodInvoker(this.GetSurface().Invalidate));
					this.painted = false;
				}
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}

		/// <summary>
		/// Handles Ticked. It does nothing here, and subclasses can override it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnFlagChanged(object sender, App.Flags.FlagEventArgs e)
		{
		}

		/// <summary>
		/// Always returns false, so every IsSuspended check in this class lets the guarded steps
		/// run.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsSuspended()
		{
			return false;
		}

		/// <summary>
		/// These helpers take object and cast it, so an argument of the wrong type throws
		/// InvalidCastException at run time.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RefreshView(object renderer)
		{
			((Animation.AnimationController)renderer).Complete();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetGraphics(object paintArgs)
		{
			return ((PaintEventArgs)paintArgs).Graphics;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ApplySmoothing(object graphics, SmoothingMode mode)
		{
			((Graphics)graphics).SmoothingMode = mode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ExitMonitor(object lockObject)
		{
			Monitor.Exit(lockObject);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RequestBoundsUpdate(object painter)
		{
			((ControlPainter)painter).UpdateBounds();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddPaintHandler(object control, object handler)
		{
			((Control)control).Paint += (PaintEventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Rectangle GetDisplayRectangle(object control)
		{
			return ((Control)control).DisplayRectangle;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ApplyBounds(object controller, Rectangle bounds)
		{
			((Animation.AnimationController)controller).Bounds = bounds;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void EnterMonitor(object lockObject)
		{
			Monitor.Enter(lockObject);
		}

		private Control surface;

		private Animation.AnimationController renderer;

		private SmoothingMode smoothingMode;

		private TextRenderingHint textHint;

		private object syncRoot;

		/// <summary>
		/// True once a paint has finished since the last queued Invalidate. InvalidateLocked queues
		/// only when it is true and resets it.
		/// </summary>
		private bool painted;
	}
}
