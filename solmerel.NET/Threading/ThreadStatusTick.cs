#region

using System.Threading;

using solmerel.NET.Components;

#endregion

namespace solmerel.NET.Threading
{
    /// <summary>
    /// Delegates the Processing and the state of a ThreadPool Thread.
    /// </summary>
    public delegate void StatusTickHandler(StatusTickArgs args);
}
