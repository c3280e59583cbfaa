/*
 * Shows a vertical list of download entries as one panel row per item, each row built by copying
 * the controls laid out on a hidden template panel. The nested item collection stores nothing
 * itself. Adding, inserting, moving and removing all go through the control's row list, so list
 * order and display order are the same thing. Each row holds its item, listens for the item's
 * field updates, and redraws its texts, buttons, icons and animation from the item's state. Row
 * and button clicks become selection and focus changes in the list and are then reported outward
 * through the single RowAction event. Two timers restore full painting after scrolling pauses and
 * clear the format button's held hover after its click.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using AlnoZa.Controls.Properties;
using AlnoZa.Utils;
using AlnoZa.Resources;

namespace AlnoZa.Controls
{
	using Resources = AlnoZa.Controls.Properties.Resources;

	public partial class DownloadList : UserControl, ILoggable
	{	
		/// <summary>
		/// Raised for every user action on a row. The Param of the arguments is null, the row
		/// index, or adjusted mouse arguments, depending on the action, as built by the On...
		/// methods below.
		/// </summary>
		public event EventHandler<RowActionEventArgs> RowAction;

		/// <summary>
		/// Handed out by Items. It keeps only a reference back to this control and reads everything
		/// from rows.
		/// </summary>
		private DownloadListItemCollection items;

		/// <summary>
		/// While scrolling, every row paints only its bottom separator line, which keeps each
		/// repaint cheap. The scroll timer restores full painting once Scroll events stop arriving.
		/// </summary>
		private void DownloadList_Scroll(object sender, ScrollEventArgs e)
		{
			foreach (DownloadListRow row in rows)
				row.SuppressContentRendering = true;

			EnableScrollTimer(true);
		}

		/// <summary>
		/// Milliseconds the scroll timer has counted since the last Scroll event. Each new event
		/// resets it to zero.
		/// </summary>
		private int lastScrollElapsed;

		/// <summary>
		/// Calling Stop before Start restarts the timer rather than leaving it running, so each new
		/// scroll event pushes the restore back by a full interval.
		/// </summary>
		private void EnableScrollTimer(bool enable)
		{
			if (enable)
			{
				lastScrollElapsed = 0;
				scrollTimer.Stop();
				scrollTimer.Start();
			}
			else
				scrollTimer.Stop();
		}

		/// <summary>
		/// Adds the timer interval to the count on each tick. Once the count passes 50, the timer
		/// stops and every row paints fully again.
		/// </summary>
		private void scrollTimer_Tick(object sender, EventArgs e)
		{
			// With the designer's 30 ms interval the count goes 30, then 60, so full rendering
			// returns on the second tick, about 60 ms after the last scroll event.
			if ((lastScrollElapsed += (sender as Timer).Interval) > 50)
			{
				EnableScrollTimer(false);

				foreach (DownloadListRow row in rows)
				{
					row.SuppressContentRendering = false;
					// Refresh repaints each row at once instead of waiting for queued paint
					// messages.
					row.Refresh();
				}
			}
		}

		public DownloadListItemCollection Items
		{
			get { return items; }
		}
				
		/// <summary>
		/// Each row gets this logger when AddItem creates it. Rows that already exist keep the
		/// logger they were given then.
		/// </summary>
		public void SetLogger(ILogWriter log)
		{
			this.log = log;
		}

		/// <summary>
		/// Returns null rather than an empty list while CheckingMode is off. Otherwise it returns
		/// the items of the checked rows, in list order.
		/// </summary>
		public IList<DownloadListItem> CheckedItems
		{
			get 
			{
				if (!CheckingMode)
					return null;
                
				List<DownloadListItem> checkedItems = new List<DownloadListItem>();
				foreach (DownloadListRow row in rows)
				{
					if (row.Checked)
						checkedItems.Add(row.ItemObject);
				}

				return checkedItems;
			}
		}

		/// <summary>
		/// Sets every row's check box, including rows whose check box is disabled.
		/// </summary>
		public void SetCheckes(bool check)
		{
			foreach (DownloadListRow row in rows)
				row.Checked = check;
		}

		/// <summary>
		/// The item must be in the list. The index from IndexOf is used without a check, and -1
		/// makes the row lookup throw.
		/// </summary>
		public bool GetRowCheck(DownloadListItem item)
		{
			int index = Items.IndexOf(item);
			return rows[index].Checked;
		}

		/// <summary>
		/// An item that is not in the list is ignored.
		/// </summary>
		public void SetRowCheck(DownloadListItem item, bool check)
		{
			int index = Items.IndexOf(item);
			if (index > -1)
				rows[index].Checked = check;
		}

		public void SetRowCheckEnabled(DownloadListItem item, bool enabled)
		{
			int index = Items.IndexOf(item);
			if (index > -1)
				rows[index].CheckEnabled = enabled;
		}

		/// <summary>
		/// Converts the point just below the row's format button from this control's client
		/// coordinates to screen coordinates. The item must be in the list.
		/// </summary>
		public Point GetRowSpecialPoint(DownloadListItem item)
		{
			int index = Items.IndexOf(item);
			return PointToScreen(rows[index].SpecialPoint);
		}
		/// <summary>
		/// GetRow indexes rows directly, so the item must be in the list. Selection and focus are
		/// first cleared on every row, then the matched row gets both. Each setter is called only
		/// when the value changes, because the selection setter rebuilds the row's visuals and the
		/// focus setter repaints it.
		/// </summary>
		public void SelectItem(DownloadListItem item)
		{
			DownloadListRow row = GetRow(item);
			int index = -1;

			for (int i = 0; i < rows.Count; i++)
			{
				DownloadListRow aRow = rows[i];

				if (aRow == row)
					index = i;

				if (aRow.SelectedState)
					aRow.SelectedState = false;

				if (aRow.FocusedState)
					aRow.FocusedState = false;
			}

			if (index == -1)
				return;

			if (!rows[index].SelectedState)
				rows[index].SelectedState = true;

			if (!rows[index].FocusedState)
				rows[index].FocusedState = true;
		}

		/// <summary>
		/// A point that falls on no row, such as below the last one, still clears all selection and
		/// focus before returning. A row matches when its top is at or above the point and its
		/// bottom is below it. For example, with rows 60 high at 0, 60 and 120, a client Y of 75
		/// picks index 1.
		/// </summary>
		public void SelectItemAtPoint(Point screenPt)
		{
			Point pt = PointToClient(screenPt);

			int index = -1;
			for (int i = 0; i < rows.Count; i++)
			{
				DownloadListRow aRow = rows[i];

				if (aRow.Location.Y <= pt.Y && aRow.Location.Y + aRow.Height > pt.Y)
					index = i;

				if (aRow.SelectedState)
					aRow.SelectedState = false;
				if (aRow.FocusedState)
					aRow.FocusedState = false;
			}

			if (index == -1)
				return;

			if (!rows[index].SelectedState)
				rows[index].SelectedState = true;

			if (!rows[index].FocusedState)
				rows[index].FocusedState = true;
		}

		/// <summary>
		/// Both the minimum and maximum heights are set to the value, so the control stays at
		/// exactly that height until this is called again.
		/// </summary>
		public void ChangeHeight(int value)
		{
			MaximumSize = new Size(MaximumSize.Width, value);
			MinimumSize = new Size(MinimumSize.Width, value);
			Height = value;
		}

		/// <summary>
		/// Only Activated is passed on to the rows. Other events are ignored.
		/// </summary>
		public void NotifyParentEvent(ParentEvent eventKind)
		{
			switch (eventKind)
			{
				case ParentEvent.Activated:
					foreach (DownloadListRow row in rows)
						row.NotifyParentEvent(eventKind);
					return;
			}
		}

		/// <summary>
		/// A new list is built on every read, in ascending row order. Code that reads it inside a
		/// loop rebuilds it on each pass.
		/// </summary>
		public IList<int> SelectedIndices
		{
			get
			{
				List<int> indices = new List<int>();
				indices.Clear();
				for (int i = 0; i < rows.Count; i++)
				{
					if (rows[i].SelectedState)
						indices.Add(i);
				}
				
				return indices;
			}
		}
		
		/// <summary>
		/// Items of the selected rows, in the same ascending order as SelectedIndices.
		/// </summary>
		public IList<DownloadListItem> SelectedItems
		{
			get
			{
				List<DownloadListItem> items = new List<DownloadListItem>();
				foreach (int i in SelectedIndices)
					items.Add(rows[i].ItemObject);
				
				return items;
			}
		}
		
		/// <summary>
		/// Returns the index of the first focused row, or -1 when no row has focus.
		/// </summary>
		public int SelectedItemIndex
		{
			get
			{
				for (int i = 0; i < rows.Count; i++)
				{
					if (rows[i].FocusedState)
						return i;
				}
				
				return -1;
			}
		}
		
		/// <summary>
		/// Throws if the item is absent, because the -1 from IndexOf is used as an index.
		/// </summary>
		private DownloadListRow GetRow(DownloadListItem item)
		{
			return rows[Items.IndexOf(item)];
		}

		/// <summary>
		/// Container that the designer code registers the scroll timer with. Dispose releases it.
		/// </summary>
		private IContainer components = null;
		private ILogWriter log = null;

		/// <summary>
		/// A 53 by 30 placeholder bitmap. The constructor draws a gray cross on it.
		/// </summary>
		private Bitmap noThumbnailImage = new Bitmap(53, 30);
		private Image itemBackground = null;

		private bool displayProgressInStatus = true;

		/// <summary>
		/// InitializeComponent must run first, because the template panel and scroll picture it
		/// creates are used below. The template panel is then taken off the control so it never
		/// shows; rows copy its children instead.
		/// </summary>
		public DownloadList() 
		{
			InitializeComponent();
			items = new DownloadListItemCollection(this);
			// A second timer, separate from the designer's scroll timer. It clears a format
			// button's held hover after that button is clicked.
			timer.Interval = 50;
			timer.Tick += new EventHandler(timer_Tick);
			
			VScroll = true;
			HScroll = false;
			SizeChanged += new EventHandler(DownloadList_SizeChanged);

			// The two lines run corner to corner, forming an X.
			Graphics g = Graphics.FromImage(noThumbnailImage);
			g.DrawLine(Pens.Gray, new Point(0, 0), new Point(noThumbnailImage.Width, noThumbnailImage.Height));
			g.DrawLine(Pens.Gray, new Point(noThumbnailImage.Width, 0), new Point(0, noThumbnailImage.Height));
			Controls.Remove(templatePanel);
			rowWidth = templatePanel.Width;
			Controls.Add(scrollbarPicture);
			// Replaces the designer's stretched layout with the unstretched resource image.
			scrollbarPicture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			scrollbarPicture.BackgroundImage = AlnoZa.Controls.Properties.Resources.Scroll;
		}
		
		/// <summary>
		/// Ticks only after a format button click starts it, and stops once a tick actually clears
		/// the hover.
		/// </summary>
		private Timer timer = new Timer();
		private Color[] colors = new Color[] { Color.Red, Color.Purple, Color.PowderBlue, Color.Plum, Color.SlateGray };

		/// <summary>
		/// Rows in display order from the top. A row's position in this list is its item's index
		/// everywhere in the control and in the collection.
		/// </summary>
		private IList<DownloadListRow> rows = new List<DownloadListRow>(); 
		
		/// <summary>
		/// Keeps the maximum height equal to the current height and stretches the scrollbar picture
		/// to the full height. When the control is taller than the scroll resource, a taller bitmap
		/// is composed from pieces of it. The pieces are the full image at the top, copied and
		/// stretched middle bands, and the resource's bottom 19 pixel rows at the bitmap's bottom.
		/// For a height of 500, that end strip starts at y 481.
		/// </summary>
		private void DownloadList_SizeChanged(object sender, EventArgs e)
		{
			MaximumSize = new Size(MaximumSize.Width, Height);
			scrollbarPicture.Height = Height;
			if (scrollbarPicture.Height > Resources.Scroll.Height)
			{
				Bitmap src = AlnoZa.Controls.Properties.Resources.Scroll;

				Image bmp = new Bitmap(src.Width, Height);
				Graphics gr = Graphics.FromImage(bmp);
				// SourceCopy makes each draw replace pixels, alpha included, instead of blending
				// with what earlier draws left.
				gr.CompositingMode = CompositingMode.SourceCopy;
				gr.DrawImage(src, 0, 0, src.Width, src.Height);
				gr.DrawImage(src, 0, 0, new Rectangle(0, 0, 16, 300 + 100), GraphicsUnit.Pixel);
				gr.DrawImage(src, 0, 300, new Rectangle(0, 20, 16, 300 + 100),  GraphicsUnit.Pixel);
				// This overload stretches the 16 by 20 source region starting at y 30 into a 16 by
				// 300 band starting at y 200.
				gr.DrawImage(src, new Rectangle(0, 200, 16, 300), 0, 30, 16, 20, GraphicsUnit.Pixel);
				gr.DrawImage(src, 0, bmp.Height - 19, new Rectangle(0, src.Height - 19, 16, 19), GraphicsUnit.Pixel);
				gr.Dispose();

				// The bitmap composed at the last resize is freed once it is replaced.
				Image old = scrollbarPicture.Image;
				scrollbarPicture.Image = bmp;
				if (old != null)
					old.Dispose();
			}
		}
		
		/// <summary>
		/// Looks up the row of the item whose format button was clicked. That item must still be in
		/// the list, because GetRow indexes with IndexOf. The timer keeps ticking every 50 ms until
		/// a tick finds the hover held and clears it.
		/// </summary>
		private void timer_Tick(object sender, EventArgs e)
		{
			if (GetRow(itemToStop).ResetFormatsHoverState())
				timer.Stop();
		}

		public bool DisplayProgressInStatus
		{
			get { return displayProgressInStatus; }
			set { displayProgressInStatus = value; }
		}

		public Image ItemBackgroundImage
		{
			get { return itemBackground; }
			set { itemBackground = value; }
		}

		/// <summary>
		/// Backs the collection's Count.
		/// </summary>
		public int GetRowCount()
		{
			return rows.Count;
		}
		
		/// <summary>
		/// Backs the collection's indexer. The index must be between 0 and the row count minus one.
		/// </summary>
		private DownloadListItem GetItem(int index)
		{
			return rows[index].ItemObject;
		}
		
		/// <summary>
		/// True when the last row's bottom edge lies past the control's height, meaning the rows no
		/// longer fit. For example, 5 rows of 60 starting at y 0 end at 300, beyond a control 276
		/// high.
		/// </summary>
		private bool IsInScrollingMode
		{	
			get 
			{
				return ((rows.Count > 0) && (rows[rows.Count - 1].Location.Y + rows[rows.Count - 1].Height > this.Height));
			}
		}

		/// <summary>
		/// Selecting the first row gives it focus, and the auto-scrolling container scrolls a
		/// focused child into view. This brings the view back to the first row.
		/// </summary>
		private void ScrollToTop()
		{
			if (rows.Count > 0)
				rows[0].Select();
		}
		
		/// <summary>
		/// Puts the new row at the top of the list.
		/// </summary>
		private int InsertItem(DownloadListItem item)
		{
			return AddItem(item, false);
		}
		
		/// <summary>
		/// Always returns 0, whatever position the row takes. When append is true the new row goes
		/// at the bottom. Otherwise it goes at the top and every existing row moves down by
		/// ItemHeight. The view is scrolled to the top first, so the top position 0 and the offset
		/// from DisplayRectangle are measured against the same scroll state.
		/// </summary>
		private int AddItem(DownloadListItem item, bool append)
		{
			ScrollToTop();

			// The row is built with the current CheckingMode. Changing that mode later does not
			// rebuild existing rows.
			DownloadListRow row = new DownloadListRow(this, item, templatePanel, checkingMode);
			row.SetLogger(log);
			// Holds the item count before the add, which is the row's position only when it is
			// appended. It is not updated by later moves or inserts.
			row.DBG_index = this.items.Count;
			row.CheckEnabled = checksEnabled;
			
			// Existing rows move down by ItemHeight, while appended rows are placed by RowHeight.
			// Rows line up only when the two properties hold the same value.
			if (!append)
				foreach (DownloadListRow aRow in new ReverseEnumerator<DownloadListRow>(rows))
					aRow.Top += ItemHeight;

			if (append)
				rows.Add(row);
			else
				rows.Insert(0, row);

			int y = 0;
			if (append)
				y = (rows.Count - 1) * RowHeight + DisplayRectangle.Y;

			row.Location = new Point(0, y);
			Controls.Add(row);
			
			// The scrollbar picture is shown only while every row fits. Once the rows overflow it
			// is removed and the control's own auto-scroll bar shows instead.
			if (IsInScrollingMode)
				if (Controls.Contains(scrollbarPicture))
					Controls.Remove(scrollbarPicture);
			
			return 0;
		}

		/// <summary>
		/// Throws for an index outside the rows list.
		/// </summary>
		public void SetRowSelectedState(int index, bool value)
		{
			rows[index].SelectedState = value;
		}

		/// <summary>
		/// Layout suspension is optional, so a batch removal can hold one suspension around many
		/// calls. The row is unhooked from its item before it is disposed, so the item keeps no
		/// reference to the disposed row.
		/// </summary>
		private void RemoveRow(int index, bool suspendLayout)
		{
			if (suspendLayout)
				SuspendLayout();

			DownloadListRow row = rows[index];
			int h = row.Height;
			SetRowSelectedState(index, false);
			
			// When the removed row had focus, focus moves to the row above. When index 0 is removed,
			// no row is given focus here.
			if (index > 0 && row.FocusedState)
				rows[index - 1].FocusedState = true;
				
			// Must come before Dispose. Otherwise later field updates on the item would still
			// reach the disposed row.
			row.Unadvise();
			row.Visible = false;
			Controls.RemoveAt(Controls.IndexOf(row));
			rows.RemoveAt(index);
			row.Dispose();

			// Only rows below the removed one move, each up by the removed row's height. For
			// example, removing index 1 from rows at 0, 60 and 120 moves the last row to 60.
			for (int i = index; i < rows.Count; i++)
				rows[i].Location = new Point(rows[i].Location.X, rows[i].Location.Y - h);

			if (suspendLayout)
				ResumeLayout();

			ScrollToTop();
			
			// The picture comes back once all rows fit again at itemHeight each. For example, 4
			// rows of 60 fit a control 276 high, since 240 is at most 276.
			if (!Controls.Contains(scrollbarPicture) && this.Height >= itemHeight * rows.Count)
				Controls.Add(scrollbarPicture);
		}

		/// <summary>
		/// Swaps the item's row with its neighbour. i is the current index, n is the target, and j
		/// is the smaller of the two. Only an offset of exactly +1 or -1, with both indices inside
		/// the list, passes the check. Any other offset throws InvalidConstraintException.
		/// </summary>
		public void MoveRow(DownloadListItem item, int offset)
		{
			int i = Items.IndexOf(item);
			int n = Items.IndexOf(item) + offset;
			int j = offset > 0 ? i : n;
			if (Math.Abs(offset) != 1 || i > rows.Count - 1 || n > rows.Count - 1)
				throw new InvalidConstraintException();

			// Both branches swap the two rows' locations.
			Point origin = rows[i].Location;
			Point next = rows[n].Location;
			if (i < n)
			{
				rows[i].Location = next;
				rows[n].Location = origin;
			}
			else
			{
				rows[n].Location = origin;
				rows[i].Location = next;
			}

			// Taking the entry at j out and putting it back at j+1 swaps the pair in the list. For
			// rows A, B, C with B moved by -1, i is 1, n is 0 and j is 0, and the list becomes B,
			// A, C.
			DownloadListRow ri = rows[j];
			rows.RemoveAt(j);
			rows.Insert(j + 1, ri);
			
			SynchTabIndexes();
		}

		/// <summary>
		/// Makes tab order follow list order. The collection's methods call this after each change
		/// to the rows.
		/// </summary>
		private void SynchTabIndexes()
		{
			for (int i = 0; i < rows.Count; i++)
			{
				rows[i].TabIndex = i;
			}
		}

		/// <summary>
		/// Raised with a null Param.
		/// </summary>
		private void OnRowDoubleClick(DownloadListRow row)
		{
			if (RowAction != null)
				RowAction(this, new RowActionEventArgs(ListItemActionType.DoubleClick, row.ItemObject, null));
		}

		/// <summary>
		/// Clicking the only selected row deselects it and leaves focus where it was. Otherwise,
		/// Control toggles the clicked row, Shift selects every row from the focused row to the
		/// clicked one inclusive, and a plain click leaves only the clicked row selected. Focus
		/// then moves to the clicked row if it ended up selected, and otherwise stays on the
		/// previously focused row. SelectionChanged and Click are raised in both cases.
		/// </summary>
		private void OnRowClick(DownloadListRow row, bool shiftPressed, bool controlPressed, MouseEventArgs e)
		{
			int clickedRowIndex = Items.IndexOf(row.ItemObject);
			if (SelectedIndices.Count == 1 && clickedRowIndex == SelectedIndices[0])
			{
				row.SelectedState = false;
				rows[clickedRowIndex].Invalidate();
			}
			else
			{
				// Holds the last focused row, or 0 when no row has focus. With no focus, a Shift
				// click therefore selects from the first row.
				int focusedIndex = 0;
				
				for (int i = 0; i < rows.Count; i++)
					if (rows[i].FocusedState)
						focusedIndex = i;
				
				int scrollTopIndex;
				int scrollBottomIndex;
				
				if (controlPressed)
				{
					row.SelectedState = !row.SelectedState;
					rows[clickedRowIndex].Invalidate();
				}
				else
				{
					row.SelectedState = false;
					row.SelectedState = true;
					if (!shiftPressed)
					{
						foreach (int i in SelectedIndices)
						{
							int iRow = i;
							if (iRow != clickedRowIndex)
								rows[iRow].SelectedState = false;
						}
					}
					else
					{
						// For example, a focused row 5 and a clicked row 2 give top 2 and bottom
						// 5. Rows 2 to 5 end up selected and all others are cleared.
						scrollTopIndex = Math.Min(focusedIndex, clickedRowIndex);
						scrollBottomIndex = scrollTopIndex == focusedIndex ? clickedRowIndex : focusedIndex;

						for (int i = 0; i < rows.Count; i++)
							rows[i].SelectedState = (!(i < scrollTopIndex || i > scrollBottomIndex));
					}
				}
				
				// A Control click that turned the clicked row off leaves focus on the row that had
				// it before.
				int markRow = rows[clickedRowIndex].SelectedState ? clickedRowIndex : focusedIndex;
				for (int i = 0; i < rows.Count; i++)
					rows[i].FocusedState = (markRow == i);
			}

			if (RowAction != null)
			{
				RowAction(this, new RowActionEventArgs( ListItemActionType.SelectionChanged,row.ItemObject, clickedRowIndex));
				RowAction(this, new RowActionEventArgs( ListItemActionType.Click, row.ItemObject, clickedRowIndex));
				
				if (e.Button == MouseButtons.Right)
				{
					// The row-relative Y is shifted by the height of the rows above it. For
					// example, a click at Y 10 in row 3 with ItemHeight 60 is reported at Y 190.
					MouseEventArgs adjustedMouseEventArgs = new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y + clickedRowIndex * ItemHeight, e.Delta);
					RowAction( this, new RowActionEventArgs(ListItemActionType.MouseRightButtonClicked, row.ItemObject, adjustedMouseEventArgs));
				}
			}
		}

		private void OnRowAction(DownloadListRow row, ListItemActionType action)
		{
			if (RowAction != null)
				RowAction(this, new RowActionEventArgs(action, row.ItemObject, null));
		}

		/// <summary>
		/// Param carries the row's index.
		/// </summary>
		private void OnRowCombo_SelectedIndexChanged(DownloadListRow row)
		{
			if (RowAction != null)
				RowAction(this, new RowActionEventArgs(ListItemActionType.ComboIndexChanged, row.ItemObject, Items.IndexOf(row.ItemObject)));
		}

		/// <summary>
		/// Height of the template, and therefore of rows built afterwards. It is also used to move
		/// rows down on insert and in RemoveRow's fit test.
		/// </summary>
		private int itemHeight;
		/// <summary>
		/// Width of the template, taken in the constructor.
		/// </summary>
		private int rowWidth;

		/// <summary>
		/// Resizing the template affects only rows created afterwards, because each row copies the
		/// template size when it is built. Existing rows keep their height.
		/// </summary>
		public int ItemHeight
		{
			get
			{
				return itemHeight;
			}
			set
			{
				itemHeight = value;
				templatePanel.Height = ItemHeight;
				scrollbarPicture.Size = new Size(16, Height);
			}
		}

		/// <summary>
		/// Spacing AddItem uses to place appended rows. It is separate from ItemHeight.
		/// </summary>
		private int rowHeight;
		
		public int RowHeight
		{
			get { return rowHeight; }
			set { rowHeight = value; }
		}

		private bool checkingMode;

		/// <summary>
		/// Only turning the mode on changes the list's back color; turning it off leaves that color
		/// in place. Rows read the flag when they are created, and CheckedItems returns null while
		/// it is off.
		/// </summary>
		public bool CheckingMode
		{
			get { return checkingMode; }
			set
			{
				checkingMode = value;
				if (value)
					BackColor = Color.FromArgb(243, 243, 244);
			}
		}

		private bool checksEnabled = true;

		/// <summary>
		/// Stored for rows made later and applied at once to every existing row.
		/// </summary>
		public bool ChecksEnabled
		{
			get { return checksEnabled; }
			set
			{
				checksEnabled = value;
				foreach (DownloadListRow row in rows)
					row.CheckEnabled = value;
			}
		}

		/// <summary>
		/// Item whose row's held format hover the 50 ms timer clears. That row's format button
		/// click sets it.
		/// </summary>
		private DownloadListItem itemToStop;


		/// <summary>
		/// Carries the index boxed as an object.
		/// </summary>
		public class IndexChangedEventArgs : EventArgs
		{
			object index;
			public object Index
			{
				get
				{
					return index;
				}
			}

			public IndexChangedEventArgs(int index)
			{
				this.index = index;
			}
		}

		/// <summary>
		/// Param holds what fits the action. It is null for plain actions and double clicks, the
		/// row index for clicks, selection changes and combo changes, and adjusted MouseEventArgs
		/// for right clicks.
		/// </summary>
		public class RowActionEventArgs : EventArgs
		{
			private ListItemActionType actionType;
			private DownloadListItem item;
			private object param;
			
			public ListItemActionType ActionType
			{
				get
				{
					return actionType;
				}
			}

			public DownloadListItem Item
			{
				get
				{
					return item;
				}
			}
			
			public object Param
			{
				get
				{
					return param;
				}
			}
			
			public RowActionEventArgs(ListItemActionType actionType, DownloadListItem item, object param)
			{
				this.actionType = actionType;
				this.item = item;
				this.param = param;
			}
		}
		
		/// <summary>
		/// Nothing here adds to CollectionBase's inner list. The indexer, enumerator, Count and
		/// lookups all read the owner's rows, so the collection always matches what is shown.
		/// </summary>
		public class DownloadListItemCollection : CollectionBase
		{
			private DownloadList owner;

			public DownloadListItemCollection(DownloadList owner)
			{
				this.owner = owner;
			}

			public DownloadListItem this[int index]
			{
				get
				{
					return owner.GetItem(index);
				}
			}

			/// <summary>
			/// Walks the live row list. That list must not change while it is being enumerated.
			/// </summary>
			public new IEnumerator<DownloadListItem> GetEnumerator()
			{
				foreach (DownloadListRow row in owner.rows)
					yield return row.ItemObject;
			}

			/// <summary>
			/// Matches by reference, not by Equals. An equal but distinct item object is not found,
			/// and when the same reference appears twice the first one wins.
			/// </summary>
			public int IndexOf(DownloadListItem item)
			{
				for (int i = 0; i < owner.rows.Count; i++)
				{
					if (object.ReferenceEquals(owner.rows[i].ItemObject, item))
						return i;
				}

				return -1;
			}

			/// <summary>
			/// Returns AddItem's result, which is always 0, not the new index.
			/// </summary>
			public int Insert(DownloadListItem item)
			{
				int i = owner.InsertItem(item);
				owner.SynchTabIndexes();
				return i;
			}

			public int Add(DownloadListItem item)
			{
				int i = owner.AddItem(item, true);
				owner.SynchTabIndexes();
				return i;
			}

			/// <summary>
			/// An item that is not in the list is skipped.
			/// </summary>
			public void Remove(DownloadListItem item)
			{
				int n = IndexOf(item);
				if (n != -1) owner.RemoveRow(n, true);
				owner.SynchTabIndexes();
			}

			/// <summary>
			/// Moves the item one place per step. For example, moving from index 1 to 3 calls
			/// MoveRow twice with +1. When newIndex equals the current index nothing moves. A
			/// target beyond the last index makes MoveRow throw partway through, after the earlier
			/// steps have already been applied.
			/// </summary>
			public void Move(int newIndex, DownloadListItem item)
			{
				int o = IndexOf(item);
				int di = newIndex > o ? +1 : -1;
				while (o != newIndex)
				{
					o += di;
					owner.MoveRow(item, di);
				}
				owner.SynchTabIndexes();
			}

			/// <summary>
			/// The offset must be +1 or -1; MoveRow throws otherwise.
			/// </summary>
			public void Move(DownloadListItem item, int offset)
			{
				owner.MoveRow(item, offset);
				owner.SynchTabIndexes();
			}

			public void RemoveAt(int index)
			{
				Remove(owner.rows[index].ItemObject);
				owner.SynchTabIndexes();
			}

			/// <summary>
			/// Removes the top row until none remain. Each removal also scrolls to the top and
			/// renumbers tab indexes.
			/// </summary>
			public void Clear()
			{
				while (Count > 0) Remove(this[0]);
			}

			/// <summary>
			/// Empties the caller's list as it goes. Each pass removes the listed item that
			/// currently has the highest index, so rows still waiting to be removed are never
			/// shifted. For example, items at indexes 1, 4 and 2 are removed in the order 4, 2, 1.
			/// Items not in the control are dropped from the list without effect. Layout stays
			/// suspended across the whole batch.
			/// </summary>
			public void Remove(IList<DownloadListItem> items)
			{
                if (items.Count==0)
                    return;

				owner.SuspendLayout();
				while (items.Count > 0)
				{
					DownloadListItem item = items[0];
					foreach (DownloadListItem item_ in items)
					{
						if (IndexOf(item_) > IndexOf(item))
							item = item_;
					}
					Remove(item);
					items.Remove(item);
				}
				owner.ResumeLayout();
                owner.SynchTabIndexes();
			}

			/// <summary>
			/// Hides CollectionBase.Count so that it reports the row count.
			/// </summary>
			public new int Count
			{
				get { return owner.GetRowCount(); }
			}

			public bool Contains(DownloadListItem item)
			{
				return IndexOf(item) != -1;
			}
		}

		/// <summary>
		/// Only Activated is acted on by the list and its rows.
		/// </summary>
		public enum ParentEvent { Activated, Deactivated, Unknown }
		
		/// <summary>
		/// Chooses the icons on a row's pause button and the action a click on that button reports.
		/// </summary>
		private enum RowProcessState { None, CanBeStarted, CanBePaused, OutputFolderCanBeOpened, CanBeStopped }

		/// <summary>
		/// One panel per item. It is built from the template and kept in step with the item through
		/// the item's field-update event.
		/// </summary>
		private sealed class DownloadListRow : Panel, ILoggable
		{
			private static Font CompleteFont = new Font("Arial", 8.6f, FontStyle.Regular);
			private static Font DateFont = new Font("Arial", 9f, FontStyle.Regular);
			
			private static Color NormalBackColor = Color.White;
			private static Color InvertedBackColor = Color.FromArgb(205, 226, 253);
			private static Color NormalTextColor = Color.Black;
			private static Color InvertedTextColor = Color.Black;
			private static Color CompleteColor = Color.FromArgb(187, 189, 191);
			private static Color DateColor = Color.FromArgb(128, 130, 133);

			private DownloadListItem item;
			private DownloadList owner;
			private bool selected;
			private bool focused;
			private bool checkingMode;
			/// <summary>
			/// The row's own copies of the template buttons. learnMoreButton and outputFolderButton
			/// are created on demand and stay null until the item first fails or completes.
			/// </summary>
			private IconButton pauseButton;
			private IconButton removeButton;
			private IconButton formatButton;
			private IconButton learnMoreButton;
			private IconButton outputFolderButton;
			
			private ThumbPictureBox thumbPictureBox;
			private PictureBox animationPictureBox;
			private ProgressBar progressBar;
			private CheckBox checkBox;
			
			/// <summary>
			/// Layout offsets in row coordinates, set once by InitDrawingDefaults according to
			/// CheckingMode.
			/// </summary>
			private int checkBoxLeft;
			private int urlLeft;
			private int urlTop;
			private int titleLeft;
			private int titleTop;
			private int statePictoLeft;
			private int stateTextLeft;
			private int stateCompleteTop;
			private int startButtonLeft;
			
			public int DBG_index { get; set; }
			/// <summary>
			/// When set, painting draws only the separator line.
			/// </summary>
			private bool suppressContentRendering;
			private bool drawFocusRectangle;
			
			/// <summary>
			/// Double buffering avoids flicker. Selectable and TabStop let Focus and Select, which
			/// clicks and ScrollToTop use, give the row keyboard focus.
			/// </summary>
			protected override void OnHandleCreated(EventArgs e)
			{
				SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
				SetStyle(ControlStyles.Selectable, true);
				TabStop = true;
				UpdateStyles();
				base.OnHandleCreated(e);
			}

			private RowProcessState processState = RowProcessState.None;
			private IDictionary<Control, int> originalPositions = new Dictionary<Control, int>();
			/// <summary>
			/// State icon images. The _s variants are drawn while the row is selected.
			/// </summary>
			private Image statePictoImage = Resources.DownloadingPicto;
			private Image statePictoImage_s = Resources.DownloadingPicto_s;
			private Image animationImage = Resources.EnqueuedAnimation;
			private Image animationImage_s = Resources.EnqueuedAnimation_s;
			
			/// <summary>
			/// The template must hold controls named removeButton, pauseButton and formatButton, a
			/// ThumbPictureBox named thumbPictureBox, and a ProgressBar, because later code uses
			/// them without null checks. The template's TextBox and Label match no branch and are
			/// not copied; the title and state texts are painted instead.
			/// </summary>
			public DownloadListRow(DownloadList owner, DownloadListItem item, Panel template, bool checkingMode)
			{
				AllowDrop = true;
				
				this.owner = owner;
				this.item = item;
				this.checkingMode = checkingMode;

				Font = owner.Font;
				ForeColor = owner.ForeColor;
				BackColor = template.BackColor;
				MouseClick += new MouseEventHandler(DownloadListRow_MouseClick);
				Size = new Size(template.Width, template.Height);
				// The row subscribes to the item here. Unadvise, which RemoveRow calls, is the
				// only place that detaches it.
				this.item.FieldUpdatedEventHandler += new EventHandler<FieldUpdatedEventArgs>(item_FieldUpdatedEventHandler);
				MouseDoubleClick += new MouseEventHandler(DownloadListRow_MouseDoubleClick);
				Paint += new PaintEventHandler(DownloadListRow_Paint);
			
				foreach (Control c in template.Controls)
				{
					Control cClone = null;
					if (c is IconButton)
					{
						IconButton b = c as IconButton;
						cClone = new IconButton();
						IconButton bClone = cClone as IconButton;
						// Cloned buttons are wired up by the template control's Name. An
						// IconButton with any other name is copied but gets no click handler.
						switch (c.Name)
						{
							case "removeButton":
								removeButton = bClone;
								removeButton.Click += new EventHandler(removeButton_Click);
								// In checking mode the remove button is disabled here and also
								// hidden by AdjustControls.
								removeButton.Enabled = !checkingMode;
								break;
							
							case "pauseButton":
								pauseButton = bClone;
								pauseButton.Click += new EventHandler(pauseButton_Click);
								break;
							
							case "formatButton":
								formatButton = bClone;
								formatButton.Click += new EventHandler(formatButton_Click);
								break;
						}

						bClone.DrawDownInPressedState = b.DrawDownInPressedState;
						bClone.DrawFocusOnPressed = b.DrawFocusOnPressed;
						bClone.DrawButtonBackground = b.DrawButtonBackground;
						bClone.ButtonText = b.ButtonText;
						bClone.ImageNorm = b.ImageNorm;
						bClone.ImageOver = b.ImageOver;
						bClone.ImageDown = b.ImageDown;
						bClone.ImageNormA = b.ImageNormA;
						bClone.ImageOverA = b.ImageOverA;
						bClone.ImageDownA = b.ImageDownA;
						bClone.AlternateState = (c as IconButton).AlternateState;
						bClone.Padding = (c as IconButton).Padding;
						bClone.ImageSize = b.ImageSize;
						bClone.ImageAlign = b.ImageAlign;
						bClone.Margin = b.Margin;
						bClone.HoverColor = b.HoverColor;
						bClone.DrawComboButton = b.DrawComboButton;
						bClone.TextHOffset = b.TextHOffset;
						bClone.TextAlign = b.TextAlign;
						bClone.TextImageRelation = b.TextImageRelation;
						bClone.TextShadowColor = b.TextShadowColor;
						bClone.TextHighlightColor = b.TextHighlightColor;
						bClone.HighlightColor = b.HighlightColor;
						bClone.PersistentHover = b.PersistentHover;
						bClone.AutoSize = b.AutoSize;
					}
					else if (c is BitmapButton)
					{
						cClone = new BitmapButton();
						BitmapButton bb = c as BitmapButton;
						BitmapButton bbClone = cClone as BitmapButton;
						
						bbClone.Image = bb.Image;
						bbClone.ImageAlign = bb.ImageAlign;
						bbClone.FlatStyle = bb.FlatStyle;
						bbClone.FlatAppearance.BorderSize = bb.FlatAppearance.BorderSize;
						bbClone.FlatAppearance.BorderColor = bb.FlatAppearance.BorderColor;
						bbClone.TextImageRelation = bb.TextImageRelation;
						bbClone.Margin = bb.Margin;
						bbClone.FocusRectangleEnabled = bb.FocusRectangleEnabled;
						bbClone.ImageNormal = bb.ImageNormal;
						bbClone.ImagePressed = bb.ImagePressed;
						bbClone.ImageMouseOver = bb.ImageMouseOver;
						bbClone.OffsetPressedContent = bb.OffsetPressedContent;
					}
					else if (c is ThumbPictureBox)
					{
						cClone = new ThumbPictureBox();
						switch (c.Name)
						{
							case "thumbPictureBox":
								thumbPictureBox = cClone as ThumbPictureBox;
								thumbPictureBox.Size = (c as ThumbPictureBox).Size;
								thumbPictureBox.TabStop = (c as ThumbPictureBox).TabStop;
								thumbPictureBox.Click += new EventHandler(control_Click);
								break;
						}
					}
					else if (c is ProgressBar)
					{
						cClone = new ProgressBar();
						progressBar = cClone as ProgressBar;
						progressBar.Click += new EventHandler(control_Click);
					}
		
					// Common properties, including location and size, are copied for every cloned
					// control, so each row mirrors the template's layout.
					if (cClone != null)
					{
						cClone.Name = c.Name;
						
						Controls.Add(cClone);
						cClone.ForeColor = c.ForeColor;
						cClone.BackColor = c.BackColor;
						cClone.Location = c.Location;
						cClone.Visible = c.Visible;
						cClone.Size = c.Size;
						cClone.Font = c.Font;
						cClone.Text = c.Text;
					}
				}

				// init positions
				InitDrawingDefaults();

				// The steps depend on their order. InitDrawingDefaults reads the cloned format
				// button's position, the check box uses the offsets it sets, AdjustControls needs
				// the check box, and UpdateRow needs all of them.
				checkBox = new CheckBox();
				checkBox.Name = "checkBox";
				checkBox.Location = new Point(checkBoxLeft, urlTop);
				checkBox.Size = new Size(13, 15);
				checkBox.Click += new EventHandler(checkBox_Click);
				Controls.Add(checkBox);
				
				AdjustControls();
				InitAnimationPictureBox();
				UpdateRow();
			}

			private ILogWriter log = null;

			public void SetLogger(ILogWriter log)
			{
				this.log = log;
			}

			/// <summary>
			/// Initializes the animation picture box.
			/// </summary>
			private void InitAnimationPictureBox()
			{
				// Starts as a hidden 16 by 16 box at the state icon column, one pixel above the
				// URL line. UpdateAnimation later replaces it.
				animationPictureBox = new PictureBox();
				animationPictureBox.Name = "animationPictureBox";
				Controls.Add(animationPictureBox);
				animationPictureBox.BackColor = BackColor;
				animationPictureBox.Location = new Point(statePictoLeft, urlTop - 1);
				animationPictureBox.Visible = false;
				animationPictureBox.Size = new Size(16, 16);
				animationPictureBox.Click += new EventHandler(control_Click);
			}

			public DownloadListItem ItemObject
			{
				get
				{
					return item;
				}
			}

			/// <summary>
			/// Runs in full on every set, even when the value is unchanged. It swaps the
			/// background, switches buttons to their alternate images, picks the selected or normal
			/// animation, and repaints at once through UpdateMarker.
			/// </summary>
			public bool SelectedState
			{
				get
				{
					return selected;
				}
				set
				{
					selected = value;
					BackColor = value ? InvertedBackColor : NormalBackColor;
					BackgroundImage = value ? Resources.RowBack_s : null;
					
					if (outputFolderButton != null)
						outputFolderButton.AlternateState = value;
					pauseButton.AlternateState = value;
					removeButton.AlternateState = value;
					if (learnMoreButton != null)
					{
						learnMoreButton.AlternateState = value;
						learnMoreButton.AdjustOnBackgroundChange(false);
					}
					
					formatButton.AdjustOnBackgroundChange(false);
					if (outputFolderButton != null)
						outputFolderButton.AdjustOnBackgroundChange(false);
					pauseButton.AdjustOnBackgroundChange(false);
					removeButton.AdjustOnBackgroundChange(false);
					animationPictureBox.AdjustOnBackgroundChange(false);
					
					UpdateAnimation();
					UpdateMarker();
				}
			}

			/// <summary>
			/// Reads and writes the check box, which every row has even when it is hidden outside
			/// checking mode.
			/// </summary>
			public bool Checked
			{
				get
				{
					return checkBox.Checked;
				}
				set
				{
					checkBox.Checked = value;
				}
			}

			public bool CheckEnabled
			{
				get
				{
					return checkBox.Enabled;
				}
				set
				{
					checkBox.Enabled = value;
				}
			}

			public bool DrawFocusRectangle
			{
				get { return drawFocusRectangle; }
				set { drawFocusRectangle = value; }
			}

			/// <summary>
			/// Hides the animation box while suppressed. When suppression ends, the box shows again
			/// only for Checking, Processing and Enqueued, the states that have an animation.
			/// </summary>
			public bool SuppressContentRendering
			{
				get
				{
					return suppressContentRendering;
				}
				set
				{
					suppressContentRendering = value;
					animationPictureBox.Visible = !value && (item.State == DownloadListItem.ItemState.Checking || item.State == DownloadListItem.ItemState.Processing || item.State == DownloadListItem.ItemState.Enqueued);
				}
			}

			/// <summary>
			/// Refresh repaints synchronously, so each focus change is drawn at once.
			/// </summary>
			public bool FocusedState
			{
				get
				{
					return focused;
				}
				set
				{
					focused = value;
					Refresh();
				}
			}

			/// <summary>
			/// X is the format button's left edge, which is also its X in the list because rows sit
			/// at X 0. Y is the row's Top plus the button's bottom. For example, a row at 120 with
			/// the template's button bottom of 51 gives 171.
			/// </summary>
			public Point SpecialPoint
			{
				get
				{
					return new Point(formatButton.Left, Top + formatButton.Bottom);
				}
			}
			
			/// <summary>
			/// Assumes the row's parent is a DownloadList.
			/// </summary>
			public int Index
			{
				get
				{
					var list = Parent as DownloadList;
					return list.Items.IndexOf(item);
				}
			}

			/// <summary>
			/// A new delegate for the same method and target compares equal, so this removes the
			/// handler added in the constructor.
			/// </summary>
			public void Unadvise()
			{
				item.FieldUpdatedEventHandler -= new EventHandler<FieldUpdatedEventArgs>(item_FieldUpdatedEventHandler);
			}

			/// <summary>
			/// Created on first use and reused for direct drawing by UpdateMarker. It is disposed
			/// with the row.
			/// </summary>
			private Graphics graphics = null;

			protected override void Dispose(bool disposing)
			{
				if (disposing && graphics != null)
					graphics.Dispose();
				base.Dispose(disposing);
			}
			
			private Graphics GetGraphics()
			{
				if (graphics == null)
					graphics = CreateGraphics();
				return graphics;
			}

			/// <summary>
			/// Checking shows the URL. Failed shows a red failure message and puts the URL in the
			/// title line. Completed and Cancelled show their word plus the item's Status. Other
			/// states show the title. Text widths end before the state icon column. UpdateMarker
			/// also calls this handler directly with the cached Graphics.
			/// </summary>
			private void DownloadListRow_Paint(object sender, PaintEventArgs e)
			{
				// This is the same separator line that full painting draws last.
				if (suppressContentRendering)
				{
					e.Graphics.DrawLine(Pens.LightGray, 0, Height - 1, Width, Height - 1);
					return;
				}
					
				if ((item.State == DownloadListItem.ItemState.Checking || item.State == DownloadListItem.ItemState.Enqueued || item.State == DownloadListItem.ItemState.Processing) )
					animationPictureBox.AdjustOnBackgroundChange(true);

				Color urlColor = Color.FromArgb(190, 30, 45); 
				e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
				
				if (item.State == DownloadListItem.ItemState.Checking)
				{
					TextRenderer.DrawText(e.Graphics, item.Url, Font, new Rectangle(urlLeft, urlTop, statePictoLeft - urlLeft - 21, 20), SelectedState ? InvertedTextColor : NormalTextColor, Color.Transparent, TextFormatFlags.EndEllipsis);
				}
				else 
				if (item.State == DownloadListItem.ItemState.Failed)
				{
					TextRenderer.DrawText(e.Graphics, CommonData.DownloadFailed + ": " +item.Status, Font, new Point(urlLeft, titleTop + 18), urlColor);
				}
				else
				if (item.State == DownloadListItem.ItemState.Completed)
				{
					TextRenderer.DrawText( e.Graphics, CommonData.Complete, CompleteFont, new Point(stateTextLeft, stateCompleteTop), SelectedState ? InvertedTextColor : CompleteColor);
				}
				else
				if (item.State == DownloadListItem.ItemState.Cancelled)
				{
					TextRenderer.DrawText(e.Graphics, AlnoZa.Utils.FormattingFunctions.TransformCapitalize(CommonData.Cancelled, true), CompleteFont, new Point(stateTextLeft, titleTop), SelectedState ? Color.Silver : CompleteColor);
				}

				bool showTitle = ! (item.State == DownloadListItem.ItemState.Checking || item.State == DownloadListItem.ItemState.Failed);
				// The title width stops 23 px short of the state icon. Outside checking mode the
				// template puts the format button at 95, so titleLeft is 99 and the width is 511 -
				// 99 - 23 = 389.
				if (showTitle)
					TextRenderer.DrawText(e.Graphics, item.Title, Font, new Rectangle(titleLeft, titleTop, statePictoLeft -titleLeft - 23, 20), item.State == DownloadListItem.ItemState.Cancelled ? CompleteColor : SelectedState ? InvertedTextColor : NormalTextColor, Color.Transparent, TextFormatFlags.EndEllipsis);
				else
				if (item.State == DownloadListItem.ItemState.Failed)
					TextRenderer.DrawText(e.Graphics, item.Url, Font, new Rectangle(urlLeft, titleTop, statePictoLeft - urlLeft - 1, 20), SelectedState ? InvertedTextColor : NormalTextColor, Color.Transparent, TextFormatFlags.EndEllipsis);
				
				if (item.State == DownloadListItem.ItemState.Completed || item.State == DownloadListItem.ItemState.Cancelled)
					TextRenderer.DrawText(e.Graphics, item.Status, CompleteFont, new Point(stateTextLeft, 30), DateColor);
				
				string statusStatus = item.GetStatusString();
				// && binds tighter than ||. Paused and Enqueued therefore show the status only for
				// Multiple items, while Processing, Ready and Checking always show it.
				if (item.State == DownloadListItem.ItemState.Processing || item.State == DownloadListItem.ItemState.Ready ||
				    item.State == DownloadListItem.ItemState.Checking || (item.State == DownloadListItem.ItemState.Paused || item.State == DownloadListItem.ItemState.Enqueued) && item.Kind == DownloadListItem.ItemKind.Multiple)
				TextRenderer.DrawText(e.Graphics, statusStatus, CompleteFont, new Point(stateTextLeft, urlTop), SelectedState ? InvertedTextColor : NormalTextColor);
				
				e.Graphics.DrawLine(Pens.LightGray, 0, Height - 1, Width - 1, Height - 1);
				
				// Here the focus rectangle needs DrawFocusRectangle. UpdateMarker separately draws
				// a whole-row rectangle for any focused row.
				if (focused && drawFocusRectangle)
					ControlPaint.DrawFocusRectangle(e.Graphics, new Rectangle(new Point(4, 1), new Size(Width - 4, Height - 1)));

				if (ShallFormatButtonBeVisible())
					formatButton.AdjustOnBackgroundChange(true);
				
				if (!checkingMode && ShallPauseButtonBeVisible())
					pauseButton.AdjustOnBackgroundChange(true);
				
				if (!checkingMode)
					removeButton.AdjustOnBackgroundChange(true);
				
				if (item.State == DownloadListItem.ItemState.Completed && outputFolderButton != null)
					outputFolderButton.AdjustOnBackgroundChange(true);
				
				if (learnMoreButton != null)
					learnMoreButton.AdjustOnBackgroundChange(true);
				
				// The icon is centred vertically; a row 60 high and an icon 20 high put it at y
				// 20. The normal image's height is used for both variants.
				if (statePictoImage != null)
					e.Graphics.DrawImage(SelectedState ? statePictoImage_s : statePictoImage, statePictoLeft, (Height - statePictoImage.Height) / 2);
			}
			/// <summary>
			/// Checking mode moves the URL 4 px right and the state column 62 px right.
			/// statePictoLeft becomes 573 and stateTextLeft 599, instead of 511 and 537. titleLeft
			/// reads formatButton, which must already be cloned.
			/// </summary>
			private void InitDrawingDefaults()
			{
				checkBoxLeft = 14;
				urlLeft = !checkingMode ? 26 : 30;
				urlTop = 23;
				titleLeft = !checkingMode ? formatButton.Left + 4 : 119;
				titleTop = 12;
				statePictoLeft = 511 + (checkingMode ? 62 : 0);
				stateTextLeft = statePictoLeft + 26;
				stateCompleteTop = 11;
				startButtonLeft = 683;
			}

			/// <summary>
			/// In checking mode the format button moves to 115 (titleLeft 119 minus 4), and the
			/// pause and remove buttons are hidden while the check box shows. The thumbnail and
			/// progress bar also shift right, and the progress bar narrows to 109.
			/// </summary>
			private void AdjustControls()
			{
			if (checkingMode)
					formatButton.Left = titleLeft - 4;
				
				pauseButton.Visible = !checkingMode;

				removeButton.Visible = !checkingMode;
				checkBox.Visible = checkingMode;
			
				thumbPictureBox.Left = !checkingMode ? 18 : 37;
				progressBar.Left = !checkingMode ? 536 : 603;
				progressBar.Width = !checkingMode ? 133 : 109;
			}
			
			/// <summary>
			/// Paints immediately through the cached Graphics instead of waiting for a paint
			/// message. Rows in checking mode skip this and rely on normal invalidation.
			/// </summary>
			private void UpdateMarker()
			{
				if (checkingMode)
					return;

				DownloadListRow_Paint(this, new PaintEventArgs(GetGraphics(), ClientRectangle));
				
				if (focused)
					ControlPaint.DrawFocusRectangle(GetGraphics(), new Rectangle(new Point(0, 0), new Size(Width, Height)));
				
			}

			/// <summary>
			/// Hidden in checking mode and for the Checking, Inactive, Completed, Cancelled and
			/// Failed states. Any other state shows it.
			/// </summary>
			private bool ShallPauseButtonBeVisible()
			{
				return !checkingMode && (item.State != DownloadListItem.ItemState.Checking) &&
					(item.State != DownloadListItem.ItemState.Inactive) && (item.State != DownloadListItem.ItemState.Completed) &&
						(item.State != DownloadListItem.ItemState.Cancelled) && (item.State != DownloadListItem.ItemState.Failed);
			}

			/// <summary>
			/// Hidden only for the Checking, Inactive and Failed states.
			/// </summary>
			private bool ShallFormatButtonBeVisible()
			{
				return (item.State != DownloadListItem.ItemState.Checking) && (item.State != DownloadListItem.ItemState.Inactive) && (item.State != DownloadListItem.ItemState.Failed);
			}

			/// <summary>
			/// Recomputes which controls show for the current state, the pause button's role and
			/// icons, the state icon and the animation, then repaints. Buttons created on demand
			/// here are kept afterwards and only hidden when the state moves away: learn more on
			/// the first failure, output folder on the first completion.
			/// </summary>
			private void UpdateOnStateChange()
			{
				bool multiple = (item.Kind != DownloadListItem.ItemKind.Single);

				thumbPictureBox.Visible = item.State != DownloadListItem.ItemState.Checking && item.State != DownloadListItem.ItemState.Failed;
				UpdateControlsForField(DownloadListItem.FieldType.Duration);
				// Shown only for single items in the Downloading, Converting, Paused or Enqueued
				// states.
				progressBar.Visible = !multiple && (((item.State == DownloadListItem.ItemState.Downloading) || (item.State == DownloadListItem.ItemState.Converting)) || (item.State == DownloadListItem.ItemState.Paused) || (item.State == DownloadListItem.ItemState.Enqueued));
				
				pauseButton.Visible = ShallPauseButtonBeVisible();
				
				if ((learnMoreButton == null) && item.State == DownloadListItem.ItemState.Failed)
					CreateLearnMoreButton();
				
				if (learnMoreButton != null)
					learnMoreButton.Visible = item.State == DownloadListItem.ItemState.Failed;
				
				formatButton.Visible = ShallFormatButtonBeVisible();
				
				UpdateFormatButton();

				// These gray colors stay in place if the state later changes.
				if (item.State == DownloadListItem.ItemState.Completed)
				{
					formatButton.ForeColor = Color.Gray;
					formatButton.HoverColor = Color.Silver;
				}
				
				animationImage = null;
				switch (item.State)
				{
					case DownloadListItem.ItemState.Inactive:
						ProcessState = RowProcessState.None;
						break;
					case DownloadListItem.ItemState.Checking:
						ProcessState = RowProcessState.None;
						break;
					case DownloadListItem.ItemState.Ready:
						ProcessState = RowProcessState.CanBeStarted;
						break;
					case DownloadListItem.ItemState.Downloading:
						ProcessState = RowProcessState.CanBePaused;
						break;
					case DownloadListItem.ItemState.Converting:
						ProcessState = RowProcessState.CanBeStopped;
						break;
					case DownloadListItem.ItemState.Processing:
						ProcessState = RowProcessState.CanBePaused;
						UpdateControlsForField(DownloadListItem.FieldType.Duration);
						break;
					case DownloadListItem.ItemState.Enqueued:
						ProcessState = RowProcessState.CanBePaused;
						break;
					case DownloadListItem.ItemState.Failed:
						ProcessState = RowProcessState.None;
						break;
					case DownloadListItem.ItemState.Cancelled:
						ProcessState = RowProcessState.None;
						break;
					case DownloadListItem.ItemState.Completed:
						ProcessState = RowProcessState.OutputFolderCanBeOpened;
						if (outputFolderButton == null)
							CreateOutputFolderButton();
						break;
					case DownloadListItem.ItemState.Paused:
						ProcessState = RowProcessState.CanBeStarted;
						break;
				}
				
				if (outputFolderButton != null)
				{
					outputFolderButton.AlternateState = SelectedState;
					outputFolderButton.Visible = (item.State == DownloadListItem.ItemState.Completed);
				}
				
				SetPictoImageAccordingToState();
				UpdateAnimation();
				UpdateMarker();
				Invalidate();
			}

			/// <summary>
			/// Outside checking mode it sits at 683, the pause button's template position, which is
			/// free because the pause button hides for Completed. In checking mode it takes the
			/// state icon column. It is centred vertically in the row.
			/// </summary>
			private void CreateOutputFolderButton()
			{
				outputFolderButton = new IconButton();
				outputFolderButton.ImageNorm = Resources.OutputFolder_norm;
				outputFolderButton.ImageNormA = Resources.OutputFolder_norm_s;
				
				outputFolderButton.ImageOver = Resources.OutputFolder_over;
				outputFolderButton.ImageOverA = Resources.OutputFolder_over_s;
				
				outputFolderButton.ImageDown = Resources.OutputFolder_down;
				outputFolderButton.ImageDownA = Resources.OutputFolder_down_s;
				
				outputFolderButton.ImageSize = Resources.OutputFolder_norm.Size;
				outputFolderButton.Size = Resources.OutputFolder_norm.Size;
				
				outputFolderButton.Left = !checkingMode ? startButtonLeft : statePictoLeft;
				outputFolderButton.Top = Height / 2 - outputFolderButton.Height / 2;
				outputFolderButton.Click += new EventHandler(outputFolderButton_Click);
				Controls.Add(outputFolderButton);
			}


			/// <summary>
			/// Placed in the state icon column, centred vertically and one pixel lower. AutoSize
			/// lets it widen to fit its text, which sits before the icon.
			/// </summary>
			private void CreateLearnMoreButton()
			{
				if (learnMoreButton == null)
				{
					learnMoreButton = new IconButton();
					learnMoreButton.Name = "learnMoreButton";
					learnMoreButton.Click +=new EventHandler(learnMoreButton_Click);
					
					learnMoreButton.ForeColor = Color.FromArgb(89, 160, 212);
					learnMoreButton.Font = new Font("Arial", 9, FontStyle.Underline);
					
					learnMoreButton.ImageNorm = Resources.LearnMore_norm;
					learnMoreButton.ImageOver = Resources.LearnMore_over;
					learnMoreButton.ImageDown = Resources.LearnMore_down;
					
					learnMoreButton.ImageNormA = Resources.LearnMore_norm_s;
					learnMoreButton.ImageOverA = Resources.LearnMore_over_s;
					learnMoreButton.ImageDownA = Resources.LearnMore_down_s;
					
					learnMoreButton.ImageSize = Resources.LearnMore_norm.Size;
					learnMoreButton.Height = learnMoreButton.ImageSize.Height;
					learnMoreButton.Left = statePictoLeft ;
					learnMoreButton.Top = (Height - learnMoreButton.Height) / 2 + 1;
					
					learnMoreButton.TextImageRelation = TextImageRelation.TextBeforeImage;
					
					learnMoreButton.DrawDownInPressedState = true;
					learnMoreButton.AutoSize = true;
					learnMoreButton.Padding = new Padding(0, 0, 0, 0);
					learnMoreButton.ButtonText = CommonData.LearnMore;
					Controls.Add(learnMoreButton);
				}
			}

			/// <summary>
			/// Makes this row the only selected and focused one first, so the reported action
			/// matches the visible selection.
			/// </summary>
			private void outputFolderButton_Click(object sender, EventArgs e)
			{
				owner.SelectItem(item);
				
				owner.OnRowAction(this, ListItemActionType.OutputFolderButtonClicked);
				Refresh();
			}
			
			/// <summary>
			/// States without a case, such as Checking, Processing, Enqueued, Failed and Inactive,
			/// get no icon. Only the normal image is cleared, and Paint draws nothing while it is
			/// null. Converting also switches the pause button to Stop here.
			/// </summary>
			private void SetPictoImageAccordingToState()
			{
				switch (item.State)
				{
					case DownloadListItem.ItemState.Ready:
						statePictoImage = Resources.ReadyToDownloadPicto;
						statePictoImage_s = Resources.ReadyToDownloadPicto_s;
						break;
					case DownloadListItem.ItemState.Downloading:
						statePictoImage = Resources.DownloadingPicto;
						statePictoImage_s = Resources.DownloadingPicto_s;
						break;
					case DownloadListItem.ItemState.Converting:
						ProcessState = RowProcessState.CanBeStopped;
						statePictoImage = Resources.ConvertingPicto;
						statePictoImage_s = Resources.ConvertingPicto_s;
						break;
					case DownloadListItem.ItemState.Paused:
						statePictoImage = Resources.PausedPicto;
						statePictoImage_s = Resources.PausedPicto_s;
						break;
					case DownloadListItem.ItemState.Cancelled:
						statePictoImage = Resources.CancelledPicto;
						statePictoImage_s = Resources.CancelledPicto_s;
						break;
					case DownloadListItem.ItemState.Completed:
						statePictoImage = Resources.DownloadCompletePicto;
						statePictoImage_s = Resources.DownloadCompletePicto_s;
						break;
					default:
						statePictoImage = null;
						break;
				}
			}

			private void UpdateDuration()
			{
				thumbPictureBox.Time = item.Duration;
			}

			/// <summary>
			/// Field types without a case are ignored.
			/// </summary>
			private void UpdateControlsForField(DownloadListItem.FieldType fieldType)
			{
				switch (fieldType)
				{
					case DownloadListItem.FieldType.Image:
						if (item.Image != null)
							thumbPictureBox.Image = GraphicsUtils.AdjustYouTubeThumbnail(item.Image);
						else
						{
							thumbPictureBox.Image = Resources.NoImage;
						}
						break;
					case DownloadListItem.FieldType.Duration:
						UpdateDuration();
						break;
					case DownloadListItem.FieldType.Progress:
						// The value must lie in the bar's range, which is 0 to 100 for this newly
						// created bar. ProgressBar.Value throws outside its range.
						progressBar.Value = (int)item.Progress;
						break;
					case DownloadListItem.FieldType.Status:
						UpdateFormatButton();
						break;
					case DownloadListItem.FieldType.DownloadedSize:
					case DownloadListItem.FieldType.DownloadRate:
						UpdateFormatButton();
						break;
					case DownloadListItem.FieldType.SelectedFormat:
						UpdateFormatButton();
						break;
					case DownloadListItem.FieldType.Title:
						Invalidate();
						break;
					case DownloadListItem.FieldType.State:
						UpdateOnStateChange();
						break;
					case DownloadListItem.FieldType.SplitStatus:
						Invalidate();
						break;
					case DownloadListItem.FieldType.VideoCount:
						UpdateFormatButton();
						break;
					case DownloadListItem.FieldType.CheckedVideoCount:
						UpdateFormatButton();
						break;
				}
			}

			/// <summary>
			/// Builds the button label. A playlist gives "Playlist: 12 videos" when all are checked
			/// and "Playlist: 5 of 12 videos" otherwise. A single video gives "Quality: " plus the
			/// selected format. " | " and the estimated size follow when one is known. Icons are
			/// reassigned only when the kind changes.
			/// </summary>
			private void UpdateFormatButton()
			{
				bool multiple = item.IsMultiItem;
				Image image = multiple ? Resources.Playlist : Resources.SingleVideo;
				if (formatButton.ImageNorm != image)
					formatButton.ImageNorm = formatButton.ImageOver = formatButton.ImageDown = image;
				
				var sb = new System.Text.StringBuilder();
				if (multiple)
				{
					if (item.CheckedVideoCount == item.VideoCount)
						sb.AppendFormat("Playlist: {0} videos", item.VideoCount);
					else
						sb.AppendFormat("Playlist: {0} of {1} videos", item.CheckedVideoCount, item.VideoCount);
				}
				else
					sb.AppendFormat("Quality: {0}", item.SelectedFormat);
				
				if (!string.IsNullOrEmpty(item.EstimatedSize))
					sb.AppendFormat(" | {0}", item.EstimatedSize);
				
				formatButton.ButtonText = sb.ToString();
			}

			/// <summary>
			/// The State field already calls UpdateOnStateChange. For any state other than
			/// Inactive, that refresh therefore runs a second time at the end, after the title and
			/// video count.
			/// </summary>
			private void UpdateRow()
			{
				UpdateControlsForField(DownloadListItem.FieldType.Image);
				UpdateControlsForField(DownloadListItem.FieldType.Duration);
				UpdateControlsForField(DownloadListItem.FieldType.Status);
				UpdateControlsForField(DownloadListItem.FieldType.Progress);
				UpdateControlsForField(DownloadListItem.FieldType.DownloadedSize);
				UpdateControlsForField(DownloadListItem.FieldType.SelectedFormat);
				UpdateControlsForField(DownloadListItem.FieldType.State);
				UpdateControlsForField(DownloadListItem.FieldType.Title);
				UpdateControlsForField(DownloadListItem.FieldType.VideoCount);
				
				if (item.State != DownloadListItem.ItemState.Inactive)
					UpdateOnStateChange();
			}

			/// <summary>
			/// Puts in a fresh PictureBox rather than changing the Image on the old one; the old
			/// box is unhooked, removed and disposed. The new box is sized to the animation. An
			/// animation 16 high sits at the state icon column and keeps the old Top. Other sizes
			/// are centred vertically and centred horizontally against CheckAnimation's width; a 24
			/// wide animation against a 16 wide CheckAnimation gets Left = statePictoLeft - 4. With
			/// no animation, the box keeps its default size and the old location.
			/// </summary>
			private void CreateNewAnimationPictureBox(Image currentStateAnimation)
			{
				PictureBox oldBox = animationPictureBox;
				oldBox.Visible = false;
				oldBox.Click -= new EventHandler(control_Click);
				
				animationPictureBox = new PictureBox();
				animationPictureBox.Location = oldBox.Location;
				animationPictureBox.Click += new EventHandler(control_Click);
				// oldBox was hidden just above, so the new box always starts hidden. The row's next
				// paint (DownloadListRow_Paint) shows it in the animated states.
				animationPictureBox.Visible = oldBox.Visible;
				Controls.Add(animationPictureBox);
				
				if (currentStateAnimation != null)
				{
					animationPictureBox.Image = currentStateAnimation;
					animationPictureBox.Size = currentStateAnimation.Size;
					
					if (animationPictureBox.Height != 16)
					{
						animationPictureBox.Top = (Height - animationPictureBox.Height) / 2;
						animationPictureBox.Left = statePictoLeft - (animationPictureBox.Width - Resources.CheckAnimation.Width) / 2;
					}
					else
						animationPictureBox.Left = statePictoLeft;
				}
				
				Controls.Remove(oldBox);
				oldBox.Dispose();
				oldBox = null;
			}

			/// <summary>
			/// Converting has no animation and falls through to null, as do all other unlisted
			/// states.
			/// </summary>
			private Image GetCurrentStateAnimation()
			{
				switch (item.State)
				{
					case DownloadListItem.ItemState.Checking: return SelectedState ? Resources.CheckAnimation_s : Resources.CheckAnimation;
					case DownloadListItem.ItemState.Processing: return SelectedState ? Resources.ProcessingAnimation_s : Resources.ProcessingAnimation;
					case DownloadListItem.ItemState.Enqueued: return SelectedState ? Resources.EnqueuedAnimation_s : Resources.EnqueuedAnimation;
					case DownloadListItem.ItemState.Converting: break;
				}
				return null;
			}

			/// <summary>
			/// Rebuilds the box only when the wanted image differs from the current one. When both
			/// are null, nothing happens.
			/// </summary>
			private void UpdateAnimation()
			{
				Image currentAnimation = GetCurrentStateAnimation();
				if (animationPictureBox != null && animationPictureBox.Image == currentAnimation)
					return;
				CreateNewAnimationPictureBox(currentAnimation);
			}
			
			/// <summary>
			/// Returns true only when it cleared a held hover, which is the signal for the list's
			/// timer to stop.
			/// </summary>
			public bool ResetFormatsHoverState()
			{
				if (formatButton.PersistentHover)
				{
					formatButton.PersistentHover = false;
					Refresh();
					return true;
				}
				return false;
			}

			/// <summary>
			/// A right click on a selected row is treated as a Shift click. The selection then
			/// becomes the range from the focused row to the clicked one, instead of just the
			/// clicked row. Focus is taken only when the sender is a Panel, such as the row itself.
			/// Clicks relayed from a PictureBox or the progress bar pass that control as sender and
			/// leave focus where it was.
			/// </summary>
			private void DownloadListRow_MouseClick(object sender, MouseEventArgs e)
			{
				bool shiftPressed = (Control.ModifierKeys & Keys.Shift) != 0;
				if ((e.Button == MouseButtons.Right) && this.SelectedState)
					shiftPressed = true;
				
				owner.OnRowClick(this, shiftPressed, (Control.ModifierKeys & Keys.Control) != 0, e);
				Panel control = sender as Panel;
				
				if (control == null)
					return;
				
				Focus();
			}

			private void DownloadListRow_MouseDoubleClick(object sender, MouseEventArgs e)
			{
				owner.OnRowDoubleClick(this);
			}

			/// <summary>
			/// Raised on each click; read Checked to get the new value.
			/// </summary>
			private void checkBox_Click(object sender, EventArgs e)
			{
				owner.OnRowAction(this, ListItemActionType.CheckClicked);
			}

			private void pauseButton_Click(object sender, EventArgs e)
			{
				// The synthetic left click first selects and focuses this row, so the action that
				// follows is reported against the row the user sees selected. A row that is already
				// the only selected one is left so, as the click would toggle it off.
				if (!SelectedState || owner.SelectedIndices.Count != 1)
					DownloadListRow_MouseClick(sender, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
				// None and OutputFolderCanBeOpened fall back to PauseButtonClicked.
				ListItemActionType action = ListItemActionType.PauseButtonClicked;
				if (ProcessState == RowProcessState.CanBeStopped)
					action = ListItemActionType.StopButtonClicked;
				else
				if (ProcessState == RowProcessState.CanBeStarted)
					action = ListItemActionType.StartButtonClicked;
				else
				if (ProcessState == RowProcessState.CanBePaused)
					action = ListItemActionType.PauseButtonClicked;
				owner.OnRowAction(this, action);
			}
			
			/// <summary>
			/// Turns a click on a child control into a plain left click on the row, so the
			/// thumbnail, animation and progress bar select the row just as the row body does.
			/// </summary>
			private void control_Click(object sender, EventArgs e)
			{
				DownloadListRow_MouseClick(sender, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
			}

			/// <summary>
			/// Uses the same pre-selection as the pause button, then reports the remove.
			/// </summary>
			private void removeButton_Click(object sender, EventArgs e)
			{
				if (!SelectedState || owner.SelectedIndices.Count != 1)
					DownloadListRow_MouseClick(sender, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
				owner.OnRowAction(this, ListItemActionType.RemoveButtonClicked);
			}

			/// <summary>
			/// The hover is held before the action is raised, so it stays drawn while RowAction
			/// handlers run. The timer is restarted only after they return, and its next tick 50 ms
			/// later clears the hover.
			/// </summary>
			private void formatButton_Click(object sender, EventArgs e)
			{
				formatButton.PersistentHover = true;
				if (!SelectedState || owner.SelectedIndices.Count != 1)
					DownloadListRow_MouseClick(sender, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
				
				owner.OnRowAction(this, ListItemActionType.FormatButtonClicked);
				
				formatButton.HighlightColor = Color.Transparent;
				(Parent as DownloadList).itemToStop = ItemObject;
				(Parent as DownloadList).timer.Stop();
				(Parent as DownloadList).timer.Start();
			}
			
			private void learnMoreButton_Click(object sender, EventArgs e)
			{
				if (!SelectedState || owner.SelectedIndices.Count != 1)
					DownloadListRow_MouseClick(sender, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
				owner.OnRowAction(this, ListItemActionType.LearnMoreButtonClicked);
			}

			/// <summary>
			/// After the parent window is activated, a row whose format hover is still held
			/// repaints at once.
			/// </summary>
			public void NotifyParentEvent(ParentEvent eventKind)
			{
				switch (eventKind)
				{
					case ParentEvent.Activated:
						if (formatButton.PersistentHover)
						{
							Refresh();
						}
						break;
				}
			}
			
			/// <summary>
			/// The setter swaps the pause button's six images to match the new state. None leaves
			/// whatever images the button already has. OutputFolderCanBeOpened puts the same normal
			/// image in all six slots.
			/// </summary>
			private RowProcessState ProcessState
			{
				get
				{
					return processState;
				}
				set
				{
					switch (value)
					{
						case RowProcessState.CanBeStarted:
							pauseButton.ImageNorm = Resources.Start_norm;
							pauseButton.ImageOver = Resources.Start_over;
							pauseButton.ImageDown = Resources.Start_down;
							pauseButton.ImageNormA = Resources.Start_norm_s;
							pauseButton.ImageOverA = Resources.Start_over_s;
							pauseButton.ImageDownA = Resources.Start_down_s;
							break;
						
						case RowProcessState.CanBePaused:
							pauseButton.ImageNorm = Resources.Pause_norm;
							pauseButton.ImageOver = Resources.Pause_over;
							pauseButton.ImageDown = Resources.Pause_down;
							pauseButton.ImageNormA = Resources.Pause_norm_s;
							pauseButton.ImageOverA = Resources.Pause_over_s;
							pauseButton.ImageDownA = Resources.Pause_down_s;
							break;
						
						case RowProcessState.CanBeStopped:
							pauseButton.ImageNorm = Resources.Stop_norm;
							pauseButton.ImageOver = Resources.Stop_over;
							pauseButton.ImageDown = Resources.Stop_down;
							pauseButton.ImageNormA = Resources.Stop_norm_s;
							pauseButton.ImageOverA = Resources.Stop_over_s;
							pauseButton.ImageDownA = Resources.Stop_down_s;
							break;
						
						case RowProcessState.OutputFolderCanBeOpened:
							pauseButton.ImageNorm = Resources.OutputFolder_norm;
							pauseButton.ImageOver = Resources.OutputFolder_norm;
							pauseButton.ImageDown = Resources.OutputFolder_norm;
							pauseButton.ImageNormA = Resources.OutputFolder_norm;
							pauseButton.ImageOverA = Resources.OutputFolder_norm;
							pauseButton.ImageDownA = Resources.OutputFolder_norm;
							break;
					}
					
					processState = value;
				}
			}
			
			/// <summary>
			/// Single and any other unlisted kind give an empty string.
			/// </summary>
			private string GetItemKindName(DownloadListItem.ItemKind kind)
			{
				switch (kind)
				{
					case DownloadListItem.ItemKind.Multiple:
						return "Playlist";
					case DownloadListItem.ItemKind.Channel:
						return "Channel";
					default:
						return "";
				}
			}
			
			/// <summary>
			/// Routes each field update from the item to the matching refresh in
			/// UpdateControlsForField.
			/// </summary>
			private void item_FieldUpdatedEventHandler(object sender, FieldUpdatedEventArgs e)
			{
				UpdateControlsForField(e.FieldType);
			}
		}
	}
}
