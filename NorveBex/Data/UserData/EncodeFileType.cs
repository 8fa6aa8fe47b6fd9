/*
 * Byte-backed file encoding choice: none is 0, WMV is 1, FLV is 2.
 */
namespace NorveBex.Data.UserData
{
	using System;

	[Serializable]
	public enum EncodeFileType : byte
	{
		none,
		WMV,
		FLV
	}
}
