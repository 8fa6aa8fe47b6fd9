/*
 * COM collection interface for item lookup, add, count, remove and enumeration, each under a fixed
 * dispatch id.
 */
#region

using System;
using System.Runtime.InteropServices;

#endregion

namespace solmerel.NET.Web.FTP
{
    [CLSCompliant(false)]
    [Guid("A4C46780-499F-101B-BB78-00AA00383CBB")]
    public interface IVBCollection
    {
        // Methods:
        [DispId(0)]
        object Item([In] ref object Index);

        [DispId(1)]
        void Add([In] ref object Item, [In, Optional] ref object Key, [In, Optional] ref object Before,
                 [In, Optional] ref object After);

        [DispId(2)]
        int Count();

        [DispId(3)]
        void Remove([In] ref object Index);

        /// <summary>
        /// Dispatch id -4 is COM's enumerator id, and the result is marshaled as an IUnknown.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object NewEnum();
    }
}
