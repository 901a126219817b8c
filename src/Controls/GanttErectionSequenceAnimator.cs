/*
 * Plays an erection sequence driven by a Gantt schedule, mapping one project day to one second of
 * animation. GenerateErectionSequenceFromGanttChart finds the earliest task start and the latest
 * task end. It then gives each task, and recursively its subtasks, a fade window counted in whole
 * days from that start, together with the entities the document returns for the task id. Update
 * fades those entities and highlights the tasks whose window contains the clock. It also moves the
 * calendar's active day and the control's display date along. Stopping restores the calendar and
 * the task colours.
 */
using System;
using System.Collections.Generic;

using Infragistics.Win.UltraWinSchedule;

namespace TALLENEX.Applications.StruWalker.Controls
{
    

    public class GanttErectionSequenceAnimator : BaseSequenceAnimator
    {
        #region Private Fields

        /// <summary>
        /// Whole days between the earliest task start and the latest task end; its Days value sets
        /// both the clock length and the point where the date display stops.
        /// </summary>
        private TimeSpan mProjectLength;
        private UltraCalendarInfo mSequenceCalendar;
        private Dictionary<Task, EntityTimeSequence> mTaskTimings = new Dictionary<Task, EntityTimeSequence>();
        private DateTime mStartDate = DateTime.MaxValue;
        private DateTime mEndDate = DateTime.MinValue;

        #endregion // Private Fields

        #region Public Members

        #region Public Constructors

        public GanttErectionSequenceAnimator(StruWalkerControl struWalkerControl)
            : base(struWalkerControl)
        {
        }

        #endregion // Public Constructors

        #region Public Properties

        /// <summary>
        /// Determines whether or not the animator has an erection sequence to animate through.
        /// </summary>
        public bool ErectionSequenceDefined
        {
            get { return mTaskTimings.Count > 0; }
        }

        #endregion // Public Properties

        #region Public Methods

        public bool GenerateErectionSequenceFromGanttChart(GanttChartDocument document, UltraCalendarInfo calendar)
        {
            mSequenceCalendar = calendar;

            mStartDate = DateTime.MaxValue;
            mEndDate = DateTime.MinValue;

            foreach (Task task in mSequenceCalendar.Tasks)
            {
                if (task.StartDateTime.Ticks < mStartDate.Ticks)
                {
                    mStartDate = task.StartDateTime;
                }
                if (task.EndDateTime.Ticks > mEndDate.Ticks)
                {
                    mEndDate = task.EndDateTime;
                }
            }
            mProjectLength = mEndDate.Subtract(mStartDate);

            // A schedule whose bounds coincide leaves no time to animate, so the method returns
            // false before any timings are built.
            if (mProjectLength == TimeSpan.Zero)
            {
                return false;
            }

            // Project days become seconds: a 40-day project plays for 40 s plus the 3 s allowance
            // added below, 43 s in all.
            TimeSpan gaugeTime = TimeSpan.FromSeconds(mProjectLength.Days);
            TimeSpan longestEntityTask = TimeSpan.FromSeconds(3);

            mTaskTimings.Clear();
            foreach (Task task in mSequenceCalendar.Tasks)
            {
                EntityTimeSequence timings = new EntityTimeSequence();

                // Only whole days count: a task starting 10 days 6 hours after the project start
                // begins fading at 10 s.
                TimeSpan startFade = task.StartDateTime.Subtract(mStartDate);
                timings.StartFadeInTime = TimeSpan.FromSeconds(startFade.Days);

                TimeSpan endFade = task.EndDateTime.Subtract(mStartDate);
                timings.EndFadeInTime = TimeSpan.FromSeconds(endFade.Days);

                // Entities come from the document by task id, and the indexer lets a later
                // assignment for the same task replace an earlier one.
                timings.SequenceEntities = document.RetrieveEntities(task.Id);
                mTaskTimings[task] = timings;

                foreach (Task subTask in task.Tasks)
                {
                    AddTaskChildrenSequence(task, document);
                }
            }

            // Entities the document holds under Guid.Empty fade across the whole project; they are
            // keyed by a new Task instance, so the entry cannot clash with a scheduled task.
            EntityTimeSequence projectTiming = new EntityTimeSequence();
            projectTiming.StartFadeInTime = TimeSpan.Zero;
            projectTiming.EndFadeInTime = TimeSpan.FromSeconds(mEndDate.Subtract(mStartDate).Days);
            projectTiming.SequenceEntities = document.RetrieveEntities(Guid.Empty);
            mTaskTimings.Add(new Task() { }, projectTiming);

            AnimationTime = TimeSpan.Zero;
            AnimationTotalTime = gaugeTime + longestEntityTask;

            return true;
        }

