/*
 * Stand-in for Windows' user32.dll on Linux/X11: only GetAsyncKeyState, which
 * Jalbeno.Framework.Win32.KeyState.IsKeyPushedDown calls through
 * [DllImport("user32.dll")]. Mono finds it as libuser32.so on LD_LIBRARY_PATH.
 * It reports the high bit 0x8000 while the key is held on the X display ($DISPLAY,
 * read with XQueryKeymap) for the virtual-key codes of letters, digits, Shift,
 * Control, Alt, Space, Return and Escape, and 0 for every other code.
 * Build: gcc -shared -fPIC -o libuser32.so user32.c -lX11
 */
#include <X11/Xlib.h>
#include <X11/keysym.h>

static Display *display;

static int is_down(const char keys[32], KeySym sym)
{
    KeyCode code = XKeysymToKeycode(display, sym);
    return code != 0 && (keys[code / 8] & (1 << (code % 8)));
}

short GetAsyncKeyState(int vKey)
{
    KeySym first = NoSymbol, second = NoSymbol;
    char keys[32];

    if (vKey >= 'A' && vKey <= 'Z')
        first = XK_a + (vKey - 'A');
    else if (vKey >= '0' && vKey <= '9')
        first = XK_0 + (vKey - '0');
    else if (vKey == 0x10) { first = XK_Shift_L; second = XK_Shift_R; }
    else if (vKey == 0x11) { first = XK_Control_L; second = XK_Control_R; }
    else if (vKey == 0x12) { first = XK_Alt_L; second = XK_Alt_R; }
    else if (vKey == 0x20) first = XK_space;
    else if (vKey == 0x0D) first = XK_Return;
    else if (vKey == 0x1B) first = XK_Escape;
    else
        return 0;

    if (display == NULL && (display = XOpenDisplay(NULL)) == NULL)
        return 0;
    XQueryKeymap(display, keys);
    return (is_down(keys, first) || (second != NoSymbol && is_down(keys, second))) ? (short)0x8000 : 0;
}
