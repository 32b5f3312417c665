/*
 * Hosts a vertical menu of MainMenuItem and SubMenuItem controls on the left and a scrolling
 * content panel on the right into which a sub-form is embedded. The selection is one integer hash,
 * (main index + 1) * 100 + (sub index + 1), so 100 is the first main item with no sub item and 203
 * the third sub item of the second main item. Click handlers build that hash and assign
 * ActiveIndexHash, whose setter checks the loaded form, flips Active flags, raises
 * MenuItemPreChanged, places the panel, rebuilds MenuPath, clears the panel and raises
 * MenuItemChanged. OnLayout positions the menu controls once and, if nothing is selected yet,
 * selects hash 100. LoadForm then embeds a form into the cleared panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Login.ControlLibrary.Controls
{
    public partial class FormMain : UserControl
    {
        #region Menu item changed handlers

        /// <summary>
        /// Raised last in a selection change, after the content panel has been cleared.
        /// </summary>
        public delegate void MenuItemChangedHandler(object sender);
        public event MenuItemChangedHandler MenuItemChanged;

        /// <summary>
        /// Raised after the outgoing items are deactivated and before the new ones are activated.
        /// </summary>
        public delegate void MenuItemPreChangedHandler(object sender);
        public event MenuItemPreChangedHandler MenuItemPreChanged;

        public delegate void MenuSubItemPreChangedHandler(object sender);
        public event MenuSubItemPreChangedHandler MenuSubItemPreChanged;

        #endregion

        #region Variable/properties definitions

        /// <summary>
        /// Panel size captured at the end of the first layout; LoadForm uses it as the minimum size
        /// of embedded content.
        /// </summary>
        private Size _MinimumSize = new Size();
        /// <summary>
        /// Its IsFormValid result can veto a selection change; it is closed when another form loads
        /// or the parent form closes.
        /// </summary>
        public AbstractSubForm LoadedForm = null;
        private List<MainMenuItem> lMenuItems = new List<MainMenuItem>();

        /// <summary>
        /// Save the old menu item index
        /// </summary>
        private int iOldActiveIndexHash = -1;
        /// <summary>
        /// -1 until the first selection is stored.
        /// </summary>
        private int iActiveIndexHash = -1;
        private int iOldActiveIndex = -1;
        /// <summary>
        /// Main index as clamped by the setter; OnLayout tests it for -1 to make the initial
        /// selection.
        /// </summary>
        private int iActiveIndex = -1;

        /// <summary>
        /// Written only in Item_Click, which copies iActiveSubIndex here before resetting it to -1.
        /// </summary>
        private int iOldActiveSubIndex = -1;
        private int iActiveSubIndex = -1;

        /// <summary>
        /// Drives the separator line, the menu item widths and the panel's left edge.
        /// </summary>
        private int iMainMenuWidth = 180;
        /// <summary>
        /// Text of the active main item and, when one is selected, its sub item; rebuilt on every
        /// selection change.
        /// </summary>
        private List<string> lMenuPath = new List<string>();

        #endregion

        #region Constructors

        public FormMain()
        {
            this.InitializeComponent();
            this.DrawSubmenu();
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Content serialization makes the designer persist the items inside the list, which has no
        /// setter.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public List<MainMenuItem> MenuItems
        {
            get { return this.lMenuItems; }
        }

        public int ActiveIndexHash
        {
            get { return this.iActiveIndexHash; }
            set
            {
                // menu hash = iIndex * 100 + iSubIndex
                int i = ((iOldActiveIndexHash / 100) - 1);
                // Decode old, current and new hashes into zero-based indices. With C# truncating
                // division, a hash of -1 gives main index -1 and sub index -2; 203 gives main 1
                // and sub 2.
                int j = (iOldActiveIndexHash % 100) - 1;
                int iIndex = ((iActiveIndexHash / 100) - 1);
                int iSubIndex = (iActiveIndexHash % 100) - 1;
                int iNewIndex = ((value / 100) - 1);
                int iNewSubIndex = (value % 100) - 1;


                //Firing events
                if (iActiveIndexHash != value && lMenuItems.Count > 0)
                {
                    // An invalid loaded form cancels the change: nothing is deactivated, no event
                    // fires and the hash stays as it was.
                    if (this.LoadedForm != null && this.LoadedForm.IsFormValid() == false)
                        return;

                    // Clear the current sub item and the one before it; the bounds checks skip
                    // hashes whose sub part names no item, such as 100.
                    if (iSubIndex > -1 && iIndex > -1 && lMenuItems[iIndex].SubMenu.Count > iSubIndex)
                        lMenuItems[iIndex].SubMenu[iSubIndex].Active = false;

                    if (i > -1 && j > -1 && lMenuItems[i].SubMenu.Count > j)
                        lMenuItems[i].SubMenu[j].Active = false;

                    // Remembered so the next change also clears this hash's sub item.
                    if (iActiveIndexHash > -1)
                    {
                        lMenuItems[iIndex].Active = false;
                        this.iOldActiveIndexHash = iActiveIndexHash;
                    }

                    if (this.MenuItemPreChanged != null)
                        this.MenuItemPreChanged(this);

                    
                    // In range, the hash is stored. Out of range, the first or last item is
                    // activated and iActiveIndex set, while iActiveIndexHash keeps its previous
                    // value.
                    if (iNewIndex <= lMenuItems.Count - 1 && iNewIndex >= 0)
                    {

                        lMenuItems[iNewIndex].Active = true;
                        this.iActiveIndexHash = value;
                        this.iActiveIndex = iNewIndex;
                    }
                    else if (iNewIndex < 0)
                    {
                        lMenuItems[0].Active = true;
                        this.iActiveIndex = 0;
                    }
                    else
                    {
                        lMenuItems[lMenuItems.Count - 1].Active = true;
                        this.iActiveIndex = lMenuItems.Count - 1;
                    }

                    if (iNewSubIndex > -1 && lMenuItems[iNewIndex].SubMenu.Count > iNewSubIndex)
                        lMenuItems[iNewIndex].SubMenu[iNewSubIndex].Active = true;

                    // Both read the hash stored above, so they must follow it.
                    this.SetPanel();
                    this.SetMenuPath();

                    //Controls clearing for FormMain after FormActivating
                    this.pnlContent.Controls.Clear();

                    // Raised only after the panel has been emptied.
                    if (this.MenuItemChanged != null)
                        this.MenuItemChanged(this);
                }
            }
        }

        //check with the functionlist you are working with since it depends
        //if it declares 0 or 1 as the first index
        public int ActiveIndex
        {
            // Derived from the hash, not iActiveIndex: 203 gives 1, and -1 before any selection.
            get { return (iActiveIndexHash / 100) - 1; }
        }

        public int OldActiveSubIndex
        {
            get { return this.iOldActiveSubIndex; }
        }

        //same for functions
        public int ActiveSubIndex
        {
            // 203 gives 2; 100 gives -1, meaning no sub item.
            get { return (iActiveIndexHash % 100) - 1; }
        }

        public int MainMenuWidth
        {
            get { return this.iMainMenuWidth; }
            set
            {
                this.iMainMenuWidth = value;
                // Repaints the separator at the new width; item widths are set only in the first
                // layout, the panel position on the next selection change.
                this.Invalidate();
            }
        }

        /// <summary>
        /// Hidden from the property grid.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public List<string> MenuPath
        {
            get { return this.lMenuPath; }
        }

        #endregion

        #region Private paint functions

        /// <summary>
        /// Collects first and removes afterwards, since removing from Controls while enumerating it
        /// would break the enumeration; the exact type match leaves subclasses of SubMenuItem in
        /// place.
        /// </summary>
        private void ClearSubmenu()
        {
            List<Control> lRemoving = new List<Control>();
            foreach (Control c in Controls)
            {
                //continue if c subitem else abort
                if (c.GetType() != typeof(SubMenuItem))
                {
                    continue;
                }

                lRemoving.Add(c);
            }

            foreach (Control c in lRemoving)
            {
                Controls.Remove(c);
            }
        }

        /// <summary>
        /// Called from the constructor, where lMenuItems is still empty, so the loop does not run
        /// there. For each main item with sub items it stacks them at x=35 below the item, hooks
        /// their click handler, adds them as children and moves later main items down.
        /// </summary>
        private void DrawSubmenu()
        {
            //paint submenu and reset main menu locations
            for (int i = 0; i < lMenuItems.Count; i++)
            {
                if (lMenuItems[i].SubMenu.Count > 0)
                {
                    int iParentLocationY;
                    int iSubPointsheight;
                    int iLocY;
                    int iSubPointsPosY;
                    int tmpCounter;

                    //Place submenu below mainmenu
                    Point pData = lMenuItems[i].Location;
                    iParentLocationY = pData.Y + lMenuItems[ActiveIndex].Height;

                    iSubPointsheight = 0;
                    iSubPointsPosY = 0;

                    foreach (SubMenuItem sSubMenu in lMenuItems[i].SubMenu)
                    {
                        // Each sub item's top is the parent's bottom plus the heights of those
                        // above it plus 5.
                        sSubMenu.Location = new Point(35, iParentLocationY + iSubPointsheight + 5);
                        sSubMenu.Click += new EventHandler(this.SubItem_Click);
                        Controls.Add(sSubMenu);

                        Point pSubData = sSubMenu.Location;
                        iSubPointsPosY = pSubData.Y;
                        iSubPointsheight += sSubMenu.Height;
                    }

                    // Later items move by the last sub item's top minus the parent bottom plus 10;
                    // e.g. bottom 65 and last top 120 shift them 65 pixels.
                    iLocY = ActiveIndex + 1;

                    // check if there exist any Items below the subitems
                    if (lMenuItems.Count - 1 >= iLocY)
                    {
                        // move those menu items, according to the height of subitems 
                        // and the padding between the mainmenuitem and the subitems
                        for (tmpCounter = iLocY; tmpCounter < lMenuItems.Count; tmpCounter++)
                            lMenuItems[tmpCounter].Location = new Point(lMenuItems[tmpCounter].Location.X, lMenuItems[tmpCounter].Location.Y + (iSubPointsPosY - iParentLocationY) + 10);
                    }
                } // end iaf if submenu count > 0
            } // end iterate menu items
        }

        /// <summary>
        /// Object reset because of previous menu item draw offsets
        /// </summary>
        private void ResetMenuPositions()
        {
            // Only Y is restored to the value recorded in the first layout; items whose Name was
            // never recorded keep their location.
            foreach (MainMenuItem i in lMenuItems)
            {
                if (this.dMenuPositions.ContainsKey(i.Name))
                {
                    Point Loc = i.Location;
                    if (Loc.Y != this.dMenuPositions[i.Name])
                    {
                        i.Location = new Point(i.Location.X, this.dMenuPositions[i.Name]);
                    }
                }
            }
        }

        #endregion

        #region Layout

        /// <summary>
        /// Y of each main item at first layout, keyed by Name; with duplicate names only the first
        /// item's position is kept.
        /// </summary>
        private Dictionary<string, int> dMenuPositions = new Dictionary<string, System.Int32>();
        
        /// <summary>
        /// Padding between the rows on the form dependent to parent container, height of the main menuitems and their subitems
        /// </summary>
        const int iFormPadding = 40;
        
        /// <summary>
        /// Left margin of the menu column, also part of the gap between menu and panel.
        /// </summary>
        const int iMenuColPadding = 20;
        /// <summary>
        /// Padding beteween the mainmenuitem/submenuitem 
        /// </summary>
        const int iMenuRowPadding = 5;
        
        /// <summary>
        /// Padding between the panel (where information are displayed) and the middle menu item.
        /// </summary>
        const int iPanelLeftPadding = 2;
        #endregion

        /// <summary>
        /// Adjust the panel that will display server response and other things
        /// </summary>
        private void SetPanel()
        {
            int iLeft = FormMain.iPanelLeftPadding;
            // With the default width 180 the panel starts at 180 + 20 + 2 = 202 and fills the
            // remaining width and full height.
            int iX = this.iMainMenuWidth + FormMain.iMenuColPadding + iLeft;
            this.pnlContent.Location = new Point(iX, 0);
            this.pnlContent.Width = this.ClientRectangle.Width - iX;
            this.pnlContent.Height = this.ClientRectangle.Height;
        }

        private void SetMenuPath()
        {
            lMenuPath.Clear();
            // The sub item text is added only when the hash's sub part names an existing sub item.
            if (ActiveIndex > -1)
            {
                lMenuPath.Add(lMenuItems[ActiveIndex].Text);
                if (this.ActiveSubIndex > -1 && lMenuItems[ActiveIndex].SubMenu.Count > this.ActiveSubIndex)
                    lMenuPath.Add(lMenuItems[ActiveIndex].SubMenu[this.ActiveSubIndex].Text);
            }
        }

        #region Events

        private void SubItem_Click(object sender, EventArgs e)
        {
            //calculate Hash
            SubMenuItem msSelectedItem = sender as SubMenuItem;

            // Both parts are stored one-based: parent 0 and third sub item give hash 103.
            int iIndex = lMenuItems[msSelectedItem.ParentIndex].SubMenu.IndexOf(msSelectedItem);
            this.ActiveIndexHash = ((msSelectedItem.ParentIndex + 1) * 100 + iIndex + 1);
        }

        private void Item_Click(object sender, EventArgs e)
        {
            MainMenuItem item = sender as MainMenuItem;
            // One-based position of the clicked item.
            int index = lMenuItems.IndexOf(item) + 1;
            int currentIndex = (this.ActiveIndexHash / 100) - 1;
            
            // Clicking the already active main item does nothing.
            if (currentIndex + 1 != index)
            {
                this.iOldActiveSubIndex = this.iActiveSubIndex;
                this.iActiveSubIndex = -1;
                // Ends as 1 when the item has sub items, selecting its first, or 0 when it has
                // none; index 2 always uses sub value 2. Example: the third item with sub items
                // gives hash 301.
                int subindex = 0;

                //deactivate all subitems
                foreach (SubMenuItem ssm in lMenuItems[index - 1].SubMenu)
                {
                    ssm.Active = false;
                    subindex = 1;
                }

                if (index == 2)
                    subindex = 2;

                // Goes through the setter so the validity check and events apply.
                this.ActiveIndexHash = (index * 100 + subindex);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            //adjust panel, put line that seperates form menu and panel
            Pen grayPen = new Pen(ColorTranslator.FromHtml("#666666"));
            Graphics grx = e.Graphics;
            // Separator 5 pixels right of the menu width, stopping 60 pixels above the bottom.
            grx.DrawLine(grayPen, MainMenuWidth + 5, 0, MainMenuWidth + 5, this.ClientRectangle.Height - 60);
            base.OnPaint(e);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (this.Parent != null)
            {
                this.Width = this.Parent.ClientSize.Width;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (this.Parent != null)
            {
                this.Width = this.Parent.ClientSize.Width;
            }
            // Repaints so the separator's length follows the new height.
            this.Invalidate();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            // Menu items start at (20, 40).
            int iYPosition = FormMain.iFormPadding;
            int iXPosition = FormMain.iMenuColPadding;
            // On the first layout with items, hash 100 is selected through the full setter, events
            // included, before items are positioned.
            if (this.iActiveIndex == -1 && lMenuItems.Count > 0)
            {
                this.ActiveIndexHash = 100;
            }

            // Positions are assigned once; later layouts leave the items where they are.
            if (this.LayoutInitialized == false)
            {
                foreach (MainMenuItem m in lMenuItems)
                {
                    m.Location = new Point(iXPosition, iYPosition);
                    // Default width 180 - 20 + 10 = 170; height 25.
                    m.Size = new Size(this.iMainMenuWidth - iXPosition + 10, 25);
                    m.Click += new EventHandler(this.Item_Click);
                    this.Controls.Add(m);
                    
                    if (dMenuPositions.ContainsKey(m.Name) == false)
                    {
                        dMenuPositions.Add(m.Name, iYPosition);
                    }

                    iYPosition = iYPosition + m.Height + FormMain.iMenuRowPadding;

                    if (m.SubMenu.Count > 0)
                    {
                        foreach (SubMenuItem s in m.SubMenu)
                        {
                            // Sub items share the main items' x; each row advances by its height
                            // plus 5, and a main item without sub items gets 20 extra pixels below
                            // it.
                            s.Location = new Point(FormMain.iMenuColPadding, iYPosition);
                            s.Size = new Size(this.iMainMenuWidth - iXPosition + 10, 25);
                            s.Click += new EventHandler(this.SubItem_Click);
                            this.Controls.Add(s);

                            iYPosition = iYPosition + s.Height + FormMain.iMenuRowPadding;
                        }
                    }
                    else
                        iYPosition += 20;
                }

                // The panel's size at this point becomes the minimum for loaded forms.
                this._MinimumSize = new Size(this.pnlContent.Size.Width, this.pnlContent.Size.Height);
                this.LayoutInitialized = true;
            }

            base.OnLayout(e);
        }

        bool LayoutInitialized = false;
        protected override void OnCreateControl()
        {
            // Hooked here so the embedded form is closed when the window holding this control
            // closes.
            this.ParentForm.FormClosing += new FormClosingEventHandler(this.ParentForm_FormClosing);
            base.OnCreateControl();
        }

        private void ParentForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.LoadedForm != null)
            {
                this.LoadedForm.Close();
            }
        }

        #endregion

        #region Public functions

        /// <summary>
        /// Embed the form into the current form as a content page
        /// </summary>
        /// <param name="FormToLoad">Form which content should be displayed</param>
        public void LoadForm(AbstractSubForm FormToLoad)
        {
            // The previous form is closed before the panel is emptied.
            if (this.LoadedForm != null)
            {
                this.LoadedForm.Close();
            }

            //remove all existing forms from section
            pnlContent.Controls.Clear();

            //setup minimum size element for panel
            Panel minsize = new Panel();
            // Thin strips at the origin, one minimum-width wide and one minimum-height tall, give
            // the auto-scrolling panel content that reaches the minimum size.
            minsize.Size = new Size(this._MinimumSize.Width, 1);
            minsize.Location = new Point(0, 0);
            minsize.BackColor = System.Drawing.Color.Red;
            this.pnlContent.Controls.Add(minsize);

            Panel minsizeVertical = new Panel();
            minsizeVertical.Size = new Size(1, this._MinimumSize.Height);
            minsizeVertical.Location = new Point(0, 0);
            minsize.BackColor = System.Drawing.Color.White;
            this.pnlContent.Controls.Add(minsizeVertical);

            Panel p = new Panel();
            // Wrapper sized to the panel's client area, anchored on all sides to follow it, and
            // never smaller than the minimum.
            p.Size = new Size(this.pnlContent.ClientRectangle.Width, this.pnlContent.ClientRectangle.Height);
            p.Location = new Point(0, 0);
            p.MinimumSize = new Size(this._MinimumSize.Width, this._MinimumSize.Height);
            p.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));

            //setup form for embedding
            FormToLoad.TopLevel = false;
            // With TopLevel off (set above), the form can sit inside another control; it is
            // borderless, fills the panel and follows it through anchoring.
            FormToLoad.Location = new Point(0, 0);
            FormToLoad.Visible = true;
            FormToLoad.FormBorderStyle = FormBorderStyle.None;
            FormToLoad.Size = new System.Drawing.Size(this.pnlContent.ClientRectangle.Width, this.pnlContent.ClientRectangle.Height);
            FormToLoad.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            // The page gets its parent below (p): given pnlContent first as well, Mono makes its window twice and raises Load twice
            FormToLoad.MinimumSize = new Size(this._MinimumSize.Width, this._MinimumSize.Height);

            //return instance
            this.LoadedForm = FormToLoad;

            //Anchor right bottom border to panel
            p.Controls.Add(FormToLoad);

            // Added after the form is already inside the wrapper.
            pnlContent.Controls.Add(p);
        }

        #endregion
    }
}