        /// <summary>
        /// Recursively gives each descendant of parent its own window and entity list, using the
        /// same day-to-second mapping as the top-level loop.
        /// </summary>
        private void AddTaskChildrenSequence(Task parent, GanttChartDocument document)
        {
            foreach (Task task in parent.Tasks)
            {
                EntityTimeSequence timings = new EntityTimeSequence();

                TimeSpan startFade = task.StartDateTime.Subtract(mStartDate);
                timings.StartFadeInTime = TimeSpan.FromSeconds(startFade.Days);

                TimeSpan endFade = task.EndDateTime.Subtract(mStartDate);
                timings.EndFadeInTime = TimeSpan.FromSeconds(endFade.Days);

                timings.SequenceEntities = document.RetrieveEntities(task.Id);
                mTaskTimings[task] = timings;

                AddTaskChildrenSequence(task, document);
            }
        }

        /// <summary>
        /// The main update method for the erection sequence.
        /// </summary>
        /// <param name="elapsedTime">Elapsed seconds from the previous frame.</param>
        public override void Update(TimeSpan elapsedTime)
        {
            if (!Enabled) return;

            if (AnimationTime < AnimationTotalTime)
            {
                AnimationTime += TimeSpan.FromSeconds(elapsedTime.TotalSeconds * AnimationSpeedModifier);

                foreach (KeyValuePair<Task, EntityTimeSequence> timingKVP in mTaskTimings)
                {
                    // Entries with a null entity list skip fading but can still be highlighted.
                    if (timingKVP.Value.SequenceEntities != null)
                    {
                        double fadeTime =
                            (AnimationTime.TotalSeconds - timingKVP.Value.StartFadeInTime.TotalSeconds) /
                            (timingKVP.Value.EndFadeInTime.TotalSeconds - timingKVP.Value.StartFadeInTime.TotalSeconds);

                        if (fadeTime < 0.0) fadeTime = 0.0;
                        if (fadeTime > 1.0) fadeTime = 1.0;

                        timingKVP.Value.SequenceEntities.ForEach(x => x.Transparency = (byte)(fadeTime * byte.MaxValue));
                    }

                    // Only tasks with a BindingListObject are highlighted. A task whose window
                    // strictly contains the clock is brought into view and gets a
                    // Gainsboro-to-yellow bar and a yellow row; summary tasks use their summary
                    // bar settings and milestones are left alone. Tasks outside their window have
                    // those colours reset.
                    if (timingKVP.Key.BindingListObject != null)
                    {
                        if (AnimationTime > timingKVP.Value.StartFadeInTime && AnimationTime < timingKVP.Value.EndFadeInTime)
                        {
                            StruWalkerControl.BringTaskIntoView(timingKVP.Key);

                            if (timingKVP.Key.IsSummary)
                            {
                                timingKVP.Key.TimelineSettings.BarSettingsSummary.BarAppearance.BackColor = System.Drawing.Color.Gainsboro;
                                timingKVP.Key.TimelineSettings.BarSettingsSummary.BarAppearance.BackColor2 = System.Drawing.Color.Yellow;
                                timingKVP.Key.GridSettings.RowAppearance.BackColor = System.Drawing.Color.Yellow;
                            }
                            else if (!timingKVP.Key.Milestone)
                            {
                                timingKVP.Key.TimelineSettings.BarSettings.BarAppearance.BackColor = System.Drawing.Color.Gainsboro;
                                timingKVP.Key.TimelineSettings.BarSettings.BarAppearance.BackColor2 = System.Drawing.Color.Yellow;
                                timingKVP.Key.GridSettings.RowAppearance.BackColor = System.Drawing.Color.Yellow;
                            }
                        }
                        else
                        {
                            if (timingKVP.Key.IsSummary)
                            {
                                timingKVP.Key.TimelineSettings.BarSettingsSummary.BarAppearance.ResetBackColor();
                                timingKVP.Key.TimelineSettings.BarSettingsSummary.BarAppearance.ResetBackColor2();
                                timingKVP.Key.GridSettings.ResetRowAppearance();
                            }
                            else if (!timingKVP.Key.Milestone)
                            {
                                timingKVP.Key.TimelineSettings.BarSettings.BarAppearance.ResetBackColor();
                                timingKVP.Key.TimelineSettings.BarSettings.BarAppearance.ResetBackColor2();
                                timingKVP.Key.GridSettings.ResetRowAppearance();
                            }
                        }
                    }

                    // Within the project, the floor of the clock picks the day, so 12.7 s shows
                    // the project start plus 12 days in the current UI culture. Past the end, the
                    // active day is reset and the display is cleared. This step runs once for each
                    // entry in the loop.
                    if (AnimationTime < TimeSpan.FromSeconds(mProjectLength.Days))
                    {
                        DateTime thisDay = mStartDate.Add(TimeSpan.FromDays(Math.Floor(AnimationTime.TotalSeconds)));
                        Day projectDate = mSequenceCalendar.GetDay(thisDay, true);
                        if (projectDate != null)
                        {
                            mSequenceCalendar.ActiveDay = projectDate;
                            this.StruWalkerControl.SequenceDisplayDate = thisDay.ToString("dddd dd MMMM yyyy", System.Threading.Thread.CurrentThread.CurrentUICulture);
                        }                            
                    }
                    else
                    {
                        mSequenceCalendar.ActiveDay.Reset();
                        this.StruWalkerControl.SequenceDisplayDate = string.Empty;
                    }
                }

                // The 3D view is redrawn once per frame, after every entry has been processed.
                StruWalkerControl.View3DControl.Invalidate();
            }
            else
            {
                // Reaching the total resets the clock, so playback loops while Enabled stays true.
                AnimationTime = TimeSpan.Zero;
            }
        }
        #endregion // Public Methods

