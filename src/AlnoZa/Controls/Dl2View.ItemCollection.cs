/*
 * Provides two nested parts of the Dl2View control: a list of DliItem entries that keeps the owner
 * view's rows in step, and a panel that shows one row. The list changes its contents first and
 * then calls the owner (InsertUIPair, UpdateUIPairs or RefreshUIPair), so list order and row order
 * stay matched. Clear and SetItems change the list without calling the owner. The row panel
 * becomes focusable once its handle exists, claims Up and Down as input keys, and its key handler
 * forwards those keys and Delete to the owner. On dispose it detaches its update handler from the
 * item.
 */
namespace AlnoZa.Controls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using AlnoZa.Utils;
    using AlnoZa.Utils.WindowsRelatedTypes;

    public partial class Dl2View : UserControl, ILoggable
    {
        #region Event classes

        public partial class IndexChangedEventArgs : EventArgs
        {
        }

        #endregion

        #region Classes

        /// <summary>
        /// Entries live in CollectionBase's list; Add, Insert, Remove, RemoveAt, Swap and Move each
        /// call back into ownerView after the change.
        /// </summary>
        public class DliItemCollection : System.Collections.CollectionBase
        {
            /// <summary>
            /// Set once by the constructor and used by every notifying change, so a null owner
            /// makes those calls throw NullReferenceException.
            /// </summary>
            private Dl2View ownerView;

            public DliItemCollection(Dl2View owner)
            {
                InnerList.Clear();

                ownerView = owner;
            }

            public AlnoZa.Utils.DliItem this[int index]
            {
                // The "as" cast yields null for an entry that is not a DliItem, and an
                // out-of-range index throws from the list.
                get { return List[index] as AlnoZa.Utils.DliItem; }
            }

            public int IndexOf(AlnoZa.Utils.DliItem item)
            {
                return List.IndexOf(item);
            }

            public void Insert(AlnoZa.Utils.DliItem item)
            {
                // New items always go to the front: with [A,B], Insert(C) gives [C,A,B].
                List.Insert(0, item);

                ownerView.InsertUIPair(item);
            }

            public void Add(AlnoZa.Utils.DliItem item)
            {
                List.Add(item);

                ownerView.InsertUIPair(item);
            }

            public void Remove(AlnoZa.Utils.DliItem item, bool suppressNotification = false)
            {
                // Removing an absent item is a silent no-op with no notification.
                if (!Contains(item))
                    return;

                List.Remove(item);

                // With suppressNotification true the owner is not told, and the caller must
                // refresh the rows itself.
                if (!suppressNotification)
                    ownerView.UpdateUIPairs(item);
            }

            public void Swap(AlnoZa.Utils.DliItem item, int offset)
            {
                // The offset is signed: with [A,B,C], Swap(A,2) gives [C,B,A]. An absent item
                // gives index -1, and a target outside the list throws
                // ArgumentOutOfRangeException.
                int iOldIndex = List.IndexOf(item);
                object o = List[iOldIndex + offset];

                List[iOldIndex + offset] = List[iOldIndex];
                List[iOldIndex] = o;

                ownerView.RefreshUIPair(item);
            }

            public void Move(AlnoZa.Utils.DliItem item, int offset)
            {
                if (offset < 0)
                    throw new ArgumentOutOfRangeException("offset");

                // The step stays 1, so each pass exchanges the item with the entry after it. With
                // [A,B,C,D], Move(A,2) gives [B,A,C,D] and then [B,C,A,D]. If this runs past the
                // end, the exception leaves the list partly moved.
                int iValue = 1;

                while (offset-- > 0)
                {
                    int iOldIndex = List.IndexOf(item);
                    object o = List[iOldIndex + iValue];

                    List[iOldIndex + iValue] = List[iOldIndex];
                    List[iOldIndex] = o;
                }

                // Passes null rather than the item, and runs even when offset is zero.
                ownerView.RefreshUIPair(null);
            }

            public void RemoveAt(int index)
            {
                List.RemoveAt(index);

                // Unlike Remove, this notifies with null instead of the removed item.
                ownerView.UpdateUIPairs(null);
            }

            public void Clear()
            {
                // The owner is not called, so the view's rows are left as they were.
                List.Clear();
            }

            /// <summary>
            /// Replaces the whole list without notifying the owner, and a null newItems throws
            /// after the list has already been cleared.
            /// </summary>
            public void SetItems(IList<AlnoZa.Utils.DliItem> newItems)
            {
                this.List.Clear();

                foreach (AlnoZa.Utils.DliItem item in newItems)
                    this.List.Add(item);
            }

            /// <summary>
            /// Removes the listed items highest index first, so lower entries are not shifted while
            /// the batch runs. With [A,B,C] and items [A,C], C goes first, then A. Items not in the
            /// collection have index -1, so they are picked last and then only dropped from items.
            /// </summary>
            public void Remove(IList<AlnoZa.Utils.DliItem> items)
            {
                if (items.Count == 0)
                    return;

                ownerView.SuspendLayout();

                while (items.Count > 0)
                {
                    AlnoZa.Utils.DliItem item = items[0];

                    foreach (AlnoZa.Utils.DliItem iItem in items)
                    {
                        if (this.IndexOf(iItem) > this.IndexOf(item))
                            item = iItem;
                    }

                    this.Remove(item, false);

                    // This empties the caller's list, so a read-only list throws
                    // NotSupportedException.
                    items.Remove(item);
                }

                ownerView.ResumeLayout();
            }

            public int Count
            {
                get { return this.List.Count; }
            }

            public bool Contains(AlnoZa.Utils.DliItem item)
            {
                // Membership uses the list's IndexOf, which compares entries with Equals.
                return ( this.IndexOf(item) == -1) ? false : true;
            }
        }

        private sealed partial class ItemRowPanel : Panel, IDisposable
        {
            #region Private fields

            /// <summary>
            /// Guards Dispose so the item's handler is detached at most once.
            /// </summary>
            private bool isDisposed;
            private object owner;
            private object item;
            private Dl2View.ButtonMode layoutMode;
            private bool Highlighted;
            private IList<Label> Labels;
            private object DetailsButton;
            private object InfoButton;
            private object MenuButton;
            private object DetailLink;
            private object TitleLink;
            private object TitleLink2;
            private object PercentLabel;
            private object ProgressBar;
            private object stateIcon;
            private object iconBox;
            private object IconBox;
            private object nameLabel;
            private object TimeLabel;
            private object SpeedLabel;
            private object percentLabel;
            private object renameTextBox;
            private int offsetX;
            private int titleLeft;
            private int labelTop;
            private int detailLeft;
            private int detailTop;
            private int rightEdge;
            private int iconLeft;
            private IDictionary<Control, int> ControlIndices;
            private int leftMargin;
            private int rightMargin;
            private bool isEditing;
            private object Caption;
            private static readonly object fontFamilyName;
            private static object Icon;
            private static object detailFont;
            private static object selectedFont;
            private static object hintText;
            private static Color defaultTextColor;
            private static Color lightBorderColor;
            private static Color dimTextColor;
            private static Color selectedTextColor;
            private static Color pendingTextColor;
            private static Color detailTextColor;
            private static Color neutralColor;
            private static Color errorColor;
            private static Color inactiveColor;
            private static Color hoverColor;
            private static Color BorderColor;
            private static Color disabledColor;
            private static Color AccentColor;
            private static Color doneBarColor;
            private static Color errorBarColor;
            private static Color infoColor;
            private static int barWidth;
            private bool isFocusPending;
            private object ItemInfo;
            private object ItemData;
            private static int minAlpha;
            private object mouseState;
            private Point labelLocation;
            private bool labelsEnabled;
            private object checkImage;
            private object cachedImage;
            private double speedKbps;
            private bool needsRelayout;

            #endregion

            #region Properties

            public bool GetHighlighted()
            {
                return Highlighted;
            }

            public bool GetLabelsEnabled()
            {
                return labelsEnabled;
            }

            public void SetLabelsEnabled(bool value)
            {
                // Each label is shown or hidden before the repaint and relayout, so the new layout
                // sees the new visibility.
                labelsEnabled = value;

                foreach (Label label in Labels)
                    label.Visible = value;

                Invalidate();

                UpdateLayout();
            }

            #endregion

            #region ItemRowPanel protected overriden methods

            protected override void OnHandleCreated(EventArgs e)
            {
                // The styles are set before the base handler runs, and UpdateStyles applies them
                // to the existing handle.
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

                // Selectable together with TabStop lets the panel take focus, which it needs in
                // order to receive the arrow and Delete keys.
                SetStyle(ControlStyles.Selectable, true);

                TabStop = true;

                UpdateStyles();

                base.OnHandleCreated(e);
            }

            #endregion

            #region IDisposable Members

            public void Dispose()
            {
                Dispose(true);
                // The finalizer is not needed after an explicit dispose.
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// The item's update handler is detached at most once, and only when called with
            /// disposing true; the panel itself is then released by the base.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                // The cast throws InvalidCastException if item holds anything other than a
                // DliItem.
                if (!isDisposed && disposing && item != null)
                    ((AlnoZa.Utils.DliItem)item).FieldUpdatedEventHandler -= new EventHandler<FieldUpdatedEventArgs>(OnFieldUpdated);

                isDisposed = true;
                base.Dispose(disposing);
            }

            #endregion

            protected override bool IsInputKey(Keys e)
            {
                // Only Up and Down are marked as input keys, so they reach the key events instead
                // of moving focus. Every other key returns false without asking the base class.
                if (e == Keys.Up || e == Keys.Down)
                    return true;

                return false;
            }

            #region Keyboard events

            /// <summary>
            /// Down and Up move the owner's selection, and Delete reports a remove action with this
            /// panel as the source. Owner must be a Dl2View, or the cast throws.
            /// </summary>
            private void HandleItemKeyDown(object sender, KeyEventArgs e)
            {
                switch (e.KeyCode)
                {
                    case Keys.Down:

                        ((Dl2View)owner).MoveSelectedItem(Direction.Down);

                        break;

                    case Keys.Up:

                        ((Dl2View)owner).MoveSelectedItem(Direction.Up);

                        break;

                    case Keys.Delete:

                        ((Dl2View)owner).RaiseListItemAction(this, ListItemActionType.RemoveButtonClicked, null);

                        break;
                }
            }

            #endregion
        }

        #endregion
    }
}
