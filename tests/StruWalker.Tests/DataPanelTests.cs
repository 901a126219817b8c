using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using TALLENEX.Applications.StruWalker;
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Applications.StruWalker.Controls.ViewPoints;
using Xunit;

namespace StruWalker.Tests
{
    /// <summary>
    /// A docked panel's window as the main form provides it: the panel finds the form through
    /// IStruWalkerFormInterface; calls back to the form are recorded.
    /// </summary>
    internal sealed class PanelHost : Form, IStruWalkerFormInterface
    {
        public readonly List<string> Calls = new List<string>();

        public PanelHost(StruWalkerControl control, Control panel)
        {
            StruWalkerControl = control;
            Width = 500;
            Height = 700;
            panel.Dock = DockStyle.Fill;
            Controls.Add(panel);
            Show();
            Application.DoEvents();
        }

        public StruWalkerControl StruWalkerControl { get; }
        public Form Form => this;
        public StruWalkerModel GetSelectedModel() => StruWalkerControl.StruWalkerDocument.Models.FirstOrDefault();
        public void ShowDrawing(string path) => Calls.Add("ShowDrawing");
        public void ShowCamFile(string path) => Calls.Add("ShowCamFile");
        public void PrintDrawing(string path, bool dialog) => Calls.Add("PrintDrawing");
        public void ClashJobsChanged() => Calls.Add("ClashJobsChanged");
        public void ShowClashes() => Calls.Add("ShowClashes");
        public void ResetIsolateClashResult() => Calls.Add("ResetIsolateClashResult");
        public void RefreshResultGridRowsAfterDelete(string identifier) => Calls.Add("RefreshResultGridRowsAfterDelete " + identifier);
        public void EnableViewPointTool(bool enable) => Calls.Add("EnableViewPointTool");
        public void ActivateViewPoint(ViewPoint viewPoint, bool newViewpoint) => Calls.Add("ActivateViewPoint");
        public void ViewViewPoint(ViewPoint viewPoint) => Calls.Add("ViewViewPoint");
        public void StopAttributeSequenceAnimation() => Calls.Add("StopAttributeSequenceAnimation");
        public void OpenWeldingEnvironment(TALLENEX.Applications.StruWalker.Controls.Assembly selectedAssembly = null) => Calls.Add("OpenWeldingEnvironment");
        public new void KeyDown(Keys key) => Calls.Add("KeyDown " + key);
    }

    /// <summary>Reaches a panel's own handlers and parts, as its designer wiring would.</summary>
    internal static class Ui
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo info = target.GetType().GetMethods(Any).Single(m => m.Name == method && m.GetParameters().Length == args.Length);
            try
            {
                return info.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        public static T Field<T>(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Any | BindingFlags.DeclaredOnly);
                if (field != null)
                    return (T)field.GetValue(target);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>Clicks a toolbar tool: the panel's ToolClick handler gets the manager's tool.</summary>
        public static void Click(object panel, string manager, string handler, string key)
        {
            ToolBase tool = Field<UltraToolbarsManager>(panel, manager).Tools[key];
            Call(panel, handler, panel, new ToolClickEventArgs(tool, null));
        }

        /// <summary>Pumps the message loop until the condition holds (at most 10 s).</summary>
        public static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Application.DoEvents();
            Assert.True(condition());
        }

        public static List<UltraGridRow> DataRows(UltraGrid grid)
        {
            return grid.Rows.GetRowEnumerator(GridRowType.DataRow, null, null).Cast<UltraGridRow>().ToList();
        }
    }
}
