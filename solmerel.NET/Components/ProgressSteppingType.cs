#region

using System;

#endregion

namespace solmerel.NET.Components
{
    /// <summary>Specifies a step progress kind.</summary>
    [Serializable]
    public enum ProgressSteppingType : byte
    {
        /// <summary>The progress is incremented by Steps-Property in Percent mode.</summary>
        Percent  = 0,
        /// <summary>The progress is incremented by Steps-Property in Value mode.</summary>
        Value    = 1,
        /// <summary>The progress is incremented by Steps-Property in action mode.
        /// You can Assign functions to perform on the progressing. e.g Show the User A Text.</summary>
        Action = 2,
        Continuous = Action,
        NormalSteps = Value,
        ByOne = Value
    }
}