        #endregion // Public Members

        #region Private Members
        protected override void OnAnimationStarted()
        {
        }

        /// <summary>
        /// Needs mSequenceCalendar from an earlier GenerateErectionSequenceFromGanttChart call. It
        /// moves the active day to the calendar's day for DateTime.MinValue when one is returned,
        /// then clears the task colours.
        /// </summary>
        protected override void OnAnimationStopped()
        {
            Day day = mSequenceCalendar.GetDay(DateTime.MinValue, true);
            if (day != null)
            {
                mSequenceCalendar.ActiveDay = day;
            }

            this.ResetGanttAppearance(mSequenceCalendar.Tasks);
        }

        /// <summary>
        /// Walks the task tree depth first, resetting the normal bar colours and both row back
        /// colours of each task.
        /// </summary>
        private void ResetGanttAppearance(TasksCollection tasks)
        {
            foreach (Task task in tasks)
            {
                task.TimelineSettings.BarSettings.BarAppearance.ResetBackColor();
                task.TimelineSettings.BarSettings.BarAppearance.ResetBackColor2();
                task.GridSettings.RowAppearance.ResetBackColor();
                task.GridSettings.RowAppearance.ResetBackColor2();
                this.ResetGanttAppearance(task.Tasks);
            }
        }
        #endregion // Private Members
    }
}
