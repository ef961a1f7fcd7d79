/*
 * Runs the program on a background thread and drives its window by calling the form's protected
 * input handlers through reflection, on the form's own thread. Checks read the caption, the
 * background colour and one pixel of the window drawn to a bitmap. Every test shares the one
 * window that the static field starts, so each test first sends the key or mouse input that sets
 * up the state it checks.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static System.Windows.Forms.MouseButtons;

public class ProgramTests {
    static readonly Form Window = Start();

    static Form Start() {
        // A background thread lets the test run end while the form's message loop is still
        // running.
        new Thread(_SmallBasicProgram._Main) { IsBackground = true }.Start();
        // Polls every 50 ms until the program's thread has opened its form, with no time limit.
        while (Application.OpenForms.Count == 0) {
            Thread.Sleep(50);
        }
        return Application.OpenForms[0];
    }

    static int Background => Window.BackColor.ToArgb();

    /// <summary>
    /// Runs on the form's thread, as Windows Forms requires, and calls OnKeyUp and the like, which
    /// raise the same events as real input.
    /// </summary>
    static void Input(string handler, EventArgs e) => Window.Invoke((Action)(() =>
        typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Window, new object[] { e })));

    /// <summary>
    /// The same value serves for X and Y, so 20 gives the point (20, 20).
    /// </summary>
    static void Mouse(string handler, MouseButtons button, int at) =>
        Input("OnMouse" + handler, new MouseEventArgs(button, 0, at, at, 0));

    static bool ShowsBackground() => (bool)Window.Invoke((Func<bool>)(() => {
        using (var bitmap = new Bitmap(Window.Width, Window.Height)) {
            Window.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
            // True when the pixel at (20, 50) still has the background colour, so nothing is drawn
            // over it.
            return bitmap.GetPixel(20, 50).ToArgb() == Background;
        }
    }));

    [Fact]
    public void WindowHasTheCaption() {
        Assert.Equal("Try holding down a mouse button and a keyboard key!", Window.Text);
    }

    [Fact]
    public void ReleasedKeyGivesCyanAndHeldKeyAnotherColour() {
        Input("OnKeyUp", new KeyEventArgs(Keys.A));
        Assert.Equal(Color.Cyan.ToArgb(), Background);
        Input("OnKeyDown", new KeyEventArgs(Keys.A));
        Assert.NotEqual(Color.Cyan.ToArgb(), Background);
    }

    [Fact]
    public void LeftDragDrawsARectangleAndAMoveWithNoButtonNothing() {
        Mouse("Move", None, 20);
        Mouse("Move", None, 60);
        Assert.True(ShowsBackground());
        Mouse("Down", Left, 20);
        Mouse("Move", Left, 60);
        Assert.False(ShowsBackground());
    }

    [Fact]
    public void ReleaseLeavesWhiteWithTheRectangleGone() {
        Mouse("Down", Left, 20);
        Mouse("Move", Left, 60);
        Mouse("Up", Left, 60);
        Assert.Equal(Color.White.ToArgb(), Background);
        Assert.True(ShowsBackground());
    }
}
