/*
 * Binds a ClipPlaneTool to one of the document's clip planes, chosen by its index in the plane
 * combo, and shows the tool in a property grid. Selecting a plane copies it from
 * StruWalkerDocument.ClipPlanes into the tool, enables it, writes it back and marks the document
 * changed. Moving the plane through the tool writes it back again and repaints the 3D view. Once
 * the control has loaded, it follows the StruWalkerControl's model and unit changes: a new model
 * clears the combo selection, which the selection handler treats as plane 0, and new units are
 * copied into the tool.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Xml.Serialization;

using TALLENEX.Shared.Graphics3D;
using TALLENEX.Shared.Utility;

#endregion // Using directives

namespace TALLENEX.Applications.StruWalker.Controls
{
  public partial class ClipPlaneToolControl : BaseToolControl
  {
    private ClipPlaneTool mClipPlaneTool;

    public ClipPlaneToolControl()
    {
      InitializeComponent();

      if (!DesignMode)
      { 
        mCurrentPlaneCombo.ValueChanged += new System.EventHandler(this.CurrentPlaneCombo_ValueChanged);
      }
    }

    public ClipPlaneTool ClipPlaneTool 
    {
      get
      {
        return mClipPlaneTool;
      }
      set
      {
        mClipPlaneTool = value;
        // A null tool is stored but gets no handler and no units, and the guarded methods then
        // skip their work.
        if (mClipPlaneTool != null)
        {
          mClipPlaneTool.ClipPlaneMoved += new EventHandler(ClipPlaneTool_ClipPlaneMoved);
          UpdateUnits();
        }
      }
    }

    public int SelectedPlaneIndex
    {
      get
      {
        return mCurrentPlaneCombo.SelectedIndex;
      }
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      if (!DesignMode)
      {
        StruWalkerControl.ModelChanged += new EventHandler(StruWalkerControl_ModelChanged);
        StruWalkerControl.UnitsChanged += new EventHandler(StruWalkerControl_UnitsChanged);
        UpdateUnits();
      }
    }

    private void UpdateModelClipPlane()
    {
      int index = mCurrentPlaneCombo.SelectedIndex;
      // Stores the tool's plane at the selected index. When this runs right after that plane was
      // loaded into the tool, it still sets ChangesMade.
      StruWalkerControl.StruWalkerDocument.ClipPlanes[index] = mClipPlaneTool.ClipPlane;
      StruWalkerControl.ChangesMade = true;
    }

    private void UpdateUnits()
    {
      // Units need both the tool and the host control, so this runs from the tool setter and again
      // from OnLoad, and whichever runs last finds both.
      if (mClipPlaneTool != null && StruWalkerControl != null)
      {
        mClipPlaneTool.Units = StruWalkerControl.Units;
        mClipPlaneTool.UnitsOfMass = StruWalkerControl.UnitsOfMass;
        mClipPlaneTool.ImperialPrecision = StruWalkerControl.ImperialPrecision;
        mClipPlanePropertyGrid.Refresh();
      }
    }

    public void RefreshClipTool()
    {
      // A panel never shown (on a hidden tab) has not loaded: it takes the planes when it is shown.
      if (mClipPlaneTool != null && StruWalkerControl != null)
      {
        int planeIndex = mCurrentPlaneCombo.SelectedIndex;

        mClipPlaneTool.ClipPlane = StruWalkerControl.StruWalkerDocument.ClipPlanes[planeIndex];
        StruWalkerControl.StruWalkerDocument.ClipPlanes[planeIndex].Enabled = true;
        
        StruWalkerControl.View3DControl.Invalidate();

        UpdateModelClipPlane();
        mClipPlanePropertyGrid.SelectedObject = mClipPlaneTool;
      }
    }

    private void ClipPlaneTool_ClipPlaneMoved(object sender, EventArgs e)
    {
      UpdateModelClipPlane();
      mClipPlanePropertyGrid.Refresh();
      StruWalkerControl.View3DControl.Refresh();
      StruWalkerControl.ChangesMade = true;
    }

    private void CurrentPlaneCombo_ValueChanged(object sender, EventArgs e)
    {       
      int index;
      // A negative index means nothing is selected, for example after a model change, so plane 0
      // is used and selected in the combo.
      if( mCurrentPlaneCombo.SelectedIndex < 0 )
      {
        index = 0;
        mCurrentPlaneCombo.SelectionChanged -= new EventHandler(this.CurrentPlaneCombo_ValueChanged);
        mCurrentPlaneCombo.SelectedIndex = 0;
        mCurrentPlaneCombo.SelectionChanged += new EventHandler(this.CurrentPlaneCombo_ValueChanged);
      }
      else
      {
        index = mCurrentPlaneCombo.SelectedIndex;
      }

      // An empty plane list or an unassigned tool leaves the tool, the grid and the document
      // unchanged.
      if (StruWalkerControl.StruWalkerDocument.ClipPlanes.Count != 0 && mClipPlaneTool != null)
      {
        mClipPlaneTool.ClipPlane = StruWalkerControl.StruWalkerDocument.ClipPlanes[index];
        StruWalkerControl.StruWalkerDocument.ClipPlanes[index].Enabled = true;
      
        StruWalkerControl.View3DControl.Invalidate();

        UpdateModelClipPlane();
        mClipPlanePropertyGrid.SelectedObject = mClipPlaneTool;
      }
    }

    protected override void OnVisibleChanged(EventArgs e)
    {
      // Each time the panel becomes visible it reloads the selected plane, so a panel that was
      // hidden while the document changed shows current values.
      if (Visible && !DesignMode)
      {
        CurrentPlaneCombo_ValueChanged(this, new System.EventArgs());
      }

      base.OnVisibleChanged(e);
    }

    private void StruWalkerControl_ModelChanged(object sender, EventArgs e)
    {
      mCurrentPlaneCombo.SelectedIndex = -1;
    }

    private void StruWalkerControl_UnitsChanged(object sender, EventArgs e)
    {
      UpdateUnits();
    }

    private void ClipPlanePropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
    {
      StruWalkerControl.ChangesMade = true;
    }
  }
}
