/*
 * Pairs a fade-in start and end time with a list of entities; copies of the struct share that one
 * list.
 */
using System;
using System.Collections.Generic;

namespace TALLENEX.Applications.StruWalker.Controls
{
    public struct EntityTimeSequence
    {
        public TimeSpan StartFadeInTime;
        public TimeSpan EndFadeInTime;
        public List<Entity> SequenceEntities;
    }
}
