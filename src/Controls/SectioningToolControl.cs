/*
 * Provides the sectioning tool panel, where the model's bounding box is split into one to eight
 * equal section boxes and one of them is edited at a time through the assigned SectioningTool and
 * a property grid. Toolbar combos choose the box count and the current box. Changing the count
 * rebuilds the boxes in the document's SectioningBoxes list, and choosing a box copies that entry
 * into the tool and the document's SectioningBox. Resizing the tool's box writes it back into the
 * current list slot. Reset restores one box to its even-split default, Reset All rebuilds every
 * box, and Invert sets the document's inversion flag.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.StruCad;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Shared.Controls;
using System.Windows.Forms.Design;
using TALLENEX.Shared.Geometry;
using System.Linq;

namespace TALLENEX.Applications.StruWalker.Controls
{
    /// <summary>
    /// Tool panel that keeps three views of the active section box in step: the SectioningBoxes
    /// entry chosen in the Current Box combo, the document's SectioningBox, and
    /// mSectioningTool.SectionBox. Combo values are 1-based and are turned into 0-based list
    /// indexes by subtracting one.
    /// </summary>
    public class SectioningToolControl : BaseToolControl
    {
        /// <summary>
        /// Tool shown in the grid and edited in the 3D view. It is null until the SectioningTool
        /// property is assigned, and the combo and button handlers use it directly, so they expect
        /// it to be set first.
        /// </summary>
        private SectioningTool mSectioningTool = null;
        /// <summary>
        /// Grid row whose Scale edit was rejected, kept so that Reselect can select it again once
        /// the grid has finished handling the edit.
        /// </summary>
        private GridItem mCurrentItem = null;

        //toolbar names
        private string mNumberOfBoxesToolbar = "NumberOfBoxesToolbar";
        /// <summary>
        /// Tool key used to look up the Number of Boxes combo through mToolbarsManager. It must
        /// match the key given to that ComboBoxTool in InitializeComponent and the case label in
        /// mToolbarsManager_ToolValueChanged.
        /// </summary>
        private string mNumberOfBoxesComboBox = "NumberOfBoxesComboBox";
        /// <summary>
        /// Toolbar holding the Current Box combo, whose items are rebuilt by
        /// PopulateCurrentBoxCombo whenever the number of boxes changes.
        /// </summary>
        private string mCurrentBoxToolbar = "CurrentBoxToolbar";
        /// <summary>
        /// Key of the Current Box combo. Its selected DataValue, minus one, is the index into
        /// SectioningBoxes used by the resize, reset and selection handlers.
        /// </summary>
        private string mCurrentBoxComboBox = "CurrentBoxComboBox";

        /// <summary>
        /// Box last made current. It starts as the document's bounding box on load and is updated
        /// whenever Reset or a combo change picks a new current box.
        /// </summary>
        private Box tempBox;
        /// <summary>
        /// Public constructor
        /// </summary>
        public SectioningToolControl()
        {
            // Must run first, because the populate calls below look up toolbars and combos that
            // only exist once InitializeComponent has created them.
            InitializeComponent();
            // Fills the count combo with the values 1 to 8 and selects 1.
            PopulateNumberOfBoxesCombo();
            // A count of 1 matches the default selected by the previous call, so the Current Box
            // combo starts with the single item 1.
            PopulateCurrentBoxCombo(1);
        }

        /// <summary>
        /// Gets or sets this object's SectioningTool
        /// </summary>
        public SectioningTool SectioningTool
        {
            get { return mSectioningTool; }
            set
            {
                // Assigning null only clears the field; the grid keeps whatever it was showing.
                mSectioningTool = value;
                if (mSectioningTool != null)
                {
                    // Every non-null assignment adds this handler, so resizes of the tool's box
                    // are written back into the document list through
                    // SectioningTool_BoundingBoxResized.
                    mSectioningTool.BoundingBoxResized += new EventHandler(SectioningTool_BoundingBoxResized);
                    // Copies the StruWalker control's unit settings onto the tool before the grid
                    // shows it, so values appear in the current units. This does nothing if no
                    // StruWalker control is attached yet.
                    UpdateUnits();
                    mPropertyGrid.SelectedObject = mSectioningTool;
                }
            }
        }

        /// <summary>
        /// Populates 'Number of Boxes to Sectioning Toolbar'
        /// </summary>
        public void PopulateNumberOfBoxesCombo()
        {
            // To fix bug 4668, clear value list and repopulate; we don't want it to have items added each time the user does a sectioning
            ((ComboBoxTool)mToolbarsManager.Toolbars[mNumberOfBoxesToolbar].Tools[mNumberOfBoxesComboBox]).ValueList.ValueListItems.Clear();

            // populate number of boxes to sectioning toolbar
            for (int i = 0; i < 8; i++)
            {
                ((ComboBoxTool)mToolbarsManager.Toolbars[mNumberOfBoxesToolbar].Tools[mNumberOfBoxesComboBox]).ValueList.ValueListItems.Add(i + 1, (i + 1).ToString());
            }
            // Set default number of boxes to first box
            ((ComboBoxTool)mToolbarsManager.Toolbars[mNumberOfBoxesToolbar].Tools[mNumberOfBoxesComboBox]).SelectedItem = ((ComboBoxTool)mToolbarsManager.Toolbars[mNumberOfBoxesToolbar].Tools[mNumberOfBoxesComboBox]).ValueList.ValueListItems[0];
        }

        /// <summary>
        /// Rebuilds the Current Box combo with the items 1 to num, using the same number for value
        /// and text, and selects item 1. num must be at least 1, because item 0 is selected
        /// afterwards. For num = 3 the list is 1, 2, 3 with 1 selected. Clearing first keeps
        /// repeated calls from stacking items.
        /// </summary>
        public void PopulateCurrentBoxCombo(int num)
        {
            // To fix bug 4668, clear value list and repopulate; we don't want it to have items added each time the user does a sectioning
            ((ComboBoxTool)mToolbarsManager.Toolbars[mCurrentBoxToolbar].Tools[mCurrentBoxComboBox]).ValueList.ValueListItems.Clear();

            // populate the list of choices for boxes of the selected number
            for (int i = 0; i < num; i++)
            {
                ((ComboBoxTool)mToolbarsManager.Toolbars[mCurrentBoxToolbar].Tools[mCurrentBoxComboBox]).ValueList.ValueListItems.Add(i + 1, (i + 1).ToString());
            }
            // Set default current box to first box
            ((ComboBoxTool)mToolbarsManager.Toolbars[mCurrentBoxToolbar].Tools[mCurrentBoxComboBox]).SelectedItem = ((ComboBoxTool)mToolbarsManager.Toolbars[mCurrentBoxToolbar].Tools[mCurrentBoxComboBox]).ValueList.ValueListItems[0];
        }        /// <summary>
                 /// Extends the FormLoad method to connect StruWalker Control events to methods
                 /// </summary>
                 /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The control subscribes to the StruWalker control and reads its document only at run
            // time, not in the designer.
            if (!DesignMode)
            {
                // Model changes retarget the grid and unit changes update the tool's units,
                // through the two handlers below.
                StruWalkerControl.ModelChanged += new EventHandler(StruWalkerControl_ModelChanged);
                StruWalkerControl.UnitsChanged += new EventHandler(StruWalkerControl_UnitsChanged);
                // Repeats the unit copy for a tool assigned before load, since the setter's own
                // call may have found no StruWalker control then.
                UpdateUnits();
                // tempBox starts as the whole document bounding box, which is the same extent a
                // single default box gets from CreateBoxes.
                tempBox = StruWalkerControl.StruWalkerDocument.BoundingBox;
            }
        }

        /// <summary>
        /// Updates the property grid with the current SectioningTool
        /// </summary>
        public void UpdatePropertyGridObject()
        {
            // Points the grid at the current tool, or clears the grid when no tool is assigned.
            // After any call the grid shows exactly mSectioningTool.
            if (mSectioningTool == null)
            {
                mPropertyGrid.SelectedObject = null;
                return;
            }
            else
            {
                mPropertyGrid.SelectedObject = mSectioningTool;
                return;
            }
        } 

        /// <summary>
        /// Updates the units of the sectioning tool based on the control
        /// </summary>
        private void UpdateUnits()
        {
            // Needs both the tool and the StruWalker control. Otherwise nothing is copied and the
            // grid is not refreshed.
            if ((mSectioningTool != null) && (StruWalkerControl != null))
            {
                // Length units, mass units and imperial precision are copied together so the
                // values in the grid are displayed consistently.
                mSectioningTool.Units = this.StruWalkerControl.Units;
                mSectioningTool.UnitsOfMass = this.StruWalkerControl.UnitsOfMass;
                mSectioningTool.ImperialPrecision = this.StruWalkerControl.ImperialPrecision;
                // Redraws the grid so that existing values are shown with the new unit settings.
                mPropertyGrid.Refresh();
            }
        }

        /// <summary>
        /// Reselects the current item do to change out the of the grid this cleanly clears the CurrentItem property
        /// </summary>
        private void Reselect()
        {
            // Does nothing unless a rejected Scale edit has stored a grid item.
            if (mCurrentItem != null)
                mCurrentItem.Select();
        }

        /// <summary>
        /// Method that creates boxes of certain number with even dimensions and adds to existing list
        /// </summary>
        /// <param name="numberOfBoxes"></param>
        private void CreateBoxes(int numberOfBoxes)
        {
            // Splits the document's current bounding box into numberOfBoxes equal boxes and
            // appends them to the document's SectioningBoxes list. Callers clear the list first;
            // otherwise the new boxes follow the old ones and index 0 is not the first new box.
            double minparentx = mStruWalkerControl.StruWalkerDocument.BoundingBox.MinPoint.X;
            double maxparentx = mStruWalkerControl.StruWalkerDocument.BoundingBox.MaxPoint.X;
            double minparenty = mStruWalkerControl.StruWalkerDocument.BoundingBox.MinPoint.Y;
            double maxparenty = mStruWalkerControl.StruWalkerDocument.BoundingBox.MaxPoint.Y;
            double minparentz = mStruWalkerControl.StruWalkerDocument.BoundingBox.MinPoint.Z;
            double maxparentz = mStruWalkerControl.StruWalkerDocument.BoundingBox.MaxPoint.Z;
            // Extents of the parent box along each axis. The switch compares them to choose which
            // axes to cut and divides them to get the slice widths.
            double pX = maxparentx - minparentx;
            double pY = maxparenty - minparenty;
            double pZ = maxparentz - minparentz;
            // One slot per box for each bound; box i becomes the box from (minx[i], miny[i],
            // minz[i]) to (maxx[i], maxy[i], maxz[i]).
            double[] minx = new double[numberOfBoxes];
            double[] miny = new double[numberOfBoxes];
            double[] minz = new double[numberOfBoxes];
            double[] maxx = new double[numberOfBoxes];
            double[] maxy = new double[numberOfBoxes];
            double[] maxz = new double[numberOfBoxes];

            // Every box starts as the full parent box. Each case below moves only the bounds it
            // cuts, so any bound it leaves alone keeps the parent's value.
            for (int i = 0; i < numberOfBoxes; i++)
            {
                minx[i] = minparentx;
                miny[i] = minparenty;
                minz[i] = minparentz;
                maxx[i] = maxparentx;
                maxy[i] = maxparenty;
                maxz[i] = maxparentz;
            }

            System.Collections.Generic.List<Tuple<Vector3, Vector3>> boxes = new List<Tuple<Vector3, Vector3>>();
            // Counts 1 to 8 have cases. Any other count has none, so every box stays equal to the
            // whole parent.
            switch (numberOfBoxes)
            {
                case 2:
                    // Two boxes halve the longest axis. Ties go to the earlier test, so X wins
                    // over Y and Y wins over Z; for example, extents 10, 10 and 4 are split along
                    // X.
                    if (pX >= pY && pX >= pZ)
                    {
                        // Box 0 keeps the low half and box 1 the high half: X from 0 to 20 gives
                        // 0..10 and 10..20.
                        maxx[0] = maxx[0] - pX/2;
                        minx[1] = minx[1] + pX/2;
                    }
                    else if (pY >= pX && pY >= pZ)
                    {
                        maxy[0] = maxy[0] - pY/2;
                        miny[1] = miny[1] + pY/2;
                    }
                    else
                    {
                        maxz[0] = maxz[0] - pZ/2;
                        minz[1] = minz[1] + pZ/2;
                    }
                    break;
                case 3:
                    // Three slabs of equal width along the longest axis, ordered from low to high,
                    // with the same tie rule as the two-box case.
                    if (pX >= pY && pX >= pZ)
                    {
                        // With X from 0 to 30, box 0 is 0..10 (its max lowered by 20), box 1 is
                        // 10..20 and box 2 is 20..30.
                        maxx[0] = maxx[0] - 2 * pX/3;
                        minx[1] = minx[1] + pX/3;
                        maxx[1] = maxx[1] - pX/3;
                        minx[2] = minx[2] + 2 * pX/3;
                    }
                    else if (pY >= pX && pY >= pZ)
                    {
                        maxy[0] = maxy[0] - 2 * pY / 3;
                        miny[1] = miny[1] + pY/3;
                        maxy[1] = maxy[1] - pY/3;
                        miny[2] = miny[2] + 2 * pY/3;
                    }
                    else
                    {
                        maxz[0] = maxz[0] - 2 * pZ/3;
                        minz[1] = minz[1] + pZ/3;
                        maxz[1] = maxz[1] - pZ/3;
                        minz[2] = minz[2] + 2 * pZ/3;
                    }
                    break;
                case 4:
                    // Four boxes form a 2 by 2 grid over the two longest axes. This branch takes X
                    // and Y when Z is the shortest, the next branch takes X and Z when Y is the
                    // shortest, and the last takes Y and Z.
                    if ((pX >= pY && pX >= pZ && pY >= pZ) || (pY >= pX && pY >= pZ && pX >= pZ))
                    {
                        // The order is low-low, high-low, low-high, high-high over the first and
                        // second axis. Boxes 0 and 1 share the low Y half, and boxes 2 and 3 share
                        // the high Y half.
                        maxx[0] = maxx[0] - pX/2;
                        maxy[0] = maxy[0] - pY/2;
                        minx[1] = minx[1] + pX/2;
                        maxy[1] = maxy[1] - pY/2;
                        miny[2] = miny[2] + pY/2;
                        maxx[2] = maxx[2] - pX/2;
                        minx[3] = minx[3] + pX/2;
                        miny[3] = miny[3] + pY/2;
                    }
                    else if ((pX >= pY  && pX >= pZ && pZ >= pY) || (pZ >= pX && pZ >= pY && pX >= pY))
                    {
                        maxx[0] = maxx[0] - pX/2;
                        maxz[0] = maxz[0] - pZ/2;
                        minx[1] = minx[1] + pX/2;
                        maxz[1] = maxz[1] - pZ/2;
                        minz[2] = minz[2] + pZ/2;
                        maxx[2] = maxx[2] - pX/2;
                        minx[3] = minx[3] + pX/2;
                        minz[3] = minz[3] + pZ/2;
                    }
                    else
                    {
                        // Reached when X is the shortest extent. Y and Z are halved in the same 2
                        // by 2 order.
                        maxy[0] = maxy[0] - pY/2;
                        maxz[0] = maxz[0] - pZ/2;
                        miny[1] = miny[1] + pY/2;
                        maxz[1] = maxz[1] - pZ/2;
                        minz[2] = minz[2] + pZ/2;
                        maxy[2] = maxy[2] - pY/2;
                        miny[3] = miny[3] + pY/2;
                        minz[3] = minz[3] + pZ/2;
                    }
                    break;
                case 5:
                    // Five equal slabs along the longest axis, with box i covering i/5 to (i+1)/5
                    // of its extent.
                    if (pX >= pY && pX >= pZ)
                    {
                        // With X from 0 to 50, box 0 is 0..10, box 1 is 10..20, box 2 is 20..30,
                        // box 3 is 30..40 and box 4 is 40..50.
                        maxx[0] = maxx[0] - 4 * pX / 5;
                        minx[1] = minx[1] + pX/5;
                        maxx[1] = maxx[1] - 3 * pX / 5;
                        minx[2] = minx[2] + 2 * pX / 5;
                        maxx[2] = maxx[2] - 2 * pX / 5;
                        minx[3] = minx[3] + 3 * pX / 5;
                        maxx[3] = maxx[3] - pX / 5;
                        minx[4] = minx[4] + 4 * pX / 5;
                    }
                    else if (pY >= pX  && pY >= pZ)
                    {
                        maxy[0] = maxy[0] - 4 * pY / 5;
                        miny[1] = miny[1] + pY/5;
                        maxy[1] = maxy[1] - 3 * pY / 5;
                        miny[2] = miny[2] + 2 * pY / 5;
                        maxy[2] = maxy[2] - 2 * pY / 5;
                        miny[3] = miny[3] + 3 * pY / 5;
                        maxy[3] = maxy[3] - pY / 5;
                        miny[4] = miny[4] + 4 * pY / 5;
                    }
                    else
                    {
                        maxz[0] = maxz[0] - 4 * pZ / 5;
                        minz[1] = minz[1] + pZ/5;
                        maxz[1] = maxz[1] - 3 * pZ / 5;
                        minz[2] = minz[2] + 2 * pZ / 5;
                        maxz[2] = maxz[2] - 2 * pZ / 5;
                        minz[3] = minz[3] + 3 * pZ / 5;
                        maxz[3] = maxz[3] - pZ / 5;
                        minz[4] = minz[4] + 4 * pZ / 5;
                    }
                    break;
                case 6:
                    // Six boxes form a 3 by 2 grid over the two longest axes, chosen as in the
                    // four-box case. The first of the pair in X, Y, Z order is cut in thirds and
                    // the other in halves, whichever of the two is longer.
                    if ((pX >= pY && pX >= pZ && pY >= pZ) || (pY >= pX && pY >= pZ && pX >= pZ))
                    {
                        // Boxes 0 to 2 are the X thirds in the low Y half, and boxes 3 to 5 are
                        // the same thirds in the high Y half. For example, X 0..30 and Y 0..10
                        // make box 4 span X 10..20 and Y 5..10.
                        maxx[0] = maxx[0] - 2 * pX /3;
                        maxy[0] = maxy[0] - pY / 2;
                        minx[1] = minx[1] + pX/3;
                        maxx[1] = maxx[1] - pX /3;
                        maxy[1] = maxy[1] - pY / 2;
                        minx[2] = minx[2] + 2 * pX /3;
                        maxy[2] = maxy[2] - pY / 2;
                        miny[3] = miny[3] + pY / 2;
                        maxx[3] = maxx[3] - 2 * pX / 3;
                        minx[4] = minx[4] + pX /3;
                        miny[4] = miny[4] + pY / 2;
                        maxx[4] = maxx[4] - pX /3;
                        minx[5] = minx[5] + 2 * pX /3;
                        miny[5] = miny[5] + pY / 2;
                    }
                    else if ((pX >= pY  && pX >= pZ && pZ >= pY) || (pZ >= pX && pZ >= pY && pX >= pY))
                    {
                        // Y is the shortest extent here, so X is cut in thirds and Z in halves,
                        // with boxes 0 to 2 in the low Z half.
                        maxx[0] = maxx[0] - 2 * pX /3;
                        maxz[0] = maxz[0] - pZ / 2;
                        minx[1] = minx[1] + pX /3;
                        maxx[1] = maxx[1] - pX /3;
                        maxz[1] = maxz[1] - pZ / 2;
                        minx[2] = minx[2] + 2 * pX /3;
                        maxz[2] = maxz[2] - pZ / 2;
                        minz[3] = minz[3] + pZ / 2;
                        maxx[3] = maxx[3] - 2 * pX / 3;
                        minx[4] = minx[4] + pX /3;
                        minz[4] = minz[4] + pZ / 2;
                        maxx[4] = maxx[4] - pX /3;
                        minx[5] = minx[5] + 2 * pX /3;
                        minz[5] = minz[5] + pZ / 2;
                    }
                    else
                    {
                        // X is the shortest extent here, so Y is cut in thirds and Z in halves,
                        // with boxes 0 to 2 in the low Z half.
                        maxy[0] = maxy[0] - 2 * pY /3;
                        maxz[0] = maxz[0] - pZ / 2;
                        miny[1] = miny[1] + pY /3;
                        maxy[1] = maxy[1] - pY /3;
                        maxz[1] = maxz[1] - pZ / 2;
                        miny[2] = miny[2] + 2 * pY /3;
                        maxz[2] = maxz[2] - pZ / 2;
                        minz[3] = minz[3] + pZ / 2;
                        maxy[3] = maxy[3] - 2 * pY / 3;
                        miny[4] = miny[4] + pY /3;
                        minz[4] = minz[4] + pZ / 2;
                        maxy[4] = maxy[4] - pY /3;
                        miny[5] = miny[5] + 2 * pY /3;
                        minz[5] = minz[5] + pZ / 2;
                    }
                    break;
                case 7:
                    // Seven equal slabs along the longest axis, with box i covering i/7 to (i+1)/7
                    // of its extent.
                    if (pX >= pY && pX >= pZ)
                    {
                        // With X from 0 to 70, box 0 is 0..10 and box 6 is 60..70. The max of box
                        // i is lowered by (6 - i) sevenths and its min is raised by i sevenths.
                        maxx[0] = maxx[0] - 6 * pX / 7;
                        minx[1] = minx[1] + pX /7;
                        maxx[1] = maxx[1] - 5 * pX / 7;
                        minx[2] = minx[2] + 2 * pX / 7;
                        maxx[2] = maxx[2] - 4 * pX / 7;
                        minx[3] = minx[3] + 3 * pX / 7;
                        maxx[3] = maxx[3] - 3 * pX / 7;
                        minx[4] = minx[4] + 4 * pX / 7;
                        maxx[4] = maxx[4] - 2 * pX / 7;
                        minx[5] = minx[5] + 5 * pX / 7;
                        maxx[5] = maxx[5] - pX / 7;
                        minx[6] = minx[6] + 6 * pX / 7;
                    }
                    else if (pY >= pX  && pY >= pZ)
                    {
                        maxy[0] = maxy[0] - 6 * pY / 7;
                        miny[1] = miny[1] + pY /7;
                        maxy[1] = maxy[1] - 5 * pY / 7;
                        miny[2] = miny[2] + 2 * pY / 7;
                        maxy[2] = maxy[2] - 4 * pY / 7;
                        miny[3] = miny[3] + 3 * pY / 7;
                        maxy[3] = maxy[3] - 3 * pY / 7;
                        miny[4] = miny[4] + 4 * pY / 7;
                        maxy[4] = maxy[4] - 2 * pY / 7;
                        miny[5] = miny[5] + 5 * pY / 7;
                        maxy[5] = maxy[5] - pY / 7;
                        miny[6] = miny[6] + 6 * pY / 7;
                    }
                    else
                    {
                        maxz[0] = maxz[0] - 6 * pZ / 7;
                        minz[1] = minz[1] + pZ /7;
                        maxz[1] = maxz[1] - 5 * pZ / 7;
                        minz[2] = minz[2] + 2 * pZ / 7;
                        maxz[2] = maxz[2] - 4 * pZ / 7;
                        minz[3] = minz[3] + 3 * pZ / 7;
                        maxz[3] = maxz[3] - 3 * pZ / 7;
                        minz[4] = minz[4] + 4 * pZ / 7;
                        maxz[4] = maxz[4] - 2 * pZ / 7;
                        minz[5] = minz[5] + 5 * pZ / 7;
                        maxz[5] = maxz[5] - pZ / 7;
                        minz[6] = minz[6] + 6 * pZ / 7;
                    }
                    break;
                case 8:
                    // Eight boxes halve every axis regardless of the extents. In index order X
                    // changes fastest, then Z, then Y: box 1 is high in X only, box 2 in Z only,
                    // box 4 in Y only, and box 7 is the high corner on all three axes.
                    maxx[0] = maxx[0] - pX/2;
                    maxy[0] = maxy[0] - pY/2;
                    maxz[0] = maxz[0] - pZ/2;
                    minx[1] = minx[1] + pX/2;
                    maxy[1] = maxy[1] - pY/2;
                    maxz[1] = maxz[1] - pZ/2;
                    minz[2] = minz[2] + pZ/2;
                    maxx[2] = maxx[2] - pX/2;
                    maxy[2] = maxy[2] - pY/2;
                    minx[3] = minx[3] + pX/2;
                    minz[3] = minz[3] + pZ/2;
                    maxy[3] = maxy[3] - pY/2;
                    miny[4] = miny[4] + pY/2;
                    maxx[4] = maxx[4] - pX/2;
                    maxz[4] = maxz[4] - pZ/2;
                    minx[5] = minx[5] + pX/2;
                    miny[5] = miny[5] + pY/2;
                    maxz[5] = maxz[5] - pZ/2;
                    miny[6] = miny[6] + pY/2;
                    minz[6] = minz[6] + pZ/2;
                    maxx[6] = maxx[6] - pX/2;
                    minx[7] = minx[7] + pX/2;
                    miny[7] = miny[7] + pY/2;
                    minz[7] = minz[7] + pZ/2;
                    break;
                // A single box is the whole parent box, unchanged.
                case 1:
                    break;
            }
            // Pairs each box's six bounds into a min corner point and a max corner point.
            for (int i = 0; i < numberOfBoxes; i++)
            {
                boxes.Add(Tuple.Create(new Vector3(minx[i], miny[i], minz[i]), new Vector3(maxx[i], maxy[i], maxz[i])));
            }
            
            foreach (var box in boxes)
            {
                // Appends the new boxes to the document list in index order, so Current Box item k
                // refers to entry k - 1.
                mStruWalkerControl.StruWalkerDocument.SectioningBoxes.Add(new Box(box.Item1, box.Item2));
            }

        }

        /// <summary>
        /// A method that creates boxes but doesn't add it to the list of boxes that needs to be sectioned
        /// </summary>
        /// <param name="numberOfBoxes"></param>
        private System.Collections.Generic.List<Box> CreateDefaultBoxesList(int numberOfBoxes)
        {
            // Computes the same even split of the document bounding box as CreateBoxes, for the
            // same count and in the same index order, but returns a new list instead of changing
            // the document. Reset uses it to recover one box's default extent.
            System.Collections.Generic.List<Box> boxesList = new List<Box>();
            double minparentx = mStruWalkerControl.StruWalkerDocument.BoundingBox.MinPoint.X;
            double maxparentx = mStruWalkerControl.StruWalkerDocument.BoundingBox.MaxPoint.X;
            double minparenty = mStruWalkerControl.StruWalkerDocument.BoundingBox.MinPoint.Y;
            double maxparenty = mStruWalkerControl.StruWalkerDocument.BoundingBox.MaxPoint.Y;
            double minparentz = mStruWalkerControl.StruWalkerDocument.BoundingBox.MinPoint.Z;
            double maxparentz = mStruWalkerControl.StruWalkerDocument.BoundingBox.MaxPoint.Z;
            double pX = maxparentx - minparentx;
            double pY = maxparenty - minparenty;
            double pZ = maxparentz - minparentz;
            double[] minx = new double[numberOfBoxes];
            double[] miny = new double[numberOfBoxes];
            double[] minz = new double[numberOfBoxes];
            double[] maxx = new double[numberOfBoxes];
            double[] maxy = new double[numberOfBoxes];
            double[] maxz = new double[numberOfBoxes];

            for (int i = 0; i < numberOfBoxes; i++)
            {
                minx[i] = minparentx;
                miny[i] = minparenty;
                minz[i] = minparentz;
                maxx[i] = maxparentx;
                maxy[i] = maxparenty;
                maxz[i] = maxparentz;
            }
            System.Collections.Generic.List<Tuple<Vector3, Vector3>> boxes = new List<Tuple<Vector3, Vector3>>();
            // Identical case for case to the switch in CreateBoxes. A change to one layout has to
            // be made in both methods, or Reset and Reset All will produce different boxes for the
            // same index.
            switch (numberOfBoxes)
            {
                case 2:
                    if (pX >= pY && pX >= pZ)
                    {
                        maxx[0] = maxx[0] - pX / 2;
                        minx[1] = minx[1] + pX / 2;
                    }
                    else if (pY >= pX && pY >= pZ)
                    {
                        maxy[0] = maxy[0] - pY / 2;
                        miny[1] = miny[1] + pY / 2;
                    }
                    else
                    {
                        maxz[0] = maxz[0] - pZ / 2;
                        minz[1] = minz[1] + pZ / 2;
                    }
                    break;
                case 3:
                    if (pX >= pY && pX >= pZ)
                    {
                        maxx[0] = maxx[0] - 2 * pX / 3;
                        minx[1] = minx[1] + pX / 3;
                        maxx[1] = maxx[1] - pX / 3;
                        minx[2] = minx[2] + 2 * pX / 3;
                    }
                    else if (pY >= pX && pY >= pZ)
                    {
                        maxy[0] = maxy[0] - 2 * pY / 3;
                        miny[1] = miny[1] + pY / 3;
                        maxy[1] = maxy[1] - pY / 3;
                        miny[2] = miny[2] + 2 * pY / 3;
                    }
                    else
                    {
                        maxz[0] = maxz[0] - 2 * pZ / 3;
                        minz[1] = minz[1] + pZ / 3;
                        maxz[1] = maxz[1] - pZ / 3;
                        minz[2] = minz[2] + 2 * pZ / 3;
                    }
                    break;
                case 4:
                    if ((pX >= pY && pX >= pZ && pY >= pZ) || (pY >= pX && pY >= pZ && pX >= pZ))
                    {
                        maxx[0] = maxx[0] - pX / 2;
                        maxy[0] = maxy[0] - pY / 2;
                        minx[1] = minx[1] + pX / 2;
                        maxy[1] = maxy[1] - pY / 2;
                        miny[2] = miny[2] + pY / 2;
                        maxx[2] = maxx[2] - pX / 2;
                        minx[3] = minx[3] + pX / 2;
                        miny[3] = miny[3] + pY / 2;
                    }
                    else if ((pX >= pY && pX >= pZ && pZ >= pY) || (pZ >= pX && pZ >= pY && pX >= pY))
                    {
                        maxx[0] = maxx[0] - pX / 2;
                        maxz[0] = maxz[0] - pZ / 2;
                        minx[1] = minx[1] + pX / 2;
                        maxz[1] = maxz[1] - pZ / 2;
                        minz[2] = minz[2] + pZ / 2;
                        maxx[2] = maxx[2] - pX / 2;
                        minx[3] = minx[3] + pX / 2;
                        minz[3] = minz[3] + pZ / 2;
                    }
                    else
                    {
                        maxy[0] = maxy[0] - pY / 2;
                        maxz[0] = maxz[0] - pZ / 2;
                        miny[1] = miny[1] + pY / 2;
                        maxz[1] = maxz[1] - pZ / 2;
                        minz[2] = minz[2] + pZ / 2;
                        maxy[2] = maxy[2] - pY / 2;
                        miny[3] = miny[3] + pY / 2;
                        minz[3] = minz[3] + pZ / 2;
                    }
                    break;
                case 5:
                    if (pX >= pY && pX >= pZ)
                    {
                        maxx[0] = maxx[0] - 4 * pX / 5;
                        minx[1] = minx[1] + pX / 5;
                        maxx[1] = maxx[1] - 3 * pX / 5;
                        minx[2] = minx[2] + 2 * pX / 5;
                        maxx[2] = maxx[2] - 2 * pX / 5;
                        minx[3] = minx[3] + 3 * pX / 5;
                        maxx[3] = maxx[3] - pX / 5;
                        minx[4] = minx[4] + 4 * pX / 5;
                    }
                    else if (pY >= pX && pY >= pZ)
                    {
                        maxy[0] = maxy[0] - 4 * pY / 5;
                        miny[1] = miny[1] + pY / 5;
                        maxy[1] = maxy[1] - 3 * pY / 5;
                        miny[2] = miny[2] + 2 * pY / 5;
                        maxy[2] = maxy[2] - 2 * pY / 5;
                        miny[3] = miny[3] + 3 * pY / 5;
                        maxy[3] = maxy[3] - pY / 5;
                        miny[4] = miny[4] + 4 * pY / 5;
                    }
                    else
                    {
                        maxz[0] = maxz[0] - 4 * pZ / 5;
                        minz[1] = minz[1] + pZ / 5;
                        maxz[1] = maxz[1] - 3 * pZ / 5;
                        minz[2] = minz[2] + 2 * pZ / 5;
                        maxz[2] = maxz[2] - 2 * pZ / 5;
                        minz[3] = minz[3] + 3 * pZ / 5;
                        maxz[3] = maxz[3] - pZ / 5;
                        minz[4] = minz[4] + 4 * pZ / 5;
                    }
                    break;
                case 6:
                    if ((pX >= pY && pX >= pZ && pY >= pZ) || (pY >= pX && pY >= pZ && pX >= pZ))
                    {
                        maxx[0] = maxx[0] - 2 * pX / 3;
                        maxy[0] = maxy[0] - pY / 2;
                        minx[1] = minx[1] + pX / 3;
                        maxx[1] = maxx[1] - pX / 3;
                        maxy[1] = maxy[1] - pY / 2;
                        minx[2] = minx[2] + 2 * pX / 3;
                        maxy[2] = maxy[2] - pY / 2;
                        miny[3] = miny[3] + pY / 2;
                        maxx[3] = maxx[3] - 2 * pX / 3;
                        minx[4] = minx[4] + pX / 3;
                        miny[4] = miny[4] + pY / 2;
                        maxx[4] = maxx[4] - pX / 3;
                        minx[5] = minx[5] + 2 * pX / 3;
                        miny[5] = miny[5] + pY / 2;
                    }
                    else if ((pX >= pY && pX >= pZ && pZ >= pY) || (pZ >= pX && pZ >= pY && pX >= pY))
                    {
                        maxx[0] = maxx[0] - 2 * pX / 3;
                        maxz[0] = maxz[0] - pZ / 2;
                        minx[1] = minx[1] + pX / 3;
                        maxx[1] = maxx[1] - pX / 3;
                        maxz[1] = maxz[1] - pZ / 2;
                        minx[2] = minx[2] + 2 * pX / 3;
                        maxz[2] = maxz[2] - pZ / 2;
                        minz[3] = minz[3] + pZ / 2;
                        maxx[3] = maxx[3] - 2 * pX / 3;
                        minx[4] = minx[4] + pX / 3;
                        minz[4] = minz[4] + pZ / 2;
                        maxx[4] = maxx[4] - pX / 3;
                        minx[5] = minx[5] + 2 * pX / 3;
                        minz[5] = minz[5] + pZ / 2;
                    }
                    else
                    {
                        maxy[0] = maxy[0] - 2 * pY / 3;
                        maxz[0] = maxz[0] - pZ / 2;
                        miny[1] = miny[1] + pY / 3;
                        maxy[1] = maxy[1] - pY / 3;
                        maxz[1] = maxz[1] - pZ / 2;
                        miny[2] = miny[2] + 2 * pY / 3;
                        maxz[2] = maxz[2] - pZ / 2;
                        minz[3] = minz[3] + pZ / 2;
                        maxy[3] = maxy[3] - 2 * pY / 3;
                        miny[4] = miny[4] + pY / 3;
                        minz[4] = minz[4] + pZ / 2;
                        maxy[4] = maxy[4] - pY / 3;
                        miny[5] = miny[5] + 2 * pY / 3;
                        minz[5] = minz[5] + pZ / 2;
                    }
                    break;
                case 7:
                    if (pX >= pY && pX >= pZ)
                    {
                        maxx[0] = maxx[0] - 6 * pX / 7;
                        minx[1] = minx[1] + pX / 7;
                        maxx[1] = maxx[1] - 5 * pX / 7;
                        minx[2] = minx[2] + 2 * pX / 7;
                        maxx[2] = maxx[2] - 4 * pX / 7;
                        minx[3] = minx[3] + 3 * pX / 7;
                        maxx[3] = maxx[3] - 3 * pX / 7;
                        minx[4] = minx[4] + 4 * pX / 7;
                        maxx[4] = maxx[4] - 2 * pX / 7;
                        minx[5] = minx[5] + 5 * pX / 7;
                        maxx[5] = maxx[5] - pX / 7;
                        minx[6] = minx[6] + 6 * pX / 7;
                    }
                    else if (pY >= pX && pY >= pZ)
                    {
                        maxy[0] = maxy[0] - 6 * pY / 7;
                        miny[1] = miny[1] + pY / 7;
                        maxy[1] = maxy[1] - 5 * pY / 7;
                        miny[2] = miny[2] + 2 * pY / 7;
                        maxy[2] = maxy[2] - 4 * pY / 7;
                        miny[3] = miny[3] + 3 * pY / 7;
                        maxy[3] = maxy[3] - 3 * pY / 7;
                        miny[4] = miny[4] + 4 * pY / 7;
                        maxy[4] = maxy[4] - 2 * pY / 7;
                        miny[5] = miny[5] + 5 * pY / 7;
                        maxy[5] = maxy[5] - pY / 7;
                        miny[6] = miny[6] + 6 * pY / 7;
                    }
                    else
                    {
                        maxz[0] = maxz[0] - 6 * pZ / 7;
                        minz[1] = minz[1] + pZ / 7;
                        maxz[1] = maxz[1] - 5 * pZ / 7;
                        minz[2] = minz[2] + 2 * pZ / 7;
                        maxz[2] = maxz[2] - 4 * pZ / 7;
                        minz[3] = minz[3] + 3 * pZ / 7;
                        maxz[3] = maxz[3] - 3 * pZ / 7;
                        minz[4] = minz[4] + 4 * pZ / 7;
                        maxz[4] = maxz[4] - 2 * pZ / 7;
                        minz[5] = minz[5] + 5 * pZ / 7;
                        maxz[5] = maxz[5] - pZ / 7;
                        minz[6] = minz[6] + 6 * pZ / 7;
                    }
                    break;
                case 8:
                    maxx[0] = maxx[0] - pX / 2;
                    maxy[0] = maxy[0] - pY / 2;
                    maxz[0] = maxz[0] - pZ / 2;
                    minx[1] = minx[1] + pX / 2;
                    maxy[1] = maxy[1] - pY / 2;
                    maxz[1] = maxz[1] - pZ / 2;
                    minz[2] = minz[2] + pZ / 2;
                    maxx[2] = maxx[2] - pX / 2;
                    maxy[2] = maxy[2] - pY / 2;
                    minx[3] = minx[3] + pX / 2;
                    minz[3] = minz[3] + pZ / 2;
                    maxy[3] = maxy[3] - pY / 2;
                    miny[4] = miny[4] + pY / 2;
                    maxx[4] = maxx[4] - pX / 2;
                    maxz[4] = maxz[4] - pZ / 2;
                    minx[5] = minx[5] + pX / 2;
                    miny[5] = miny[5] + pY / 2;
                    maxz[5] = maxz[5] - pZ / 2;
                    miny[6] = miny[6] + pY / 2;
                    minz[6] = minz[6] + pZ / 2;
                    maxx[6] = maxx[6] - pX / 2;
                    minx[7] = minx[7] + pX / 2;
                    miny[7] = miny[7] + pY / 2;
                    minz[7] = minz[7] + pZ / 2;
                    break;
                case 1:
                    break;
            }
            for (int i = 0; i < numberOfBoxes; i++)
            {
                boxes.Add(Tuple.Create(new Vector3(minx[i], miny[i], minz[i]), new Vector3(maxx[i], maxy[i], maxz[i])));
            }

            foreach (var box in boxes)
            {
                boxesList.Add(new Box(box.Item1, box.Item2));
            }
            // Holds numberOfBoxes boxes for any count of 1 or more; a count of 0 gives an empty
            // list.
            return boxesList;
        }

        #region Event Handling

        /// <summary>
        /// Handles the event Control.MoveToolSelectedModelChanged. This event fires any time the user changes which tool is currently selected.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MoveTool_SelectedModelChanged(object sender, EventArgs e)
        {
            UpdatePropertyGridObject();
        }

        /// <summary>
        /// A callback used when the sectioning box is resized
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SectioningTool_BoundingBoxResized(object sender, EventArgs e)
        {
            // Redraws the grid so that it shows the resized box's bounds.
            mPropertyGrid.Refresh();
            // Current Box values are 1-based, so subtracting one gives the list index; item 2 maps
            // to SectioningBoxes[1].
            int num = Convert.ToInt32(((ValueListItem)((ComboBoxTool)mToolbarsManager.Toolbars[mCurrentBoxToolbar].Tools[mCurrentBoxComboBox]).SelectedItem).DataValue) - 1;
            // Stores the tool's edited box back into its slot, so switching to another box and
            // back restores the edit instead of the default split.
            mStruWalkerControl.StruWalkerDocument.SectioningBoxes[num] = mSectioningTool.SectionBox;
        }

        /// <summary>
        /// Handles the event StruWalkerControl.ModelChanged.  This event fires any time the active model is changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StruWalkerControl_ModelChanged(object sender, EventArgs e)
        {
            // A model change only retargets the grid; the section boxes are not recomputed here.
            UpdatePropertyGridObject();
        }

        /// <summary>
        /// Handles the event StruWalkerControl.UnitsChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StruWalkerControl_UnitsChanged(object sender, EventArgs e)
        {
            // Copies the new units onto the tool and refreshes the grid.
            UpdateUnits();
        }

        /// <summary>
        /// Handles the event PropertyGrid.PropertyChanged.  This event fires any time a property in the grid is edited.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="e"></param>
        private void PropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            if ((e.ChangedItem.PropertyDescriptor.Name == "Scale") && ((double)e.ChangedItem.Value <= 0))
            {
                (mPropertyGrid.SelectedObject as MoveTool).Scale = (double)e.OldValue;
                mCurrentItem = e.ChangedItem;
                // BeginInvoke queues Reselect so that it runs only after this handler and the
                // grid's own processing of the edit have returned.
                this.BeginInvoke(new MethodInvoker(Reselect));
                ErrorHandler.Instance.ReportErrorMessageBoxNoLog(StruCadErrorStrings.ScaleValueError, null, ErrorHandler.ErrorLevel.Medium);
            }
            // Runs for every grid edit, so even a Scale value that was rolled back marks the model
            // as changed.
            this.StruWalkerControl.ChangesMade = true;
        }

        /// <summary>
        /// Tool Click event, handles clicks for the Invert, 'Reset' and 'Reset All' buttons
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Keys are the tool keys set in InitializeComponent. A click on any other tool only
            // causes the repaint at the end.
            string key = e.Tool.Key;

            switch (key)
            {
                case "Invert":
                    // Copies the Invert button's checked state onto the document's
                    // SectioningInverted flag.
                    mStruWalkerControl.StruWalkerDocument.SectioningInverted = ((StateButtonTool)mToolbarsManager.Tools["Invert"]).Checked;
                    break;
                case "Reset":
                    // Reset recomputes the whole default split for the selected count and takes
                    // only the current box from it, so the other boxes keep their edits.
                    int numberOfBoxes = Convert.ToInt32(((ValueListItem)((ComboBoxTool)mToolbarsManager.Toolbars[mNumberOfBoxesToolbar].Tools[mNumberOfBoxesComboBox]).SelectedItem).DataValue);
                    System.Collections.Generic.List<Box> defaultBoxes = CreateDefaultBoxesList(numberOfBoxes);
                    // 0-based index of the box being reset; for Current Box 3 this is 2, the third
                    // box of the default split.
                    int currBox = Convert.ToInt32(((ValueListItem)((ComboBoxTool)mToolbarsManager.Toolbars[mCurrentBoxToolbar].Tools[mCurrentBoxComboBox]).SelectedItem).DataValue) - 1;
                    tempBox = defaultBoxes[currBox];
                    // The same Box instance goes to the document's SectioningBox, to the tool and
                    // to the list slot, keeping all three views of the current box in step.
                    mStruWalkerControl.StruWalkerDocument.SectioningBox = tempBox;
                    SectioningTool.SectionBox = tempBox;
                    mStruWalkerControl.StruWalkerDocument.SectioningBoxes[currBox] = tempBox;
                    break;
                case "ResetAll":
                    // Reset All discards every box, including edited ones, and rebuilds the even
                    // split for the selected count. Clearing first keeps CreateBoxes from
                    // appending after the old entries.
                    mStruWalkerControl.StruWalkerDocument.SectioningBoxes.Clear();
                    CreateBoxes(Convert.ToInt32(((ValueListItem)((ComboBoxTool)mToolbarsManager.Toolbars[mNumberOfBoxesToolbar].Tools[mNumberOfBoxesComboBox]).SelectedItem).DataValue));
                    // Box 1 becomes current in the document and the tool, and the Current Box
                    // combo and Invert button are then set back to match.
                    mStruWalkerControl.StruWalkerDocument.SectioningBox = mStruWalkerControl.StruWalkerDocument.SectioningBoxes[0];
                    SectioningTool.SectionBox = mStruWalkerControl.StruWalkerDocument.SectioningBoxes[0];
                    ((ComboBoxTool)mToolbarsManager.Toolbars[mCurrentBoxToolbar].Tools[mCurrentBoxComboBox]).SelectedItem = ((ComboBoxTool)mToolbarsManager.Toolbars[mCurrentBoxToolbar].Tools[mCurrentBoxComboBox]).ValueList.ValueListItems[0];
                    ((StateButtonTool)mToolbarsManager.Tools["Invert"]).Checked = false;
                    break;
            }
            // Every click repaints the 3D view so that changes to the boxes or to the invert flag
            // appear at once.
            mStruWalkerControl.View3DControl.Invalidate();
        }

        /// <summary>
        /// Event handler for the NumberOfBoxes and CurrentBox combo boxes in the toolsmanager
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mToolbarsManager_ToolValueChanged(object sender, ToolEventArgs e)
        {
            string key = e.Tool.Key;
            switch (key)
            {
                // Changing the count rebuilds the Current Box list for that count, which selects
                // item 1, and then replaces all document boxes with the new even split.
                case "NumberOfBoxesComboBox":
                    //update the current box combobox
                    PopulateCurrentBoxCombo(Convert.ToInt32(((ValueListItem)((ComboBoxTool)mToolbarsManager.Toolbars[mNumberOfBoxesToolbar].Tools[mNumberOfBoxesComboBox]).SelectedItem).DataValue));
                    //delete existing sectioning boxes and recalculate them
                    if (mStruWalkerControl != null)
                    {
                        // Clearing before CreateBoxes makes index 0 the first new box; otherwise
                        // the old boxes would stay in front of the new ones.
                        mStruWalkerControl.StruWalkerDocument.SectioningBoxes.Clear();
                        CreateBoxes(Convert.ToInt32(((ValueListItem)((ComboBoxTool)mToolbarsManager.Toolbars[mNumberOfBoxesToolbar].Tools[mNumberOfBoxesComboBox]).SelectedItem).DataValue));
                        // Box 1 becomes current in the tool, in tempBox and in the document,
                        // matching the item 1 that PopulateCurrentBoxCombo selected above.
                        this.mSectioningTool.SectionBox = mStruWalkerControl.StruWalkerDocument.SectioningBoxes[0];
                        this.tempBox = mSectioningTool.SectionBox;
                        mStruWalkerControl.StruWalkerDocument.SectioningBox = mStruWalkerControl.StruWalkerDocument.SectioningBoxes[0];
                        // Repaints the 3D view so that the new set of boxes is drawn.
                        mStruWalkerControl.View3DControl.Invalidate();
                    }
                    //update the property grid
                    UpdatePropertyGridObject();
                    break;
                case "CurrentBoxComboBox":
                    if (mStruWalkerControl != null)
                    {
                        // Turns the 1-based combo item into a list index; item 1 selects
                        // SectioningBoxes[0].
                        int num = Convert.ToInt32(((ValueListItem)((ComboBoxTool)mToolbarsManager.Toolbars[mCurrentBoxToolbar].Tools[mCurrentBoxComboBox]).SelectedItem).DataValue) - 1;
                        // Loads the stored box into the tool and the document, including any
                        // resize written back earlier by SectioningTool_BoundingBoxResized.
                        this.mSectioningTool.SectionBox = mStruWalkerControl.StruWalkerDocument.SectioningBoxes[num];
                        this.mStruWalkerControl.StruWalkerDocument.SectioningBox = mStruWalkerControl.StruWalkerDocument.SectioningBoxes[num];
                        this.tempBox = mSectioningTool.SectionBox;
                        mStruWalkerControl.View3DControl.Invalidate();
                        //update the property grid
                        UpdatePropertyGridObject();
                    }
                    break;
            }
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Dispose procedure used by machine
        /// </summary>
        /// <param name="disposing"></param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Auto Generated.")]
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container that the toolbars manager and property grid were
            // created with, but only on an explicit dispose. The base cleanup runs in every case.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion


        #region Windows Form Designer generated code

        /// <summary>
        /// Designer container passed to the toolbars manager and property grid constructors, and
        /// disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Hosts three docked rows: Invert, Reset and Reset All; the Number of Boxes label and
        /// combo; and the Current Box label and combo. Its ToolClick and ToolValueChanged events
        /// drive ToolbarsManager_ToolClick and mToolbarsManager_ToolValueChanged.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager mToolbarsManager;
        /// <summary>
        /// Fills the area below the toolbars and holds the property grid.
        /// </summary>
        private System.Windows.Forms.Panel BaseToolControl_Fill_Panel;
        /// <summary>
        /// Left dock area of the toolbars manager. It has zero width, since all three toolbars dock
        /// in the top area, which is the only one sized to hold them.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseToolControl_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseToolControl_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseToolControl_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseToolControl_Toolbars_Dock_Area_Top;
        /// <summary>
        /// Categorized grid showing mSectioningTool's properties, with its own toolbar hidden.
        /// </summary>
        private TALLENEX.Shared.Controls.ACPropertyGrid mPropertyGrid;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1300:ElementMS B_should_UseLocaleIndependentVersion", MessageId = "Infragistics.Win.UltraWinToolbars.LabelTool.#ctor(System.String)", Justification = "This is used to refer to the object in the toolbar")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", MessageId = "this.mToolbarsManager", Justification = "This is dispossed properly."), SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", MessageId = "Infragistics.Win.UltraWinToolbars.LabelTool.#ctor(System.String)")]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Default");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Invert", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Reset");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ResetAll");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("NumberOfBoxesToolbar");
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool1 = new Infragistics.Win.UltraWinToolbars.LabelTool("NumberOfBoxesLabel");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool1 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("NumberOfBoxesComboBox");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar3 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("CurrentBoxToolbar");
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool2 = new Infragistics.Win.UltraWinToolbars.LabelTool("CurrentBoxLabel");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool2 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("CurrentBoxComboBox");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Invert", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Reset");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool3 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("NumberOfBoxesComboBox");
            Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool3 = new Infragistics.Win.UltraWinToolbars.LabelTool("NumberOfBoxesLabel");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool4 = new Infragistics.Win.UltraWinToolbars.LabelTool("CurrentBoxLabel");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool4 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("CurrentBoxComboBox");
            Infragistics.Win.ValueList valueList2 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool5 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("ComboBoxTool1");
            Infragistics.Win.ValueList valueList3 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ResetAll");
            this.mToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.BaseToolControl_Fill_Panel = new System.Windows.Forms.Panel();
            this.mPropertyGrid = new TALLENEX.Shared.Controls.ACPropertyGrid(this.components);
            this._BaseToolControl_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseToolControl_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseToolControl_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseToolControl_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            ((System.ComponentModel.ISupportInitialize)(this.mToolbarsManager)).BeginInit();
            this.BaseToolControl_Fill_Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mToolbarsManager
            // 
            this.mToolbarsManager.DesignerFlags = 1;
            this.mToolbarsManager.DockWithinContainer = this;
            // 
            // ultraToolbar1
            // 
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool1,
            buttonTool1,
            buttonTool2});
            ultraToolbar1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar1.Settings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.Standard;
            ultraToolbar1.Text = "Default";
            // 
            // ultraToolbar2
            // 
            ultraToolbar2.DockedColumn = 0;
            ultraToolbar2.DockedRow = 1;
            ultraToolbar2.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            labelTool1,
            comboBoxTool1});
            ultraToolbar2.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar2.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar2.Settings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.Standard;
            ultraToolbar2.Text = "NumberOfBoxesToolbar";
            // 
            // ultraToolbar3
            // 
            ultraToolbar3.DockedColumn = 0;
            ultraToolbar3.DockedRow = 2;
            labelTool2.InstanceProps.Width = 123;
            ultraToolbar3.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            labelTool2,
            comboBoxTool2});
            ultraToolbar3.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar3.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar3.Settings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.Standard;
            ultraToolbar3.Text = "CurrentBoxToolbar";
            this.mToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1,
            ultraToolbar2,
            ultraToolbar3});
            this.mToolbarsManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            stateButtonTool2.SharedPropsInternal.Caption = "Invert";
            stateButtonTool2.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            buttonTool3.SharedPropsInternal.Caption = "Reset";
            buttonTool3.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            comboBoxTool3.SharedPropsInternal.Caption = "NumberOfBoxesComboBox";
            comboBoxTool3.ValueList = valueList1;
            appearance1.TextHAlignAsString = "Left";
            labelTool3.SharedPropsInternal.AppearancesSmall.AppearanceOnToolbar = appearance1;
            labelTool3.SharedPropsInternal.Caption = "Number of Boxes";
            appearance2.TextHAlignAsString = "Left";
            labelTool4.SharedPropsInternal.AppearancesSmall.AppearanceOnToolbar = appearance2;
            labelTool4.SharedPropsInternal.Caption = "Current Box";
            comboBoxTool4.SharedPropsInternal.Caption = "Current Box";
            comboBoxTool4.ValueList = valueList2;
            comboBoxTool5.ValueList = valueList3;
            buttonTool4.SharedPropsInternal.Caption = "Reset All";
            buttonTool4.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            this.mToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool2,
            buttonTool3,
            comboBoxTool3,
            labelTool3,
            labelTool4,
            comboBoxTool4,
            comboBoxTool5,
            buttonTool4});
            this.mToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ToolbarsManager_ToolClick);
            this.mToolbarsManager.ToolValueChanged += new Infragistics.Win.UltraWinToolbars.ToolEventHandler(this.mToolbarsManager_ToolValueChanged);
            // 
            // BaseToolControl_Fill_Panel
            // 
            this.BaseToolControl_Fill_Panel.Controls.Add(this.mPropertyGrid);
            this.BaseToolControl_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.BaseToolControl_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BaseToolControl_Fill_Panel.Location = new System.Drawing.Point(0, 75);
            this.BaseToolControl_Fill_Panel.Name = "BaseToolControl_Fill_Panel";
            this.BaseToolControl_Fill_Panel.Size = new System.Drawing.Size(344, 533);
            this.BaseToolControl_Fill_Panel.TabIndex = 0;
            // 
            // mPropertyGrid
            // 
            this.mPropertyGrid.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.mPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mPropertyGrid.EnableTabStops = false;
            this.mPropertyGrid.HelpBackColor = System.Drawing.SystemColors.Window;
            this.mPropertyGrid.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.mPropertyGrid.Location = new System.Drawing.Point(0, 0);
            this.mPropertyGrid.Name = "mPropertyGrid";
            this.mPropertyGrid.ProcessCommandKeyEventHook = null;
            this.mPropertyGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.mPropertyGrid.Size = new System.Drawing.Size(344, 533);
            this.mPropertyGrid.TabIndex = 0;
            this.mPropertyGrid.ToolbarVisible = false;
            // 
            // _BaseToolControl_Toolbars_Dock_Area_Left
            // 
            this._BaseToolControl_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseToolControl_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._BaseToolControl_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._BaseToolControl_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._BaseToolControl_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 75);
            this._BaseToolControl_Toolbars_Dock_Area_Left.Name = "_BaseToolControl_Toolbars_Dock_Area_Left";
            this._BaseToolControl_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 533);
            this._BaseToolControl_Toolbars_Dock_Area_Left.ToolbarsManager = this.mToolbarsManager;
            // 
            // _BaseToolControl_Toolbars_Dock_Area_Right
            // 
            this._BaseToolControl_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseToolControl_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._BaseToolControl_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._BaseToolControl_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._BaseToolControl_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(344, 75);
            this._BaseToolControl_Toolbars_Dock_Area_Right.Name = "_BaseToolControl_Toolbars_Dock_Area_Right";
            this._BaseToolControl_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 533);
            this._BaseToolControl_Toolbars_Dock_Area_Right.ToolbarsManager = this.mToolbarsManager;
            // 
            // _BaseToolControl_Toolbars_Dock_Area_Top
            // 
            this._BaseToolControl_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseToolControl_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._BaseToolControl_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._BaseToolControl_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._BaseToolControl_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._BaseToolControl_Toolbars_Dock_Area_Top.Name = "_BaseToolControl_Toolbars_Dock_Area_Top";
            this._BaseToolControl_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(344, 75);
            this._BaseToolControl_Toolbars_Dock_Area_Top.ToolbarsManager = this.mToolbarsManager;
            // 
            // _BaseToolControl_Toolbars_Dock_Area_Bottom
            // 
            this._BaseToolControl_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseToolControl_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._BaseToolControl_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._BaseToolControl_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._BaseToolControl_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 608);
            this._BaseToolControl_Toolbars_Dock_Area_Bottom.Name = "_BaseToolControl_Toolbars_Dock_Area_Bottom";
            this._BaseToolControl_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(344, 0);
            this._BaseToolControl_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.mToolbarsManager;
            // 
            // SectioningToolControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.BaseToolControl_Fill_Panel);
            this.Controls.Add(this._BaseToolControl_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._BaseToolControl_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._BaseToolControl_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this._BaseToolControl_Toolbars_Dock_Area_Top);
            this.Name = "SectioningToolControl";
            this.Size = new System.Drawing.Size(344, 608);
            ((System.ComponentModel.ISupportInitialize)(this.mToolbarsManager)).EndInit();
            this.BaseToolControl_Fill_Panel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
