/*
 * Wraps a list-view control for drag and drop and exposes overridable handlers, most of which do
 * nothing here, so subclasses supply the behavior. RefreshDropState and HandleDragDrop both end in
 * the protected OnDropStateChanged hook.
 */
using DragDrop;
using EmptyStubs;
using ListViewControls;
using System.Drawing;
using System.Windows.Forms;

namespace DropControls
{
	public class DragDropListView : DragDropBase
	{
		public virtual ListViewControl ListView
		{
			get
			{
				ListViewControl result = this.listView;
				return result;
			}
			set
			{
				this.listView = value;
			}
		}

		public virtual void DrawDropHighlight(Graphics graphics, Rectangle bounds)
		{
		}

		public virtual void HandleDragEnter(DragEventArgs e)
		{
		}

		public virtual void RefreshDropState()
		{
			// The static helper still calls OnDropStateChanged virtually, so subclass overrides
			// run.
			DragDropListView.InvokeDropStateChanged(this);
		}

		public virtual void HandleDragOver(DragEventArgs e)
		{
		}

		public virtual void HandleDragDrop(DragEventArgs e)
		{
			this.OnDropStateChanged();
		}

		public virtual void HandleGiveFeedback(GiveFeedbackEventArgs e)
		{
			// Keeps the system's standard drag cursors instead of custom ones.
			e.UseDefaultCursors = true;
		}

		public virtual void HandleQueryContinueDrag(QueryContinueDragEventArgs e)
		{
		}

		protected virtual void OnDropStateChanged()
		{
		}

		public DragDropListView()
		{
			EmptyStub.DoNothing();
		}

		internal static void InvokeDropStateChanged(object target)
		{
			((DragDropListView)target).OnDropStateChanged();
		}

		private ListViewControl listView;
	}
}
