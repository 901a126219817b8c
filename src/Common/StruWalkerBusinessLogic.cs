/*
 * Static helpers that place controls into Infragistics dock areas at run time. CreateDockAreaPane
 * creates or reuses a keyed area, and FindExistingDockArea looks up an area by its docked
 * location. DockRuntimeControl wraps a control in a keyed pane inside an area, and
 * UndockRuntimeControl removes that pane again by key. Callers first get an area, then dock
 * controls into it; the area and pane keys are the only state that links the calls.
 */
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using System.Drawing;
using System.Collections.Generic;

namespace TALLENEX.Applications.StruWalker.Common
{
  public class StruWalkerBusinessLogic
    {
        #region Public Members

        /// <summary>
        /// Fallback size used when a docked control has an empty MinimumSize; it becomes the pane
        /// minimum, the area size and the control size.
        /// </summary>
        static readonly int DockPaneMinimumWidth = 300;
        static readonly int DockPaneMinimumHeight = 250;

        public StruWalkerBusinessLogic()
        {
        }

        #region Runtime Docking Methods

        /// <summary>
        /// Does nothing when control or dockArea is null. A new key creates a filled pane sized
        /// from the control's MinimumSize, or 300 by 250 when that is empty. An existing key only
        /// attaches the control when the pane has none, so a pane that already holds a control
        /// keeps it and the argument is ignored.
        /// </summary>
        public static void DockRuntimeControl(Control control, DockAreaPane dockArea, string paneKey, string paneCaption, string iconKey)
        {
            if ((control != null) && (dockArea != null))
            {
                if (!dockArea.Panes.Exists(paneKey))
                {
                    DockableControlPane dockPane = new DockableControlPane(paneKey, paneCaption, control);
                    control.Dock = DockStyle.Fill;

                    Size minimumSize = control.MinimumSize;
                    if (minimumSize.IsEmpty)
                    {
                        dockPane.MinimumSize = new Size(DockPaneMinimumWidth, DockPaneMinimumHeight);
                        dockArea.Size = new Size(DockPaneMinimumWidth, DockPaneMinimumHeight);

                        control.Size = new Size(DockPaneMinimumWidth, DockPaneMinimumHeight);
                    }
                    else
                    {
                        dockPane.MinimumSize = control.MinimumSize;
                        dockArea.Size = control.MinimumSize;
                        control.Size = control.MinimumSize;
                    }
                    
                    dockArea.Panes.Add(dockPane);
                }
                else
                {
                    DockableControlPane dockPane = dockArea.Panes[paneKey] as Infragistics.Win.UltraWinDock.DockableControlPane;
                    if ((dockPane != null) && (dockPane.Control == null))
                    {
                        dockPane.Control = control;
                    }
                }
            }
        }

        /// <summary>
        /// Checks the key against the area's own panes but removes it through the owning manager's
        /// ControlPanes, so dockArea must already belong to a manager; the ref argument is never
        /// reassigned.
        /// </summary>
        public static void UndockRuntimeControl(ref DockAreaPane dockArea, string paneKey)
        {
            if (dockArea.Panes.Exists(paneKey))
            {
                dockArea.Manager.ControlPanes.Remove(paneKey);
            }
        }

        #endregion

        /// <summary>
        /// An existing key returns that area unchanged and ignores size, location and dockLocation.
        /// FloatingLocation is applied only to floating areas, and TabGroup makes several panes
        /// share the area as tabs.
        /// </summary>
        public static DockAreaPane CreateDockAreaPane(UltraDockManager dockManager, string areaKey, DockedLocation dockLocation, Size size, Point location)
        {
            DockAreaPane paneArea = null;
            if (!dockManager.DockAreas.Exists(areaKey))
            {
                paneArea = new DockAreaPane(dockLocation, areaKey);
                paneArea.Size = size;
                if (dockLocation == DockedLocation.Floating)
                {
                    paneArea.FloatingLocation = location;
                }
                paneArea.ChildPaneStyle = ChildPaneStyle.TabGroup;
                dockManager.DockAreas.Add(paneArea);
                return paneArea;
            }
            else
            {
                return dockManager.DockAreas[areaKey];
            }
        }

        public static DockAreaPane FindExistingDockArea(UltraDockManager dockManager, DockedLocation dockLocation)
        {
            foreach (DockAreaPane dockArea in dockManager.DockAreas)
            {
                if (dockArea.DockedLocation == dockLocation)
                {
                    return dockArea;
                }
            }
            return null;
        }
        #endregion     
    }
}
