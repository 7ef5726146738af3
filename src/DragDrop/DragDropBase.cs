using System.Drawing;
using System.Windows.Forms;
using ListViewControls;

namespace DragDrop
{
	/// <summary>
	/// The drag and drop members of a list view that DragDropListView implements.
	/// </summary>
	public interface DragDropBase
	{
		ListViewControl ListView { get; set; }

		void DrawDropHighlight(Graphics graphics, Rectangle bounds);

		void HandleDragEnter(DragEventArgs e);

		void RefreshDropState();

		void HandleDragOver(DragEventArgs e);

		void HandleDragDrop(DragEventArgs e);

		void HandleGiveFeedback(GiveFeedbackEventArgs e);

		void HandleQueryContinueDrag(QueryContinueDragEventArgs e);
	}
}
