/*
 * Two language values, and DE, at zero, is the default.
 */
#region

using System.Resources;

#endregion

namespace solmerel.NET.Resources.Localizing
{
    public enum Languages
    {
        DE = 0,
        EN = 1
    }
}
