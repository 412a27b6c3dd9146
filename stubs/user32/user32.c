/* Stand-in for Windows' user32.dll, which Mono does not have: the three functions that MainForm imports,
   answering success so that its own code runs. No hotkey is registered, so Ctrl+Shift+F12 is not delivered. */
int RegisterHotKey(void *hWnd, int id, int fsModifiers, int vk) { return 1; }
int UnregisterHotKey(void *hWnd, int id) { return 1; }
int SetForegroundWindow(void *hWnd) { return 1; }
