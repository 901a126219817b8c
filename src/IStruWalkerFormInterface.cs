/*
 * Defines what a hosting form must provide: the main StruWalker control, the Form itself and the
 * selected model, plus operations for showing or printing drawings and CAM files, refreshing clash
 * results, handling viewpoints, stopping the attribute sequence animation, opening the welding
 * environment and passing on key presses.
 */
using TALLENEX.Applications.StruWalker.Controls;
using TALLENEX.Applications.StruWalker.Controls.Forms;
using TALLENEX.Applications.StruWalker.Controls.ViewPoints;
using System.Windows.Forms;

namespace TALLENEX.Applications.StruWalker
{
    public interface IStruWalkerFormInterface
    {
        StruWalkerControl StruWalkerControl { get; }
        Form Form { get; }

        StruWalkerModel GetSelectedModel();

        //open/close forms
        void ShowDrawing(string path);
        void ShowCamFile(string path);
        void PrintDrawing(string path, bool dialog);


        //clash Jobs
        void ClashJobsChanged();
        void ShowClashes();
        void ResetIsolateClashResult();
        void RefreshResultGridRowsAfterDelete(string identifier);

        //ViewPoints
        void EnableViewPointTool(bool enable);
        void ActivateViewPoint(ViewPoint viewPoint, bool newViewpoint);
        void ViewViewPoint(ViewPoint viewPoint);


        //Attribute Sequence Viewer
        void StopAttributeSequenceAnimation();
        /// <summary>
        /// Callers may leave out the assembly, and it then arrives as null.
        /// </summary>
        void OpenWeldingEnvironment(Assembly selectedAssembly = null);

        void KeyDown(Keys key);

        
    }
}
