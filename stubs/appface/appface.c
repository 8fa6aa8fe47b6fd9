/*
 * Stand-in for appface.dll, the native AppFace skin engine called by
 * NorveBex/Controls/Forms/Style/AppFaceNET.cs. It skins nothing: every entry
 * point reports success (1), so the program runs with the plain look of its controls.
 * Built by NorveBex.csproj with gcc into libappface.so beside NorveBex.exe.
 */

int SkinStart(const char *skinFile, int defWinType, const char *checkSum, int type, int hInstance, int len)
{
	return 1;
}

int SkinStartW(const char *skinFile, int defWinType, const char *checkSum, int type, int hInstance, int len)
{
	return 1;
}

int SkinWindowSet(void *hWnd, int skinType)
{
	return 1;
}

int SkinWindowSetEx(void *hWnd, int skinType, int resourceId, int urfLoadType, const char *skinFile, int hInstance, int len)
{
	return 1;
}

int SkinWindowSetExW(void *hWnd, int skinType, int resourceId, int urfLoadType, const char *skinFile, int hInstance, int len)
{
	return 1;
}

int SkinThread(void)
{
	return 1;
}

int SkinRemove(void)
{
	return 1;
}
