/*
 * Builds and plays a fade-in sequence that reveals model entities in the order of one attribute's
 * values. GenerateErectionSequenceFromAttribute collects the distinct values and sorts them. It
 * gives each value a three-second window and attaches the entities that hold that value. Update
 * then advances the inherited animation clock each frame and sets each entity's Transparency from
 * its window. The two methods share mEntityTimings, so Update changes entities only after a
 * sequence has been generated.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TALLENEX.Applications.StruWalker.Controls
{
    public class ErectionSequenceAnimator : BaseSequenceAnimator
    {
        #region Private Members

        /// <summary>
        /// Keyed by attribute value, with null stored under string.Empty; each entry holds that
        /// value's fade window and the entities that carry it.
        /// </summary>
        private Dictionary<object, EntityTimeSequence> mEntityTimings = new Dictionary<object, EntityTimeSequence>();

        /// <summary>
        /// Length in seconds of each value's fade window, and of the hold time added after the last
        /// window.
        /// </summary>
        private static readonly double SequenceTime = 3.0;

        #endregion // Private Members

        #region Public Members

        #region Public Constructors

        public ErectionSequenceAnimator(StruWalkerControl struWalkerControl)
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
            get { return mEntityTimings.Count > 0; }
        }

        #endregion // Public Properties

        #region Public Methods

        /// <summary>
        /// The main update method for the erection sequence.
        /// </summary>
        /// <param name="elapsedTime">Elapsed seconds from the previous frame.</param>
        public override void Update(TimeSpan elapsedTime)
        {
            if (!Enabled) return;

            // Once the clock reaches the total it resets to zero, so playback loops until Enabled
            // is cleared.
            if (AnimationTime < AnimationTotalTime)
            {
                AnimationTime += TimeSpan.FromSeconds(elapsedTime.TotalSeconds * AnimationSpeedModifier);

                foreach (KeyValuePair<object, EntityTimeSequence> timingKVP in mEntityTimings)
                {
                    // Position inside the window as a fraction. With a window from 3 s to 6 s and
                    // the clock at 4.5 s this gives 0.5, which is clamped to 0..1, and
                    // Transparency becomes (byte)(0.5 * 255) = 127.
                    double fadeTime =
                        (this.AnimationTime.TotalSeconds - timingKVP.Value.StartFadeInTime.TotalSeconds) /
                        (timingKVP.Value.EndFadeInTime.TotalSeconds - timingKVP.Value.StartFadeInTime.TotalSeconds);

                    if (fadeTime < 0.0) fadeTime = 0.0;
                    if (fadeTime > 1.0) fadeTime = 1.0;

                    timingKVP.Value.SequenceEntities.ForEach(x => x.Transparency = (byte)(fadeTime * byte.MaxValue));
                }

                StruWalkerControl.View3DControl.Invalidate();
            }
            else
            {
                AnimationTime = TimeSpan.Zero;
            }
        }

        /// <summary>
        /// Creates an erection sequence based on the values of the attribute parameter.
        /// The erection sequence is an ordered of the attribute values defined above, 
        /// with respective start times, fade-in rates, and end times.
        /// </summary>
        /// <param name="attribute">An attribute to be used to define the sequence.
        /// E.g if the WeldDate attribute is passed in, the animator will create a 
        /// sequence of animation steps sorted by welding date.
        /// </param>
        public bool GenerateErectionSequenceFromAttribute(AttributeDefinition attribute)
        {
            try
            {
                mEntityTimings.Clear();

                var entities = this.StruWalkerControl.GetAllEntities();
                HashSet<object> attributeValueSet = new HashSet<object>();
                // First pass gathers the distinct values. It looks in the entity's own attributes
                // and then in its body's, and uses null for entities that have neither.
                foreach (Entity entity in entities)
                {
                    object attributeValue;
                    if (!entity.Attributes.TryGetValue(attribute, out attributeValue) &&
                        !entity.Body.Attributes.TryGetValue(attribute, out attributeValue))
                        attributeValue = null;

                    attributeValueSet.Add(attributeValue);
                    entity.EdgeTransparency = 15;
                }

                TimeSpan sequenceTime = TimeSpan.FromSeconds(SequenceTime);
                TimeSpan entityFadeInTime = TimeSpan.FromSeconds(SequenceTime);
                // One window per distinct value plus one trailing window: four values give 4 * 3 +
                // 3 = 15 seconds.
                TimeSpan totalSequenceTime = TimeSpan.FromSeconds(attributeValueSet.Count * entityFadeInTime.TotalSeconds + sequenceTime.TotalSeconds);

                // Mark values are cast to string and sorted with MarkSorter. Every other attribute
                // uses CompareAttributeValue, so mixed value types make the sort throw and the
                // method return false.
                if (attribute.Key == "Mark")
                {
                    this.CreateStringSequenceTimes(entityFadeInTime, attributeValueSet.Cast<string>().OrderBy(value => value, new MarkSorter()));
                }
                else
                {
                    this.CreateGeneralSequenceTimes(entityFadeInTime, attributeValueSet.OrderBy(value => value, new CompareAttributeValue()));
                }

                // Second pass files each entity under its value. It uses the same
                // null-to-string.Empty mapping as the timing keys, so each lookup matches a key
                // created by the sequence builders.
                foreach (Entity entity in entities)
                {
                    object attributeValue;
                    if (!entity.Attributes.TryGetValue(attribute, out attributeValue) &&
                        !entity.Body.Attributes.TryGetValue(attribute, out attributeValue))
                        attributeValue = null;

                    mEntityTimings[attributeValue != null ? attributeValue : string.Empty].SequenceEntities.Add(entity);
                }

                AnimationTime = TimeSpan.Zero;
                AnimationTotalTime = totalSequenceTime;

                return true;
            }
            catch (Exception)
            {
                // Any exception, such as an unsupported comparison, returns false with
                // mEntityTimings left as far as it got.
                return false;
            }
        }

        #endregion // Public Methods

        #endregion // Public Members

        #region Private Methods

        /// <summary>
        /// Windows follow sort order: index 0 runs 0–3 s, index 1 runs 3–6 s and index 2 runs 6–9
        /// s, each ending at fadeInTime plus SequenceTime times the index.
        /// </summary>
        private void CreateGeneralSequenceTimes(TimeSpan fadeInTime, IOrderedEnumerable<object> orderedValues)
        {
            for (int i = 0; i < orderedValues.Count(); i++)
            {
                EntityTimeSequence timings = new EntityTimeSequence();

                if (i == 0)
                    timings.StartFadeInTime = TimeSpan.FromSeconds(0.0);
                else
                    timings.StartFadeInTime = fadeInTime.Add(TimeSpan.FromSeconds(SequenceTime * (i - 1)));

                timings.EndFadeInTime = fadeInTime.Add(TimeSpan.FromSeconds(SequenceTime * (i)));

                timings.SequenceEntities = new List<Entity>();

                // Null is mapped to string.Empty, so null and an empty value share one key and the
                // later entry replaces the earlier one.
                mEntityTimings[orderedValues.ElementAt(i) != null ? orderedValues.ElementAt(i) : string.Empty] = timings;
            }
        }

        /// <summary>
        /// Uses the same window layout as CreateGeneralSequenceTimes, for values already sorted as
        /// strings.
        /// </summary>
        private void CreateStringSequenceTimes(TimeSpan fadeInTime, IOrderedEnumerable<string> orderedValues)
        {
            for (int i = 0; i < orderedValues.Count(); i++)
            {
                EntityTimeSequence timings = new EntityTimeSequence();

                if (i == 0)
                    timings.StartFadeInTime = TimeSpan.FromSeconds(0.0);
                else
                    timings.StartFadeInTime = fadeInTime.Add(TimeSpan.FromSeconds(SequenceTime * (i - 1)));

                timings.EndFadeInTime = fadeInTime.Add(TimeSpan.FromSeconds(SequenceTime * (i)));

                timings.SequenceEntities = new List<Entity>();

                mEntityTimings[orderedValues.ElementAt(i) != null ? orderedValues.ElementAt(i) : string.Empty] = timings;
            }
        }

        #endregion // Private Methods
    }
}
