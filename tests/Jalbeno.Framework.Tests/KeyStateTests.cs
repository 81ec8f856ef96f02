using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Jalbeno.Framework.Win32;
using Xunit;

namespace Jalbeno.Framework.Tests
{
    // Needs the X display and stubs/user32 (libuser32.so) that tests/run.sh provides.
    public class KeyStateTests
    {
        [Fact]
        public void IsKeyPushedDown_OnlyWhileKeyIsHeld()
        {
            // xdotool holds the key as long as it runs: the X server releases it when xdotool exits.
            using (var xdotool = Process.Start(new ProcessStartInfo("xdotool", "keydown a sleep 2 keyup a") { UseShellExecute = false }))
            {
                var held = false;
                for (var i = 0; i < 30 && !held; i++)
                {
                    Thread.Sleep(50);
                    held = KeyState.IsKeyPushedDown(Keys.A);
                }
                Assert.True(held);
                xdotool.WaitForExit();
            }
            Assert.False(KeyState.IsKeyPushedDown(Keys.A));
        }
    }
}
