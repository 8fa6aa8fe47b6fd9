namespace solmerel.NET.Compressing.Zip
{
	/// <summary>
	/// Date of an entry as the zip header holds it (minizip's tm_unz); nothing reads its parts.
	/// </summary>
	internal struct ZipDateTimeInfo
	{
	}
}
