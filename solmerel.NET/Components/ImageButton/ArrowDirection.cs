/*
 * Two enums, one for arrow direction and one for caption mode; Down and Image are aliases of
 * UpBottom and Arrow.
 */
#region Imports


#endregion

namespace solmerel.NET.Components.ImageButton
{     
    /// <summary>
    /// Specify the Arrow directions
    /// </summary>
    public enum ArrowDirections
    {
        BottomUp,
        LeftRight,
        UpBottom,
        RightLeft,
        Down = UpBottom,
    }

    public enum  CaptionModes
    {
        Text,
        Arrow,
        Image = Arrow,
    }
}
