/* Stand-in for Windows' user32.dll (not the real library): only the keyboard-layout calls that
   B-Key makes, for running under mono, built to libuser32.so beside each program. A layout id
   such as "0000100C" gives the handle 0x100C100C. GetKeyboardLayout starts on the handle given
   in hex by the environment variable BKEY_KEYBOARD_LAYOUT, else US English (0x04090409). */
#include <stdlib.h>

static long current = 0;

long LoadKeyboardLayout(const char *id, unsigned flags)
{
    long lang = strtol(id, NULL, 16) & 0xFFFF;
    return (lang << 16) | lang;
}

long GetKeyboardLayout(int thread)
{
    if (!current) {
        const char *env = getenv("BKEY_KEYBOARD_LAYOUT");
        current = env ? strtol(env, NULL, 16) : 0x04090409;
    }
    return current;
}

long ActivateKeyboardLayout(long hkl, int flags)
{
    long before = GetKeyboardLayout(0);
    if (hkl)
        current = hkl;
    return before;
}

void *GetForegroundWindow(void) { return 0; }

int GetWindowThreadProcessId(void *hwnd, void *pid) { return 0; }
