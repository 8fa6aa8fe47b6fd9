namespace NorveBex.Capture
{
    /// <summary>
    /// The capture object and the filter lists of a DirectXCapture, as the menu generator of
    /// NorveBex.Capture.Core reads them.
    /// </summary>
    public interface IDXCapture
    {
        NorveBex.Capture.Core.Capture DXcapture { get; }

        NorveBex.Capture.Core.Filters DXfilters { get; }
    }
}
