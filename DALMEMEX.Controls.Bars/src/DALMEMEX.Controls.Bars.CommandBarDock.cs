/*
 * Lays out command bars inside a dock strip that sits on one edge of a form. Each visible bar has
 * a row number, a requested start (Position) and length (IdealLength), and the dock turns these
 * into working values (RealPosition, RealSize, VertPos, VertSize) before copying them into control
 * bounds. UpdateLayout drives each layout pass in a fixed order: set up the bars, isolate full-row
 * bars, push overlapping bars apart in rows with room, shrink bars in crowded rows, size the strip
 * to the sum of row heights, then apply bounds and repaint. The row helpers scan the child
 * collection on every call rather than caching, so each step sees the row numbers written by the
 * previous one.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;

namespace DALMEMEX.Controls.Bars
{
    #region CommandBarDock Class

    /// <summary>
    /// Only CommandBar children are accepted, through the custom collection below. Any layout event
    /// not caused by a bar's own bounds change reruns the whole layout.
    /// </summary>
    [ToolboxItem(false), Designer(typeof(CommandBarDockDesigner), typeof(IDesigner)), DesignTimeVisible(true)]
    public sealed class CommandBarDock : ContainerControl
    {
        #region Fields

        /// <summary>
        /// Child collection that keeps the dock's manager informed. Bars are attached when added;
        /// they are detached on removal only in design mode.
        /// </summary>
        private class CommandBarCollection : Control.ControlCollection
        {
            CommandBarDock dock;
            public CommandBarCollection(Control owner) : base(owner)
            {
                dock = (CommandBarDock)owner;
            }

            public override void Add(Control ctl)
            {
                // The check runs before base.Add, so a rejected control never becomes a child.
                if (!(ctl is CommandBar))
                {
                    throw new ArgumentException("You can only add command bars to this control.", "Control");
                }

                // Attaching happens before the bar joins the collection, so the manager already
                // knows the bar when the add triggers layout.
                if (dock.manager != null)
                {
                    dock.manager.AttachCommandBar(ctl as CommandBar);
                }

                base.Add(ctl);
            }

            public override void Remove(Control ctl)
            {
                base.Remove(ctl);

                if (dock.manager != null && dock.IsDesignMode)
                {
                    dock.manager.DetachCommandBar(ctl as CommandBar);
                }
            }
        }

        private CommandBarManager manager;

        #endregion

        #region Constructors and Deconstructors

        public CommandBarDock() // Constructor
        {
            // These style flags make the control paint itself fully in its paint handler,
            // double-buffered, and repaint on every resize. This matches OnPaint, which draws the
            // whole container background.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);

            manager = Manager;

            Dock = DockStyle.Top;
            Text = "CommandBarDock";
        }

        #endregion Constructors and Deconstructors

        #region Properties

        protected override ControlCollection CreateControlsInstance()
        {
            return new CommandBarCollection(this);
        }

        [DefaultValue(DockStyle.Top)]
		public override DockStyle Dock
		{
			get 
			{ 
				return base.Dock; 
			}
			set 
			{
                // Only Top, Bottom, Left and Right are allowed, because the layout measures rows
                // along one edge and needs a definite long axis.
                if (value == DockStyle.None || value == DockStyle.Fill)
				{
					throw new ArgumentException("This dock style is not supported by the CommandBarDock control.");
				}

				base.Dock = value; 
			}
		}

        [Browsable(false)]
        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; }
        }

        [Browsable(false)]
        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        [Browsable(false)]
        public override Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set { base.BackgroundImage = value; }
        }

        [Browsable(false)]
        public Orientation Orientation
        {
            get 
            { 
                // Left and Right docks stack bars top-to-bottom. In that case the long axis is
                // Height and rows grow along Width; GetThisSize and UpdateHeight both swap axes on
                // this value.
                if(Dock == DockStyle.Left || Dock == DockStyle.Right)
                {
                    return Orientation.Vertical;
                }

                return Orientation.Horizontal; 
            }
        }

        [Browsable(false)]
        public bool IsVertical
        {
            get { return Orientation == Orientation.Vertical; }
        }

        [Browsable(false)]
        public bool IsRTL
        {
            get { return RightToLeft == RightToLeft.Yes; }
        }

        [Browsable(false)]
        public bool IsDesignMode
        {
            get { return DesignMode; }
        }

        [Browsable(false)]
        public CommandBarManager Manager
        {
            get 
            { 
                return manager; 
            }
            set 
            { 
                // Every bar already in the collection is attached to the new manager; bars added
                // later are attached by the collection's Add.
                manager = value;

                foreach (CommandBar bar in Controls)
                {
                    manager.AttachCommandBar(bar);
                }
            }
        }

        #endregion Properties

        /// <summary>
        /// Returns the highest row number in use by a visible bar, or Int32.MinValue when no bar is
        /// visible. GetFinalBar treats that value as "no row" and returns null.
        /// </summary>
        internal int GetLastRow()
        {
            int max = Int32.MinValue;

            foreach (CommandBar bar in Controls)
            {
                if (bar.Visible && bar.rowNumber > max)
                {
                    max = bar.rowNumber;
                }
            }

            return max;
        }

        /// <summary>
        /// Returns the lowest used row number, or Int32.MaxValue when no bar is visible.
        /// </summary>
        internal int GetFirstRow()
        {
            int min = Int32.MaxValue;

            foreach (CommandBar bar in Controls)
            {
                if (bar.Visible && bar.rowNumber < min)
                {
                    min = bar.rowNumber;
                }
            }

            return min;
        }

        /// <summary>
        /// Same selection as GetBarsInRow, but sorted ascending by requested Position rather than
        /// left in child order. Crowded-row packing depends on this left-to-right order.
        /// </summary>
        private ArrayList GetOrderedBars(int row)
        {
            ArrayList bars = new ArrayList();

            foreach (CommandBar bar in Controls)
            {
                if (bar.Visible && bar.rowNumber == row)
                {
                    bars.Add(bar);
                }
            }

            bars.Sort(new CommandBarPositionComparer());

            return bars;
        }

        internal ArrayList GetBarsInRow(int row)
        {
            ArrayList arrangedBars = new ArrayList();

            foreach (CommandBar bar in Controls)
            {
                if (bar.Visible && bar.rowNumber == row)
                {
                    arrangedBars.Add(bar);
                }
            }

            return arrangedBars;
        }

        /// <summary>
        /// The bar whose far edge (Right, or Bottom when vertical) is greatest wins. On a tie, the
        /// bar met first in child order is kept because the test is strictly greater.
        /// </summary>
        internal CommandBar GetFinalBar(int row)
        {
            // given a row number return the last (lowest) command bar
            CommandBar last = null;

            if (row > Int32.MinValue)
            {
                foreach (CommandBar bar in Controls)
                {
                    if (bar.Visible && bar.rowNumber == row)
                    {
                        if (last != null)
                        {
                            // compare this last bar to the current one
                            int z = (IsVertical) ? bar.Bottom : bar.Right;
                            int y = (IsVertical) ? last.Bottom : last.Right;

                            if (z > y)
                            {
                                last = bar;
                            }
                        }
                        else
                        {
                            last = bar;
                        }
                    }
                }
            }

            return last;
        }

        /// <summary>
        /// Finds the smallest non-negative row number with no visible bar. For used rows {0, 1, 3}
        /// it returns 2; for {1, 2} it returns 0. Negative row numbers in use never block a result.
        /// </summary>
        public int GetFreeRow()
        {
            ArrayList rows = GetRowsSorted(Int32.MinValue, Int32.MaxValue);

            if (rows.Count > 0)
            {
                for (int i = 0; i < Int32.MaxValue; i++)
                {
                    bool row_match = false;

                    foreach (int row in rows)
                    {
                        if (i == row)
                        {
                            row_match = true;
                            break;
                        }
                    }

                    if (!row_match)
                    {
                        return i;
                    }
                }
            }

            // Reached when no visible bar exists, so row 0 is free.
            return 0;
        }

        /// <summary>
        /// A row is as thick as its thickest visible bar; a row with no visible bars has height 0.
        /// </summary>
        internal int GetRowHeight(int row)
        {
            int height = 0;
            int bar_height;

            foreach (CommandBar bar in Controls)
            {
                if (bar.Visible && bar.rowNumber == row)
                {
                    bar_height = bar.GetHeight();

                    if (height < bar_height)
                    {
                        height = bar_height;
                    }
                }
            }

            return height;
        }

        /// <summary>
        /// Collects distinct used row numbers within [minRow, maxRow] in ascending order. The
        /// ArrayList holds boxed ints, and Contains and Sort compare them by value.
        /// </summary>
        internal ArrayList GetRowsSorted(int minRow, int maxRow)
        {
            ArrayList rowsUsed = new ArrayList();

            foreach (CommandBar bar in Controls)
            {
                if (bar.Visible && bar.rowNumber >= minRow && bar.rowNumber <= maxRow && !rowsUsed.Contains(bar.rowNumber))
                {
                    rowsUsed.Add(bar.rowNumber);
                }
            }

            rowsUsed.Sort();
			return rowsUsed;
        }

        /// <summary>
        /// Offset of a row across the strip, found by adding the heights of every used row numbered
        /// below it. With row 0 at 25 and row 2 at 30, GetRowPos(3) is 55. Unused numbers in
        /// between add nothing, so gaps in numbering leave no empty space.
        /// </summary>
        internal int GetRowPos(int row)
        {
            int pos = 0;

            foreach (int r in GetRowsSorted(Int32.MinValue, row - 1))
            {
                pos += GetRowHeight(r);
            }

            return pos;
        }

		/// <summary>
		/// Strip thickness is the sum of the heights of each distinct used row, with each row
		/// counted once through the rows list.
		/// </summary>
		internal int GetControlHeight()
		{
			int height = 0;
			ArrayList rows = new ArrayList();

			foreach (CommandBar bar in Controls)
			{
				if (bar.Visible && !rows.Contains(bar.rowNumber))
				{
					height += GetRowHeight(bar.rowNumber);
					rows.Add(bar.rowNumber);
				}
			}

			return height;
		}

        #region Paint

        protected override void OnLayout(LayoutEventArgs levent)
        {
            // ApplyLayout sets bar bounds, and each bounds change raises a layout event on the
            // dock. Returning here stops those events from starting another full layout pass in
            // the middle of the current one.
            if (levent.AffectedControl is CommandBar && levent.AffectedProperty.Equals("Bounds"))
            {
                return;
            }

            UpdateLayout(null);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The color table is refreshed before drawing. Both calls go through the manager, so
            // nothing is drawn until one is set.
            if (manager != null)
            {
                manager.Renderer.UpdateColorTable();
                manager.Renderer.DrawContainerBackground(this, e.Graphics, e.ClipRectangle);
            }
        }

        #endregion

		#region Layout

        /// <summary>
        /// Clamps a bar to the strip. A negative start becomes 0. A bar that runs past the far end
        /// is moved back so that it ends at the edge, and bars to its left are then pushed left to
        /// make room. For a strip 500 wide and a bar at 450 with length 100, the end of 550
        /// overflows and the bar is moved to 400.
        /// </summary>
        private void ValidateBasic(CommandBar bar)
        {
            if (BarUnderflows(GetBarPos(bar)))
            {
                SetBarPos(bar, 0);
            }

            // check overflow
            if (GetBarEnd(bar) > GetThisSize())
            {
                SetBarPos(bar, GetThisSize() - GetBarSize(bar));

                // now shift everything down
                BarLeftMotion(bar);
            }
        }

        private void SetBarPos(CommandBar bar, int newPos)
        {
            bar.RealPosition = newPos;
        }

        private int GetBarPos(CommandBar bar)
        {
            return bar.RealPosition;
        }

        /// <summary>
        /// The end is taken from IdealLength, not RealSize. In the non-crowded path both equal
        /// IdealLength after LayoutNoValidate.
        /// </summary>
        private int GetBarEnd(CommandBar bar)
        {
            return bar.RealPosition + bar.IdealLength;
        }

        private void SetBarSize(CommandBar bar, int newSize)
        {
            bar.RealSize = newSize;
        }

        private int GetBarSize(CommandBar bar)
        {
            return bar.RealSize;
        }

        private int GetThisSize()
        {
            return IsVertical ? Height : Width;
        }

        private bool BarOverflows(int right)
        {
            return right > GetThisSize();
        }

        private bool BarUnderflows(int left)
        {
            // left < 0
            return left < 0;
        }

        /// <summary>
        /// True when bar2 starts inside bar1's span and not before bar1's start, so bar2 must move
        /// right past bar1's end.
        /// </summary>
        private bool BarOverlapsRight(CommandBar bar1, CommandBar bar2)
        {
            return (GetBarEnd(bar1) > GetBarPos(bar2)) && !(GetBarPos(bar1) > GetBarPos(bar2));
        }

        /// <summary>
        /// True when bar2 starts before bar1 and its end reaches past bar1's start, so bar2 must
        /// move left to end at bar1's start.
        /// </summary>
        private bool BarOverlapsLeft(CommandBar bar1, CommandBar bar2)
        {
            return (GetBarEnd(bar2) > GetBarPos(bar1)) && (GetBarPos(bar2) < GetBarPos(bar1));
        }

        /// <summary>
        /// Builds a map from each visible bar in the given row, and in every used row after it, to
        /// its row number plus one. The call recurses to the next used row before collecting the
        /// current one. Row numbers are only written by the caller afterwards, so the rowNumber
        /// lookups during recursion stay consistent. For used rows {0, 1, 3}, starting at 1 maps
        /// row 3 to 4 and row 1 to 2. ContainsKey keeps each bar from being mapped twice.
        /// </summary>
        private void MoveRowsDown(int row, ref Hashtable rows)
        {
            int lower_row_index;
            ArrayList sortedRows = new ArrayList();

            sortedRows.AddRange(GetRowsSorted(Int32.MinValue, Int32.MaxValue));
            lower_row_index = sortedRows.IndexOf(row);

            if (lower_row_index > -1)
            {
                if (lower_row_index + 1 < sortedRows.Count)
                {
                    MoveRowsDown((int)sortedRows[lower_row_index + 1], ref rows);
                }

                foreach (CommandBar bar in Controls)
                {
                    if (bar.Visible && bar.rowNumber == row && !rows.ContainsKey(bar))
                    {
                        rows.Add(bar, bar.rowNumber + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Makes sure the row after belowThisRow is empty and returns its number. For rows {0, 1,
        /// 2}, InsertRow(0) moves rows 1 and 2 to 2 and 3 and returns 1. If that row is already
        /// empty, nothing moves.
        /// </summary>
        internal int InsertRow(int belowThisRow)
        {
            // shift down existing rows if need to
            if (GetBarsInRow(belowThisRow + 1).Count > 0)
            {
                Hashtable movedRows = new Hashtable();
                MoveRowsDown(belowThisRow + 1, ref movedRows);

                // rewrite all row numbers
                foreach (CommandBar bar in movedRows.Keys)
                {
                    bar.rowNumber = (int)movedRows[bar];
                }
            }

            return belowThisRow + 1;
        }

        /// <summary>
        /// The total requested length of a row. IsCramped compares it with the strip length to
        /// choose between overlap resolution and shrink-to-fit.
        /// </summary>
        private int GetSumIdeal(int rowNum)
        {
            int total = 0;

            foreach (CommandBar bar in Controls)
            {
                if (bar.Visible && bar.rowNumber == rowNum)
                {
                    total += bar.IdealLength;
                }
            }

            return total;
        }

        /// <summary>
        /// Nearest bar in the same row whose start is at or after this bar's start, chosen as the
        /// smallest such start. On equal starts, the one later in child order wins because the
        /// comparison is &gt;=.
        /// </summary>
        private CommandBar GetBarRightOf(CommandBar bar)
        {
            CommandBar closest = null;

            foreach (CommandBar candidate in Controls)
            {
                if (candidate.Visible && candidate != bar && candidate.rowNumber == bar.rowNumber && GetBarPos(candidate) >= GetBarPos(bar))
                {
                    if (closest == null)
                    {
                        closest = candidate;
                    }
                    else if (GetBarPos(closest) >= GetBarPos(candidate) && closest != candidate)
                    {
                        closest = candidate;
                    }
                }
            }

            return closest;
        }

        /// <summary>
        /// Nearest bar in the same row whose end is at or before this bar's end, chosen as the
        /// largest such end.
        /// </summary>
        private CommandBar GetBarLeftOf(CommandBar bar)
        {
            CommandBar closest = null;

            foreach (CommandBar candidate in Controls)
            {
                if (candidate.Visible && candidate != bar && candidate.rowNumber == bar.rowNumber && GetBarEnd(candidate) <= GetBarEnd(bar))
                {
                    if (closest == null)
                    {
                        closest = candidate;
                    }
                    else if (GetBarEnd(closest) <= GetBarEnd(candidate) && closest != candidate)
                    {
                        closest = candidate;
                    }
                }
            }

            return closest;
        }

        /// <summary>
        /// Pushes the right neighbour so that it starts at this bar's end, then cascades the push
        /// to its own neighbours. If the cascade drives the neighbour past the edge, it is pinned
        /// to the edge and this bar is pushed left of it instead. These four motion methods call
        /// each other recursively. They only run for rows whose ideal lengths sum to less than the
        /// strip length.
        /// </summary>
        private void BarRightMotion(CommandBar bar)
        {
            CommandBar bar2 = GetBarRightOf(bar);

            if (bar2 != null)
            {
                if (GetBarEnd(bar) > GetBarPos(bar2))
                {
                    // first, push bar2 to the right if it's left overlaps
                    // the right side of bar.
                    SetBarPos(bar2, GetBarEnd(bar));

                    // then serch for any other conflicts bar2 might have caused
                    BarRightMotion(bar2);

                    // if the second bar went over the edge, then we have detected
                    // a conflict - push it left along with the first.
                    if (GetBarEnd(bar2) > GetThisSize())
                    {
                        SetBarPos(bar2, GetThisSize() - bar2.IdealLength);

                        // if bar2 has been shifted to overlap bar1, shift bar1 left by
                        // whatever amount necessary.
                        if (GetBarPos(bar2) < GetBarEnd(bar))
                        {
                            PushLeft(bar2, bar);
                        }
                    }
                }
            }
        }

        // move bar to the left, if this causes more conflicts, push the conflicting n move
        // the left bar to the left too :)
        private void BarLeftMotion(CommandBar bar)
        {
            // Mirror of BarRightMotion: the left neighbour is moved so that it ends at this bar's
            // start. If it falls below 0, it is pinned at 0 and this bar is pushed to its right.
            CommandBar bar2 = GetBarLeftOf(bar);

            if (bar2 != null)
            {
                // test for horizonal conflicts
                if (GetBarPos(bar) < GetBarEnd(bar2))
                {
                    SetBarPos(bar2, GetBarPos(bar) - bar2.IdealLength);

                    // then serch for any other conflicts bar2 might have caused
                    BarLeftMotion(bar2);

                    // if the second bar went over the edge, then we have detected
                    // a conflict - push it right along with the first.

                    // also, if bar2 underflows,

                    if (GetBarPos(bar2) < 0)
                    {
                        SetBarPos(bar2, 0);

                        // if bar2 has been shifted to overlap bar1, shift bar1 right by
                        // whatever amount necessary.
                        if (GetBarEnd(bar2) > GetBarPos(bar))
                        {
                            PushRight(bar2, bar);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Places bar2 immediately before bar, ending at bar's start, then resolves further
        /// conflicts to bar2's left. If bar2 ends up below 0, it is pinned at 0 and bar is pushed
        /// right of it.
        /// </summary>
        private void PushLeft(CommandBar bar, CommandBar bar2)
        {
            SetBarPos(bar2, GetBarPos(bar) - bar2.IdealLength);

            // then serch for any other conflicts bar2 might have caused
            BarLeftMotion(bar2);

            // if the second bar went over the edge, then we have detected
            // a conflict - push it right along with the first.

            // also, if bar2 underflows,
            if (GetBarPos(bar2) < 0)
            {
                SetBarPos(bar2, 0);

                // if bar2 has been shifted to overlap bar1, shift bar1 right by
                // whatever amount necessary.
                if (GetBarEnd(bar2) > GetBarPos(bar))
                {
                    PushRight(bar2, bar);
                }
            }
        }

        /// <summary>
        /// Places bar2 immediately after bar, then cascades right. If bar2 overflows, it is pinned
        /// to the far edge and bar is pushed left of it.
        /// </summary>
        private void PushRight(CommandBar bar, CommandBar bar2)
        {
            SetBarPos(bar2, GetBarEnd(bar));
            BarRightMotion(bar2);

            // if the second bar went over the edge, then we have detected
            // a conflict - push it left along with the first.
            if (GetBarEnd(bar2) > GetThisSize())
            {
                SetBarPos(bar2, GetThisSize() - bar2.IdealLength);

                // if bar2 has been shifted to overlap bar1, shift bar1 left by
                // whatever amount necessary.
                if (GetBarPos(bar2) < GetBarEnd(bar))
                {
                    PushLeft(bar2, bar);
                }
            }
        }

        // check for overlap of two bars
        private void ValidateNoSize(CommandBar bar)
        {
            // Each other visible bar in the same row is tested against this bar. Bars that start
            // inside it are pushed right, and bars that begin before it and reach into it are
            // pushed left. The bar being validated keeps its position.
            foreach (CommandBar candidate in Controls)
            {
                // only check if the bar to be compared is visible and in the same row
                if (candidate.Visible && candidate.rowNumber == bar.rowNumber)
                {
                    if (candidate != bar)
                    {
                        // test for horizonal conflicts
                        // overlaps on the right
                        if (BarOverlapsRight(bar, candidate))
                        {
                            PushRight(bar, candidate);
                        }
                        // overlaps on the left
                        else if (BarOverlapsLeft(bar, candidate))
                        {
                            PushLeft(bar, candidate);
                        }
                    }
                }
            }
        }

        private void ValidateBar(CommandBar bar)
        {
            // Crowded rows cannot fit every ideal length, so overlap resolution is skipped here
            // and ProcessCramped packs and shrinks those rows instead.
            if (!IsCramped(bar.rowNumber))
            {
                ValidateBasic(bar);
                ValidateNoSize(bar);
            }
        }

        private void LayoutNoValidate(CommandBar bar)
        {
            // A bar with ID 0 gets one from the hash code of a fresh object, so later passes see a
            // non-zero ID and keep it.
            if (bar.ID == 0)
            {
                bar.ID = new object().GetHashCode();
            }

            // make sure the positions are valid
            if (bar.Position < 0)
            {
                bar.Position = 0;
            }

            // MinLength is capped at IdealLength so that ApplyLayout's minimum clamp can never
            // make a bar longer than it asked to be.
            if (bar.MinLength > bar.IdealLength)
            {
                bar.MinLength = bar.IdealLength;
            }

            // The cross-axis offset and thickness come from the row, so every bar in a row shares
            // the same VertPos and VertSize.
            int pos = GetRowPos(bar.rowNumber);
            int height = GetRowHeight(bar.rowNumber);

            SetBarPos(bar, bar.Position);
            SetBarSize(bar, bar.IdealLength);

            bar.VertPos = pos;
            bar.VertSize = height;
        }

        private void LayoutBar(CommandBar bar)
        {
            LayoutNoValidate(bar);
            ValidateBar(bar);
        }

        /// <summary>
        /// A row is crowded when its requested lengths fill or exceed the strip. For a 500-wide
        /// strip, bars of 300 and 200 already count as crowded.
        /// </summary>
        private bool IsCramped(int row)
        {
            return GetSumIdeal(row) >= GetThisSize();
        }

        private int GetSumActual(ArrayList bars)
        {
            int total = 0;

            foreach (CommandBar bar in bars)
            {
                if (bar.Visible)
                {
                    total += GetBarSize(bar);
                }
            }

            return total;
        }

        /// <summary>
        /// Shrinks bars one pixel at a time until the row fits or nothing can shrink. Each round,
        /// the first bar in position order that is longer than the fair share (strip length / bar
        /// count − 1) and still above its MinLength loses a pixel. For a strip of 300 with bars of
        /// 150, 120 and 80, the fair share is 99; the first bar shrinks from 150 to 100, bringing
        /// the total to 300, and the loop stops. The bars are then repacked from 0.
        /// </summary>
        private void ResizeBarsFit(ArrayList bars)
        {
            while (GetSumActual(bars) > GetThisSize())
            {
                bool change_made = false;

                int max_sz = (int)(GetThisSize() / bars.Count) - 1;

                foreach (CommandBar bar in bars)
                {
                    if (GetBarSize(bar) > max_sz && GetBarSize(bar) > bar.MinLength)
                    {
                        SetBarSize(bar, GetBarSize(bar) - 1);
                        change_made = true;
                        break;
                    }
                }

                if (!change_made)
                {
                    break;
                }
            }

            ArrangeBars(bars);
        }

        /// <summary>
        /// Places bars end to end from 0 using their current RealSize, in list order, which is why
        /// crowded rows come in sorted by Position.
        /// </summary>
        private void ArrangeBars(ArrayList bars)
        {
            int pos = 0;

            foreach (CommandBar bar in bars)
            {
                if (bar.Visible)
                {
                    bar.RealPosition = pos;
                    pos += GetBarSize(bar);
                }
            }
        }

        /// <summary>
        /// The first pack gives positions in Position order; ResizeBarsFit then shrinks and repacks
        /// the bars using the new sizes.
        /// </summary>
        private void LayoutCramped(int row)
        {
            ArrayList bars = GetOrderedBars(row);
            ArrangeBars(bars);
            ResizeBarsFit(bars);
        }

        /// <summary>
        /// A row counts as full only when exactly one visible bar is in it and that bar is marked
        /// FullRow.
        /// </summary>
        internal bool IsFullRow(int row)
        {
            CommandBar[] bars = (CommandBar[])GetBarsInRow(row).ToArray(typeof(CommandBar));

            if (bars.Length == 1 && bars[0].FullRow)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Moves the given bar to the last index of the child collection, so it is visited last in
        /// every layout loop. Its pushes in ProcessNormal then come after the others and it keeps
        /// its own spot.
        /// </summary>
        private void EnsureLastBar(CommandBar lastBar)
        {
            if (lastBar != null)
            {
                int index = Controls.IndexOf(lastBar);

                if (index > -1 && index < Controls.Count - 1)
                {
                    Controls.SetChildIndex(lastBar, Controls.Count - 1);
                }
            }
        }

        /// <summary>
        /// A full-row bar that shares its row is given the row to itself. Its row and all later
        /// used rows are shifted down one, and the shift is then undone for the full-row bar alone,
        /// so the other bars land in the row below it. The bar is then stretched across the whole
        /// strip.
        /// </summary>
        private void InitFullRowBars()
        {
            foreach (CommandBar bar in Controls)
            {
                if (bar.Visible && bar.FullRow && GetBarsInRow(bar.rowNumber).Count > 1)
                {
                    Hashtable rows = new Hashtable();
                    MoveRowsDown(bar.rowNumber, ref rows);

                    foreach (CommandBar b in rows.Keys)
                    {
                        if (b != bar)
                        {
                            b.rowNumber = (int)rows[b];
                        }
                    }

                    LayoutNoValidate(bar);

                    bar.RealPosition = 0;
                    bar.RealSize = GetThisSize();
                }
            }
        }

        /// <summary>
        /// Seeds each visible bar's working position and size from its requested values. Full-row
        /// bars are instead laid out against their row and stretched to the full strip length.
        /// </summary>
        private void InitBarLayout()
        {
            foreach (CommandBar bar in Controls)
            {
                if (bar.Visible)
                {
                    if (!bar.FullRow)
                    {
                        bar.RealPosition = bar.Position;
                        bar.RealSize = bar.IdealLength;
                    }
                    else
                    {
                        LayoutNoValidate(bar);
                        bar.RealPosition = 0;
                        bar.RealSize = GetThisSize();
                    }
                }
            }
        }

        /// <summary>
        /// Full-row bars are excluded because InitBarLayout and InitFullRowBars have already
        /// stretched them across the strip.
        /// </summary>
        private void ProcessNormal()
        {
            foreach (CommandBar bar in Controls)
            {
                if (bar.Visible && !bar.FullRow)
                {
                    LayoutBar(bar);
                }
            }
        }

        /// <summary>
        /// The strip's thickness follows its rows: Height when docked top or bottom, Width when
        /// docked left or right. It becomes 0 when no bar is visible.
        /// </summary>
        private void UpdateHeight()
        {
            int height = GetControlHeight();

            if(IsVertical)
            {
                Width = height;
            }
            else
            {
                Height = height;
            }
        }

        private void ProcessCramped()
        {
            // Only crowded rows holding more than a single full-row bar are repacked. A lone
            // full-row bar keeps its stretched size.
            foreach (int row in GetRowsSorted(Int32.MinValue, Int32.MaxValue))
            {
                if (IsCramped(row) && !IsFullRow(row))
                {
                    LayoutCramped(row);
                }
            }
        }

        /// <summary>
        /// Renumbers used rows to 0, 1, 2… while keeping their order, so rows {2, 5, 9} become 0, 1
        /// and 2. The row list is built first, so each bar's new number comes from the original
        /// set.
        /// </summary>
        internal void CompactRows()
        {
            ArrayList rows = new ArrayList();

            foreach(CommandBar bar in Controls)
            {
                if (bar.Visible && !rows.Contains(bar.RowNumber))
                {
                    rows.Add(bar.RowNumber);
                }
            }

            int[] y = new int[rows.Count];
            rows.CopyTo(y, 0);
            Array.Sort(y);
            ArrayList zs = new ArrayList();
            zs.AddRange(y);

            foreach(CommandBar bar in Controls)
            {
                if (bar.Visible)
                {
                    bar.rowNumber = zs.IndexOf(bar.RowNumber);
                }
            }
        }

        /// <summary>
        /// Converts the working values into bounds, swapping the axes for vertical docks. Position
        /// is clamped to 0 and size to at least MinLength. Only bars whose bounds actually changed
        /// are refreshed.
        /// </summary>
        private void ApplyLayout()
        {
            foreach(CommandBar bar in Controls)
            {
                if (bar.Visible)
                {
                    Rectangle rect = bar.Bounds;

                    if (bar.RealPosition < 0)
                    {
                        bar.RealPosition = 0;
                    }
                    if (bar.RealSize < bar.MinLength)
                    {
                        bar.RealSize = bar.MinLength;
                    }

                    if (IsVertical)
                    {
                        bar.Top = bar.RealPosition;
                        bar.Height = bar.RealSize;

                        bar.Left = bar.VertPos;
                        bar.Width = bar.VertSize;
                    }
                    else
                    {
                        bar.Left = bar.RealPosition;
                        bar.Width = bar.RealSize;

                        bar.Top = bar.VertPos;
                        bar.Height = bar.VertSize;
                    }

                    if (!rect.Equals(bar.Bounds))
                    {
                        bar.Refresh();
                    }
                }
            }

            // The dock is painted right away through its own paint path instead of waiting for an
            // invalidation. This is skipped while the client area is empty.
            if (ClientRectangle.Width > 0 && ClientRectangle.Height > 0)
            {
                // update all in one-shot
                Graphics g = CreateGraphics();
                InvokePaint(this, new PaintEventArgs(g, ClientRectangle));
                g.Dispose();
            }
        }

        #endregion

        #region UpdateLayout

        /// <summary>
        /// Full layout pass. The steps depend on their order: bars must be seeded before full-row
        /// separation, overlap resolution reads the rows that separation produced, crowded rows
        /// override any positions resolution set, and the strip is resized before bounds are
        /// applied. Passing null leaves the child order unchanged.
        /// </summary>
        public void UpdateLayout(CommandBar lastBar)
        {
            EnsureLastBar(lastBar);
            InitBarLayout();
            InitFullRowBars();
            ProcessNormal();
            ProcessCramped();
            UpdateHeight();
            ApplyLayout();
        }

        #endregion
	}

    #endregion CommandBarDock Class

    #region CommandBarPositionComparer Class

    /// <summary>
    /// Orders command bars ascending by their requested Position. GetOrderedBars uses it to pack
    /// crowded rows from left to right.
    /// </summary>
    class CommandBarPositionComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            CommandBar bar1 = (CommandBar)x;
            CommandBar bar2 = (CommandBar)y;

            return bar1.Position - bar2.Position;
        }
    }

    #endregion
}
