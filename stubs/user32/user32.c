/* Stand-in for Windows' user32.dll under Mono: the two functions 008 (QUALARO.Globals.Windows) imports.
   Each returns no window (a null handle), as Windows does when no window of the caller has the focus.
   Build: cc -shared -fPIC -o user32.dll user32.c; Mono finds it on LD_LIBRARY_PATH. */
void *GetForegroundWindow(void) { return 0; }
void *GetDesktopWindow(void) { return 0; }
