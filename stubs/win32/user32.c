/* Stand-in for the user32.dll functions the program calls (bringing the running copy to the front,
   scrolling the notes box): built into libwin32.so and mapped by dllmaps in NorveBex.exe.config.
   Each reports success; there is no Windows window manager to act on. */

int ShowWindowAsync(void *hWnd, int nCmdShow) { return 1; }

int SetForegroundWindow(void *hWnd) { return 1; }

void *SendMessage(void *hWnd, int msg, void *wParam, void *lParam) { return 0; }
