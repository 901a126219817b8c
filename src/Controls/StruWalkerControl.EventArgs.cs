/*
 * Declares display, drawing, selection and mode enums nested in the partial StruWalkerControl
 * class, followed by a set of EventArgs classes for its events. Each EventArgs class takes its
 * payload in the constructor and exposes it through a read-only property. MarkUpEventArgs is the
 * one exception: its text and font can also be changed after construction.
 */
using System;
using Infragistics.Win.UltraWinSchedule;
using TALLENEX.Shared.Controls.BaseControls;
using TALLENEX.Shared.Utility;
using TALLENEX.Applications.StruWalker.Controls.MarkUps;
using TALLENEX.Applications.StruWalker.Controls.Clash;
namespace TALLENEX.Applications.StruWalker.Controls
{
    /// <summary>Represents the StruWalker Control.</summary>
    public partial class StruWalkerControl : BaseControl, IUnitsProvider
    {
        /// <summary>
        /// Members take the default values 0 to 3 in order, so EdgesAndFaces (3) equals Edges |
        /// Faces, though the enum has no Flags attribute.
        /// </summary>
        public enum DisplayState
        {
            Hidden,
            Edges,
            Faces,
            EdgesAndFaces
        }

        public enum DrawingType
        {
            Shaft,
            Fabrication,
            Fitting,
            Assembly
        }

        public enum SelectionMode
        {
            Part,
            Assembly,
            TopAssembly,
            /// <summary>
            /// Entity has the same underlying value as Part (0), so the two cannot be told apart at
            /// runtime, and turning the value back into a name may give either.
            /// </summary>
            Entity = Part
        }

        public enum StruWalkerMode
        {
           Standalone,
           StruCad,
           StruMIS,
           Embedded,
           EmbeddedConsole,
           BrivoRix
        }
    }
    /// <summary>
    /// The annotation is fixed at construction and cannot be replaced, since the property has no
    /// setter.
    /// </summary>
    public class AnnotationEventArgs : EventArgs
    {
        private Annotation mAnnotation;
        public AnnotationEventArgs(Annotation annotation)
        {
            mAnnotation = annotation;
        }
        public Annotation Annotation
        {
            get { return mAnnotation;}
        }
    }
    public class MarkUpEventArgs : EventArgs
    {
        private MarkUp mMarkUp;
        /// <summary>
        /// Unlike MarkUp, the text and font are not set by the constructor, so both stay null until
        /// assigned.
        /// </summary>
        private string mMarkUpText;
        /// <summary>
        /// This public field also backs MarkUpFont, so writing to either one changes what the other
        /// returns.
        /// </summary>
        public System.Drawing.Font mTextFont;
        public MarkUpEventArgs(MarkUp markUp)
        {
            mMarkUp = markUp;
        }
        public MarkUp MarkUp
        {
            get { return mMarkUp; }
        }
        public string MarkUpText
        {
            get { return mMarkUpText; }
            set { mMarkUpText = value; }
        }
        public System.Drawing.Font MarkUpFont
        {
            get { return mTextFont; }

            set { mTextFont = value; }
        }
    }
    public class MarkUpShapeEventArgs : EventArgs
    {
        private int mShapeType;
        private string mShapeName;
        /// <summary>
        /// The parameter shares the field's name, so the this. qualifier is needed; without it the
        /// value would be assigned to the parameter and the field would stay 0.
        /// </summary>
        public MarkUpShapeEventArgs(int mShapeType, string shapeName)
        {
            this.mShapeType = mShapeType;
            this.mShapeName = shapeName;
        }
        public int ShapeType
        {
            get { return mShapeType; }
        }
        public string ShapeName
        {
            get { return mShapeName; }
        }
    }
    public class TaskEventArgs : EventArgs
    {
        private Task mTask;
        public TaskEventArgs(Task task)
        {
            mTask = task;
        }
        public Task Task
        {
            get { return mTask; }
        }
    }
    /// <summary>
    /// The path is stored exactly as given, with no check for null or empty.
    /// </summary>
    public class LoadFileEventArgs : EventArgs
    {
        private string mFilePath;
        public LoadFileEventArgs(string filePath)
        {
            mFilePath = filePath;
        }
        public string FilePath
        {
            get { return mFilePath; }
        }
    }
    public class ClashResultEventArgs : EventArgs
    {
        private ClashResult mResult;
        public ClashResultEventArgs(ClashResult result)
        {
            mResult = result;
        }
        public ClashResult ClashResult
        {
            get { return mResult;}
        }
    }
    public class ModelImportCompleteEventArgs : EventArgs
    {
        private StruWalkerDocument mImportedDocument;
        public ModelImportCompleteEventArgs(StruWalkerDocument importedDocument)
        {
            mImportedDocument = importedDocument;
        }
        public StruWalkerDocument ImportedDocument
        {
            get { return mImportedDocument; }
        }
    }
}
