/*
 * Carries one measurement object as the payload of an event, set at construction and exposed
 * read-only.
 */
using System;
using System.Windows.Forms;

namespace TALLENEX.Applications.StruWalker.Controls
{
    public class MeasureChangedEventArgs : EventArgs
    {
        Measurements.Measurement_Base measurement;

        /// <summary>
        /// Stores the argument as given, null included, so Measurement returns exactly what was
        /// passed here.
        /// </summary>
        public MeasureChangedEventArgs(Measurements.Measurement_Base measurement)
        {
            this.measurement = measurement;
        }

        public Measurements.Measurement_Base Measurement { get { return this.measurement; } }
    }
}
