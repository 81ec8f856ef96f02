/*
 * Reports whether a key is held down right now by testing the high bit (0x8000) of the Win32
 * GetAsyncKeyState result.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Jalbeno.Framework.Win32 {
public static class KeyState { 
    [DllImport ("user32.dll")] private static extern short GetAsyncKeyState (Keys key);
    public static bool IsKeyPushedDown (Keys key) {
        return 0 != (GetAsyncKeyState(key) & 0x8000);
    }
}

} // ns
