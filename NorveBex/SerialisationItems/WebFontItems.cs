/*
 * Declares a byte-sized enum with two members, Font and Value.
 */
namespace NorveBex.SerialisationItems
{
    public enum WebFontItems : byte
    {
        /// <summary>
        /// Implicit values follow declaration order, so Font is 0 and Value is 1.
        /// </summary>
        Font,
        Value
    }
}
