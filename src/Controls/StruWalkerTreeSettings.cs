/*
 * Declares four internal callback signatures: no arguments, event-style, progress with status
 * text, and progress only.
 */
using System;

namespace TALLENEX.Applications.StruWalker.Controls
{
    internal delegate void CrossThreadCallback();
    internal delegate void CrossThreadEventCallback(object sender, EventArgs e);
    internal delegate void CrossThreadProgressChangedCallback(int progressValue, string statusText);
    internal delegate void CrossThreadTaskStartedCallback(int progressValue);
}
