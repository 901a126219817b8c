/*
 * Declares a callback signature taking a sender and plain EventArgs.
 */
using System;
namespace TALLENEX.Applications.StruWalker.Controls
{
    public delegate void COGSelectedEventHandler(object sender, EventArgs eventArgs);
}
