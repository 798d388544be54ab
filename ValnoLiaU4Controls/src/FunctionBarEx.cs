/*
 * Lays out a vertical bar of buttons, each of which may hold nested child buttons, and scrolls
 * through them with a pair of up/down buttons pinned near the bottom edge. The bar owns the
 * top-level collection, and each button owns a collection of its children. Inserting into any
 * collection sizes the button, centers it, parents it to the bar and calls ReLayout. ReLayout
 * walks the whole tree depth-first, numbering every button, hides those before the scroll index
 * and stacks the rest until space runs out, then shows or enables the scroll buttons. Status
 * changes on a button are routed back to the bar, which raises its own events and resets other
 * active buttons, while docking is mirrored left/right when the current language lays out right to
 * left.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.ComponentModel.Design;
using ValnoLia;
using RenleVik;

namespace ValnoLia.U4.Controls
{
    /// <summary>
    /// Buttons inserted at any depth are parented directly to this bar, so nesting exists only in
    /// the collections and in the vertical stacking order.
    /// </summary>
    public class FunctionBarEx : Control,ILocalizationLayOut
    {
        /// <summary>
        /// Top-level buttons; this collection has no owner, which LayoutCollection uses to tell the
        /// outermost level apart from child collections.
        /// </summary>
        private FunctionButtonExCollection items;
        private FunctionScrollButton upward;
        private FunctionScrollButton downward;
        /// <summary>
        /// Pixel sizes: the item sizes are given to top-level buttons on insert, the child sizes to
        /// buttons in nested collections.
        /// </summary>
        private int itemWidth = 138;
        private int itemHeight = 46;
        private int itemVerticalSpace = 24;
        private int childItemWidth = 138;
        private int childItemHeight = 46;
        private int childItemSpace = 0;
        /// <summary>
        /// Size of each scroll button and its gap above the bottom edge.
        /// </summary>
        private int scrollWidth = 40;
        private int scrollHeight = 40;
        private int scrollBottom = 10;
        /// <summary>
        /// Number of positions one click on a scroll button moves the scroll index.
        /// </summary>
        private ushort scrollCount = 1;

        /// <summary>
        /// Depth-first position, counting top-level and child buttons alike, of the first button
        /// shown; every button before it is hidden.
        /// </summary>
        private int scrollIndex = 0;

        public FunctionBarEx()
        {
            // The scroll buttons and the collection must exist before Size is set, because setting
            // Size raises OnSizeChanged, which moves both scroll buttons, walks Items and calls
            // ReLayout.
            CreateScroll();
            items = new FunctionButtonExCollection(this);
            Size = new Size(152, 632);
        }

        /// <summary>
        /// Content serialization makes the designer write out the buttons held in the collection
        /// rather than assigning the collection itself.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FunctionButtonExCollection Items
        {
            get { return items; }
        }

        protected FunctionScrollButton Upward
        {
            get { return upward; }
        }

        protected FunctionScrollButton Downward
        {
            get { return downward; }
        }

        #region Properties

        /// <summary>
        /// Only top-level buttons are resized and re-centered; children keep their width, and no
        /// relayout is needed because width does not change vertical placement.
        /// </summary>
        [DefaultValue(138)]
        public int ItemWidth
        {
            get { return itemWidth; }
            set
            {
                if (itemWidth != value)
                {
                    itemWidth = value;
                    foreach (FunctionButtonEx btn in Items)
                    {
                        btn.Width = itemWidth;
                        btn.Left = this.Width > itemWidth ? (this.Width - itemWidth) / 2 : 0;
                    }
                }
            }
        }

        [DefaultValue(46)]
        public int ItemHeight
        {
            get { return itemHeight; }
            set
            {
                if (itemHeight != value)
                {
                    // Only top-level heights change here; each height feeds the running top in
                    // LayoutCollection, so the stack is rebuilt.
                    itemHeight = value;
                    foreach (FunctionButtonEx btn in Items)
                    {
                        btn.Height = itemHeight;
                    }
                    ReLayout();
                }
            }
        }

        [DefaultValue(24)]
        public int ItemVerticalSpace
        {
            get { return itemVerticalSpace; }
            set
            {
                if (itemVerticalSpace != value)
                {
                    itemVerticalSpace = value;
                    ReLayout();
                }
            }
        }

        [DefaultValue(138)]
        public int ChildItemWidth
        {
            get { return childItemWidth; }
            set
            {
                if (childItemWidth != value)
                {
                    childItemWidth = value;
                    // Because SetChildrenSize treats zero as keep, a bar no wider than the
                    // children leaves their Left unchanged instead of moving them to 0.
                    int childLeft = this.Width > childItemWidth ? (this.Width - childItemWidth) / 2 : 0;
                    foreach (FunctionButtonEx btn in Items)
                    {
                        SetChildrenSize(btn.Items, value, 0, childLeft);
                    }
                }
            }
        }

        [DefaultValue(46)]
        public int ChildItemHeight
        {
            get { return childItemHeight; }
            set
            {
                if (childItemHeight != value)
                {
                    childItemHeight = value;
                    foreach (FunctionButtonEx btn in Items)
                    {
                        // Zero width and left make SetChildrenSize change only the height of every
                        // nested button.
                        SetChildrenSize(btn.Items, 0, value, 0);
                    }
                    ReLayout();
                }
            }
        }

        [DefaultValue(0)]
        public int ChildItemSpace
        {
            get { return childItemSpace; }
            set
            {
                if (childItemSpace != value)
                {
                    childItemSpace = value;
                    ReLayout();
                }
            }
        }

        [DefaultValue(40)]
        public int ScrollWidth
        {
            get { return scrollWidth; }
            set
            {
                if (scrollWidth != value)
                {
                    scrollWidth = value;
                    // The null check covers calls made before CreateScroll has run; the placement
                    // uses the same equal-gap formula as OnSizeChanged.
                    if (upward != null)
                    {
                        upward.Width = value;
                        downward.Width = value;
                        if (value * 2 >= Width)
                        {
                            upward.Left = 0;
                            downward.Left = Width - value;
                        }
                        else
                        {
                            int offset = (Width - 2 * value) / 3;
                            upward.Left = offset;
                            downward.Left = Width - value - offset;
                        }
                    }
                }
            }
        }

        [DefaultValue(40)]
        public int ScrollHeight
        {
            get { return scrollHeight; }
            set
            {
                if (scrollHeight != value)
                {
                    scrollHeight = value;
                    // Both scroll buttons share one Top measured up from the bottom edge; with
                    // Height 632, ScrollHeight 40 and ScrollBottom 10 it is 582. Relayout follows
                    // because Upward.Top is the lower limit for items once scrolled.
                    if (upward != null)
                    {
                        upward.Height = value;
                        upward.Top = Height - value - ScrollBottom;
                        downward.Height = value;
                        downward.Top = Height - value - ScrollBottom;
                        ReLayout();
                    }
                }
            }
        }

        [DefaultValue(10)]
        public int ScrollBottom
        {
            get { return scrollBottom; }
            set
            {
                if (scrollBottom != value)
                {
                    scrollBottom = value;
                    if (upward != null)
                    {
                        // Same bottom-anchored formula as ScrollHeight, using the buttons' current
                        // heights.
                        upward.Top = Height - upward.Height - value;
                        downward.Top = Height - downward.Height - value;
                        ReLayout();
                    }
                }
            }
        }

        [DefaultValue(1)]
        public ushort ScrollCount
        {
            get { return scrollCount; }
            // Unsigned, so a step is never negative; zero makes clicks do nothing, since
            // ScrollIndex ignores an unchanged value.
            set { scrollCount = value; }
        }

        #endregion

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Top-level buttons are centered by their own width, nested buttons by ChildItemWidth
            // through SetChildrenSize.
            int childLeft = this.Width > ChildItemWidth ? (this.Width - ChildItemWidth) / 2 : 0;
            foreach (FunctionButtonEx btn in Items)
            {
                if (this.Width > btn.Width)
                {
                    btn.Left = (this.Width - btn.Width) / 2;
                }
                else
                {
                    btn.Left = 0;
                }
                SetChildrenSize(btn.Items, 0, 0, childLeft);
            }
            // Both scroll buttons are anchored ScrollBottom pixels above the new bottom edge.
            int top = Height - ScrollBottom - ScrollHeight;
            // With a width of 152 and ScrollWidth 40, the up button sits at 24 and the down button
            // at 152 - 40 - 24 = 88; at a width of 80 or less they sit flush to the left and right
            // edges.
            Upward.Left = Width <= 2 * ScrollWidth ? 0 : (Width - 2 * ScrollWidth) / 3;
            Upward.Top = top;
            Downward.Left = Width <= 2 * ScrollWidth ? Width - ScrollWidth : Width - ScrollWidth - (Width - 2 * ScrollWidth) / 3;
            Downward.Top = top;
            ReLayout();
        }

        #region Scroll

        /// <summary>
        /// Negative values are ignored, so an up click at index 0 with ScrollCount 1 computes -1
        /// and leaves the index at 0; at index 1 with ScrollCount 2 the index likewise stays at 1.
        /// </summary>
        [DefaultValue(0)]

        protected virtual int ScrollIndex
        {
            get { return scrollIndex; }
            set
            {
                if (scrollIndex != value && value >= 0)
                {
                    scrollIndex = value;
                    ReLayout();
                }
            }
        }

        private void CreateScroll()
        {
            int top = Height - ScrollBottom - ScrollHeight;
            upward = new FunctionScrollButton(Width <= 2 * ScrollWidth ? 0 : (Width - 2 * ScrollWidth) / 3, top, ScrollWidth, ScrollHeight, 2);
            // Removing the handler before adding it keeps a single subscription if this runs more
            // than once.
            upward.Click -= new EventHandler(upward_Click);
            upward.Click += new EventHandler(upward_Click);
            // Both start hidden; ReLayout decides their visibility through DisplayScroll.
            upward.Visible = false;
            downward = new FunctionScrollButton(Width <= 2 * ScrollWidth ? Width - ScrollWidth : Width - ScrollWidth - (Width - 2 * ScrollWidth) / 3, top, ScrollWidth, ScrollHeight, 2);
            downward.Click -= new EventHandler(downward_Click);
            downward.Click += new EventHandler(downward_Click);
            downward.Visible = false;

            upward.Parent = this;
            downward.Parent = this;
        }

        private void downward_Click(object sender, EventArgs e)
        {
            ScrollIndex += scrollCount;
        }

        private void upward_Click(object sender, EventArgs e)
        {
            ScrollIndex -= scrollCount;
        }

        private void DisplayScroll(bool canUp, bool canDown)
        {
            // Both buttons appear together whenever scrolling is possible either way, and each is
            // enabled only for its own direction; at index 2 with every later button fitting, both
            // show but only Upward is enabled.
            Upward.Visible = canUp || canDown ? true : false;
            Upward.Enabled = canUp ? true : false;
            Downward.Visible = canUp || canDown ? true : false;
            Downward.Enabled = canDown ? true : false;
        }

        #endregion

        /// <summary>
        /// Applies the values recursively to every nested button; a zero argument means keep that
        /// button's current value, so callers pass zero for whatever they are not changing.
        /// </summary>
        private void SetChildrenSize(FunctionButtonExCollection children, int childWidth, int childHeight, int childLeft)
        {
            if (children == null || children.Count == 0)
            {
                return;
            }
            foreach (FunctionButtonEx btn in children)
            {
                btn.Width = (childWidth == 0 ? btn.Width : childWidth);
                btn.Height = (childHeight == 0 ? btn.Height : childHeight);
                btn.Left = (childLeft == 0 ? btn.Left : childLeft);
                SetChildrenSize(btn.Items, childWidth, childHeight, childLeft);
            }
        }

        internal void ReLayout()
        {
            // The stack starts one ItemVerticalSpace below the top; LayoutCollection consumes
            // index and top across the whole tree and clears enoughSpace when a button did not
            // fit, which enables Downward.
            int top = ItemVerticalSpace;
            int index = -1;
            bool enoughSpace = true;
            LayoutCollection(Items, ItemVerticalSpace, ref index, ref top, ref enoughSpace);
            DisplayScroll(ScrollIndex > 0, !enoughSpace);
            Invalidate();
        }

        /// <summary>
        /// index, top and enoughSpace are shared across the recursion so children continue the same
        /// numbering and stack right after their parent. With defaults (height 632, items 46, gaps
        /// 24, no children, index 0) buttons land at 24, 94, 164 up to 514; the ninth needs 584 +
        /// 46 + 24 = 654 &gt; 632, so it and every later button are hidden.
        /// </summary>
        private void LayoutCollection(FunctionButtonExCollection funcs, int verticalSpace, ref int index, ref int top, ref bool enoughSpace)
        {
            if (funcs == null || funcs.Count == 0)
            {
                return;
            }
            foreach (FunctionButtonEx func in funcs)
            {
                index++;
                // Buttons before the scroll index, and all buttons after the first one that did
                // not fit, are hidden but still numbered.
                if (index < ScrollIndex || !enoughSpace)
                {
                    func.Visible = false;
                }
                else
                {
                    // The limit is the full height while unscrolled and the top of the scroll
                    // buttons once scrolled, because those are then shown; the gap after the
                    // button must fit as well.
                    if (top + func.Height + ItemVerticalSpace <= (ScrollIndex > 0 ? Upward.Top : Height))
                    {
                        func.Visible = true;
                        func.Top = top;
                        top += func.Height;
                        // A button with children is followed by ChildItemSpace so its children sit
                        // closer; otherwise by verticalSpace, which is ItemVerticalSpace at the
                        // top level and ChildItemSpace inside a child collection.
                        top += (func.Items.Count > 0 ? ChildItemSpace : verticalSpace);
                    }
                    else
                    {
                        // Running out of room means the scroll buttons will show, so the previous
                        // sibling, or that sibling's last child, is hidden if it now reaches into
                        // the band above Upward.
                        func.Visible = false;
                        enoughSpace = false;
                        int preIndex = funcs.IndexOf(func);
                        if (preIndex > 0)
                        {
                            FunctionButtonEx preBtn = funcs[preIndex - 1];
                            if (preBtn.Items.Count > 0)
                            {
                                preBtn = preBtn.Items[preBtn.Items.Count - 1];
                            }
                            if (preBtn.Top + preBtn.Height + ItemVerticalSpace > Upward.Top)
                            {
                                preBtn.Visible = false;
                            }
                        }
                    }
                }
                // Children are laid out right after their parent, hidden or not, so numbering
                // stays in tree order.
                LayoutCollection(func.Items, ChildItemSpace, ref index, ref top, ref enoughSpace);
                // At the top level, after a group whose last child is shown, this raises that
                // child's ChildItemSpace gap to a full ItemVerticalSpace; with defaults 0 and 24
                // it adds 24.
                if (func.Items.Count > 0 && funcs.Owner == null && func.Items[func.Items.Count - 1].Visible)
                {
                    top += (ItemVerticalSpace - ChildItemSpace);
                }
                // enoughSpace may have turned false inside the children, so the parent is
                // rechecked and hidden if it would overlap the scroll buttons.
                if (func.Visible && !enoughSpace && func.Top + func.Height + ItemVerticalSpace > Upward.Top)
                {
                    func.Visible = false;
                }
            }
        }

        internal void BeforeChanging(FunctionButtonEx btn, System.ComponentModel.CancelEventArgs e)
        {
            // The button's cancel flag is wrapped in the bar's own args and the handlers' decision
            // copied back, letting a BeforeButtonStatusChanging subscriber veto the change.
            FunctionButtonExChangingEventArgs args = new FunctionButtonExChangingEventArgs(btn, e.Cancel);
            OnBeforeButtonStatusChanging(args);
            e.Cancel = args.Cancel;
        }

        public event EventHandler<FunctionButtonExChangingEventArgs> BeforeButtonStatusChanging;

        protected virtual void OnBeforeButtonStatusChanging(FunctionButtonExChangingEventArgs e)
        {
            if (BeforeButtonStatusChanging != null)
                BeforeButtonStatusChanging(this, e);
        }

        internal void StatusChanged(FunctionButtonEx btn)
        {
            // Every other button found Active anywhere in the tree is passed to SetStatusUnChanged
            // with Normal before ButtonStatusChanged is raised; the args carry Cancel false.
            ClearAllActivedStatus(Items, btn);
            FunctionButtonExChangingEventArgs eventArgs = new FunctionButtonExChangingEventArgs(btn, false);
            OnButtonStatusChanged(eventArgs);
        }

        private void ClearAllActivedStatus(FunctionButtonExCollection coll, FunctionButtonEx btnCurrent)
        {
            if (coll == null || coll.Count == 0)
            {
                return;
            }
            foreach (FunctionButtonEx btn in coll)
            {
                if (btn != btnCurrent && btn.ButtonStatus == ButtonStatus.Active)
                {
                    btn.SetStatusUnChanged(ButtonStatus.Normal);
                }
                ClearAllActivedStatus(btn.Items, btnCurrent);
            }
        }

        public event EventHandler<FunctionButtonExChangingEventArgs> ButtonStatusChanged;

        protected virtual void OnButtonStatusChanged(FunctionButtonExChangingEventArgs e)
        {
            if (ButtonStatusChanged != null)
                ButtonStatusChanged(this, e);
        }

        #region ILocalizationLayOut Members

        /// <summary>
        /// Dock value restored for left-to-right layouts; taken from the first Dock change seen
        /// while it is still None.
        /// </summary>
        private DockStyle m_defaultDockStyle = DockStyle.None;

        protected DockStyle DefaultDockStyle
        {
            get { return m_defaultDockStyle; }
            set { m_defaultDockStyle = value; }
        }

        protected override void OnDockChanged(EventArgs e)
        {
            if (this.DefaultDockStyle == DockStyle.None)
            {
                this.DefaultDockStyle = this.Dock;
            }
            this.LocalizationLayOut();
        }

        public virtual void LocalizationLayOut()
        {
            // Returns without changes when no current language is reported.
            LanguageFeatures curLanguage = LanguageConfig.GetCurrentLanguageFeatures();
            if (curLanguage == null)
            {
                return;
            }
            // Under right to left a Left default becomes Right and vice versa, other styles leave
            // Dock as is. Assigning Dock re-enters OnDockChanged, which settles because the second
            // pass assigns the value Dock already has.
            if (curLanguage.LayoutMode == LayoutMode.RightToLeft)
            {
                if (this.DefaultDockStyle == DockStyle.Left)
                {
                    this.Dock = DockStyle.Right;
                }
                if (this.DefaultDockStyle == DockStyle.Right)
                {
                    this.Dock = DockStyle.Left;
                }
            }
            else
            {
                this.Dock = this.DefaultDockStyle;
            }
        }

        #endregion
    }

    /// <summary>
    /// container is the bar each inserted button is parented to and relaid on; owner is the button
    /// whose children this holds, null at the bar's top level.
    /// </summary>
    public class FunctionButtonExCollection : System.Collections.CollectionBase
    {
        private FunctionBarEx container;
        private FunctionButtonEx owner;

        internal FunctionButtonExCollection(FunctionBarEx container)
        {
            this.container = container;
            this.owner = null;
        }

        internal FunctionButtonExCollection(FunctionBarEx container, FunctionButtonEx owner)
        {
            this.container = container;
            this.owner = owner;
        }

        internal FunctionButtonEx Owner
        {
            get { return owner; }
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            base.OnRemoveComplete(index, value);
            // The removed button is detached from the bar before the rest is restacked.
            FunctionButtonEx btn = (FunctionButtonEx)value;
            btn.Parent = null;
            if (container != null)
            {
                this.container.ReLayout();
            }
        }

        protected override void OnInsertComplete(int index, object value)
        {
            base.OnInsertComplete(index, value);
            // Without a container the button is stored but not sized, parented or laid out.
            if (container == null)
            {
                return;
            }
            FunctionButtonEx instance = (FunctionButtonEx)value;
            if (owner == null)
            {
                instance.Width = container.ItemWidth;
                instance.Height = container.ItemHeight;
                instance.Left = container.Width > instance.Width ? (container.Width - instance.Width) / 2 : 0;
            }
            else
            {
                instance.Width = container.ChildItemWidth;
                instance.Height = container.ChildItemHeight;
                instance.Left = container.Width > instance.Width ? (container.Width - instance.Width) / 2 : 0;
            }
            // Setting Parent also gives the button a fresh child collection bound to the bar.
            instance.Parent = container;
            this.container.ReLayout();
        }

        public FunctionButtonEx this[int index]
        {
            get
            {
                // Out-of-range indices return null instead of throwing, so callers must check the
                // result.
                if (index < 0 || index >= Count)
                {
                    return null;
                }
                return (FunctionButtonEx)List[index];
            }
        }

        public int Add(FunctionButtonEx button)
        {
            // A button already present is not added twice; its existing index is returned.
            if (List.Contains(button))
            {
                return List.IndexOf(button);
            }
            return List.Add(button);
        }

        /// <summary>
        /// 增加一个新的按钮
        /// </summary>
        /// <returns>新按钮</returns>
        public FunctionButtonEx Add()
        {
            FunctionButtonEx newButton = new FunctionButtonEx();
            // The insert hook sizes and parents the new button before it is returned.
            List.Add(newButton);
            return newButton;
        }

        public void Remove(StepItem button)
        {
            if (!List.Contains(button))
            {
                return;
            }
            // Remove never drops the only remaining item, and an absent button is ignored.
            if (Count == 1)
            {
                return;
            }
            List.Remove(button);
        }

        public void Insert(int index, FunctionButtonEx button)
        {
            // A button already present is ignored, not moved.
            if (List.Contains(button))
            {
                return;
            }
            List.Insert(index, button);
        }

        public int IndexOf(FunctionButtonEx button)
        {
            return List.IndexOf(button);
        }

        public bool Contains(FunctionButtonEx button)
        {
            return List.Contains(button);
        }
    }

    /// <summary>
    /// A button that has children acts as a group header whose clicks and mouse-status changes are
    /// ignored. Items stays null until the button first gets a parent, so members reading
    /// Items.Count need a parent first.
    /// </summary>
    public class FunctionButtonEx : VirtualImageButton
    {
        private FunctionButtonExCollection items;

        /// <summary>
        /// Placeholder bounds; the insert hook resizes and repositions the button.
        /// </summary>
        internal FunctionButtonEx()
            : base(1, 1, 8, 8, 2)
        {
        }

        public FunctionButtonEx(int left, int top, int width, int height, int radius)
            : base(left, top, width, height, radius)
        {

        }

        public override Control Parent
        {
            get 
            {
                return base.Parent;
            }
            set
            {
                // On a real change, current children are detached and a new empty collection tied
                // to the new parent replaces the old one, so children do not follow the button.
                // The new parent must be a FunctionBarEx or null, or the cast throws.
                if (base.Parent != value)
                {
                    if (items != null)
                    {
                        foreach (FunctionButtonEx child in items)
                        {
                            child.Parent = null;
                        }
                    }
                    base.Parent = value;
                    items = new FunctionButtonExCollection((FunctionBarEx)value, this);
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FunctionButtonExCollection Items
        {
            get { return items; }
        }

        protected override void OnClick(EventArgs e)
        {
            if (Items.Count > 0)
            {
                return;
            }
            base.OnClick(e);
            // Leaf buttons toggle Normal to Active; any other status becomes Normal.
            if (ButtonStatus == ButtonStatus.Normal)
            {
                ButtonStatus = ButtonStatus.Active;
                return;
            }
            ButtonStatus = ButtonStatus.Normal;
        }

        protected override MouseStatus MouseStatus
        {
            get
            {
                return base.MouseStatus;
            }
            set
            {
                // Group headers keep their mouse status, so they show no hover or press look.
                if (Items.Count > 0)
                {
                    return;
                }
                base.MouseStatus = value;
            }
        }

        protected override void OnBeforeButtonStatusChanged(System.ComponentModel.CancelEventArgs e)
        {
            // Without a parent no handler can cancel the change.
            if (Parent != null)
                ((FunctionBarEx)Parent).BeforeChanging(this, e);
        }

        protected override void OnButtonStatusChanged(EventArgs e)
        {
            // The bar resets other active buttons and raises ButtonStatusChanged.
            if (Parent != null)
                ((FunctionBarEx)Parent).StatusChanged(this);
        }
    }

    /// <summary>
    /// Adds no behavior; a distinct type for the bar's Upward and Downward buttons.
    /// </summary>
    public class FunctionScrollButton : VirtualImageButton
    {
        public FunctionScrollButton(int left, int top, int width, int height, int radius)
            : base(left, top, width, height, radius)
        {

        }
    }

    /// <summary>
    /// Cancel only takes effect through BeforeButtonStatusChanging; the args raised after a change
    /// are not read back.
    /// </summary>
    public class FunctionButtonExChangingEventArgs : CancelEventArgs
    {
        private FunctionButtonEx changingButton;

        public FunctionButtonExChangingEventArgs(FunctionButtonEx changingButton, bool cancel)
            : base(cancel)
        {
            this.changingButton = changingButton;
        }

        public FunctionButtonEx ChangingButton
        {
            get { return changingButton; }
        }
    }
}
