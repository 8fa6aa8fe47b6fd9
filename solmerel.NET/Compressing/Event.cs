/*
 * Delegate signatures for encoder exit and status-tick notifications.
 */
#region


#endregion

namespace solmerel.NET.Compressing
{
    public delegate void ExitHandler(ExitArgs e);
    public delegate void StatusTickHandler(object sender, StatusTickEventArgs e);
}
