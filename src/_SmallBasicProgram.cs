/// <summary>
/// Turns a graphics window into a mouse-and-keyboard toy. Dragging with the left button draws
/// thick, randomly coloured rectangles. Holding a key sets a random background, and releasing it
/// sets cyan. Releasing a mouse button clears the drawing and sets a white background. _Main only
/// wires the five handlers and sets the title, so everything after that runs from events. The
/// mouse-down and mouse-move handlers share prevDownMx and prevDownMy.
/// </summary>
internal sealed class _SmallBasicProgram {
    private static Microsoft.SmallBasic.Library.Primitive mx;
    private static Microsoft.SmallBasic.Library.Primitive my;
    private static Microsoft.SmallBasic.Library.Primitive prevDownMx;
    private static Microsoft.SmallBasic.Library.Primitive prevDownMy;
    internal static void _Main() {
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
        Microsoft.SmallBasic.Library.GraphicsWindow.MouseMove += new Microsoft.SmallBasic.Library.SmallBasicCallback(sub_OnMouseMove);
        Microsoft.SmallBasic.Library.GraphicsWindow.MouseDown += new Microsoft.SmallBasic.Library.SmallBasicCallback(sub_OnMouseDown);
        Microsoft.SmallBasic.Library.GraphicsWindow.KeyDown += new Microsoft.SmallBasic.Library.SmallBasicCallback(sub_OnKeyDown);
        Microsoft.SmallBasic.Library.GraphicsWindow.KeyUp += new Microsoft.SmallBasic.Library.SmallBasicCallback(sub_OnKeyUp);
        Microsoft.SmallBasic.Library.GraphicsWindow.MouseUp += new Microsoft.SmallBasic.Library.SmallBasicCallback(sub_OnMouseUp);
        Microsoft.SmallBasic.Library.GraphicsWindow.Title = "Try holding down a mouse button and a keyboard key!";
        Microsoft.SmallBasic.Library.TextWindow.PauseIfVisible();
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
    }
    internal static void sub_OnKeyDown() {
        Microsoft.SmallBasic.Library.GraphicsWindow.BackgroundColor = Microsoft.SmallBasic.Library.GraphicsWindow.GetRandomColor();
    }
    internal static void sub_OnKeyUp() {
        Microsoft.SmallBasic.Library.GraphicsWindow.BackgroundColor = "Cyan";
    }
    internal static void sub_OnMouseUp() {
        // Clear removes the drawn shapes, and the background is then reset to white.
        Microsoft.SmallBasic.Library.GraphicsWindow.Clear();
        Microsoft.SmallBasic.Library.GraphicsWindow.BackgroundColor = "White";
    }
    internal static void sub_OnMouseDown() {
        prevDownMx = Microsoft.SmallBasic.Library.GraphicsWindow.MouseX;
        prevDownMy = Microsoft.SmallBasic.Library.GraphicsWindow.MouseY;
    }
    internal static void sub_OnMouseMove() {
        mx = Microsoft.SmallBasic.Library.GraphicsWindow.MouseX;
        my = Microsoft.SmallBasic.Library.GraphicsWindow.MouseY;
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Mouse.IsLeftButtonDown)) {
            Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = Microsoft.SmallBasic.Library.GraphicsWindow.GetRandomColor();
            Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = 25;
            // DrawRectangle takes x, y, width and height, so the current coordinates become the
            // size. Moving from (10,20) to (15,22) draws a 15 by 22 rectangle at (10,20).
            Microsoft.SmallBasic.Library.GraphicsWindow.DrawRectangle(prevDownMx, prevDownMy, mx, my);
        }
        // This runs on every move, pressed or not, so the next rectangle starts at the last
        // pointer position.
        prevDownMx = mx;
        prevDownMy = my;
    }
    public _SmallBasicProgram() {
    }
}
