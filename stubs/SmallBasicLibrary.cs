// Stand-in for the missing runtime library, in a Windows Forms window.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library {
    public delegate void SmallBasicCallback();

    public struct Primitive {
        internal string Text;
        internal float Number => float.Parse(Text);
        public static implicit operator Primitive(string text) => new Primitive { Text = text };
        public static implicit operator Primitive(double number) => number.ToString();
        public static bool ConvertToBoolean(Primitive primitive) => primitive.Text == "True";
    }

    public static class GraphicsWindow {
        internal static readonly Form Window = new Form();
        internal static MouseEventArgs MouseEvent;
        private static readonly List<Action<Graphics>> Shapes = new List<Action<Graphics>>();
        private static readonly Pen Pen = new Pen(Color.Black);
        private static readonly Random Random = new Random();
        public static event SmallBasicCallback MouseMove, MouseDown, MouseUp, KeyDown, KeyUp;
        static GraphicsWindow() {
            Window.Paint += (sender, e) => Shapes.ForEach(draw => draw(e.Graphics));
            Window.MouseMove += (sender, e) => Raise(MouseMove, e);
            Window.MouseDown += (sender, e) => Raise(MouseDown, e);
            Window.MouseUp += (sender, e) => Raise(MouseUp, e);
            Window.KeyDown += (sender, e) => KeyDown?.Invoke();
            Window.KeyUp += (sender, e) => KeyUp?.Invoke();
        }
        private static void Raise(SmallBasicCallback callback, MouseEventArgs e) {
            MouseEvent = e;
            callback?.Invoke();
        }
        public static Primitive Title { set => Window.Text = value.Text; }
        public static Primitive BackgroundColor { set => Window.BackColor = ColorTranslator.FromHtml(value.Text); }
        public static Primitive PenColor { set => Pen.Color = ColorTranslator.FromHtml(value.Text); }
        public static Primitive PenWidth { set => Pen.Width = value.Number; }
        public static Primitive MouseX => MouseEvent.X;
        public static Primitive MouseY => MouseEvent.Y;
        public static Primitive GetRandomColor() => string.Format("#{0:X6}", Random.Next(0x1000000));
        public static void DrawRectangle(Primitive x, Primitive y, Primitive width, Primitive height) {
            var pen = (Pen)Pen.Clone();
            Shapes.Add(graphics => graphics.DrawRectangle(pen, x.Number, y.Number, width.Number, height.Number));
            Window.Invalidate();
        }
        public static void Clear() {
            Shapes.Clear();
            Window.Invalidate();
        }
    }

    public static class Mouse {
        /// <summary>
        /// Reads the button of the last mouse event the window raised, unlike Small Basic, which
        /// asks for the mouse's state at the moment of the call; before any mouse event this stub
        /// throws.
        /// </summary>
        public static Primitive IsLeftButtonDown => GraphicsWindow.MouseEvent.Button.HasFlag(MouseButtons.Left) ? "True" : "False";
    }

    public static class TextWindow {
        // The program shows no text window, so it is never visible.
        public static void PauseIfVisible() {
        }
    }
}

namespace Microsoft.SmallBasic.Library.Internal {
    public static class SmallBasicApplication {
        public static void BeginProgram() {
        }
        // Passes the window's events to the program until it is closed.
        public static void EndProgram() => Application.Run(GraphicsWindow.Window);
    }
}
