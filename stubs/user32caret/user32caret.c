/*
 * Stand-in for Windows' user32 caret calls CreateCaret and ShowCaret, which MBTerminal
 * (src/UI/Controls/MBTerminal/MBTerminal.cs) P/Invokes from "user32.dll". Mono has no user32,
 * so CarDiagnosticCenter.exe.config maps user32.dll to this library with a <dllmap>. Both calls
 * report success and do nothing else: the terminal's text box draws its own caret under Mono.
 */

/* BOOL CreateCaret(HWND hWnd, HBITMAP hBitmap, int nWidth, int nHeight) */
int CreateCaret(void *hWnd, void *hBitmap, int nWidth, int nHeight)
{
    return 1;
}

/* BOOL ShowCaret(HWND hWnd) */
int ShowCaret(void *hWnd)
{
    return 1;
}
