/*
 * Declares the shared shapes the clock program passes around: a form that exposes its components
 * container, a pair of integer screen coordinates, an hour-minute-second triple, and static slots
 * on Program for arrays of menu items, number boxes, labels and buttons. Each array wrapper holds
 * one field, NullBasedArray, which stays null until something assigns it, and Program's static
 * slots are shared by every caller, tests included.
 */
using System;
using System.Windows.Forms;

namespace clock
{
    public class MainForm : Form
    {
        public System.ComponentModel.IContainer components;
    }

    /// <summary>
    /// arrowpos returns a hand's end point in this form; from a centre of (250, 250) with length
    /// 100, a quarter turn gives (350, 250).
    /// </summary>
    public struct ArrowPosition
    {
        public int x;
        public int y;
    }

    public struct timeH
    {
        public int hour;
        public int minute;
        public int second;
    }

    public partial class Program
    {
        public static ToolStripMenuItemArray item_contextMenu_notIcon;
        public static MenuItemArray itemMenu;
        public static NumericUpDownArray changeNum;
        public static LabelArray labelChangeNum;
        public static ButtonArray buttonTimer;
        public static ButtonGroup buttonStopwatch;
        public static IntArray13 wp;
        public static IntArray13 hp;
        public static StringArray13 h;
    }

    public sealed partial class ToolStripMenuItemArray { public ToolStripMenuItem[] NullBasedArray; }
    public sealed partial class MenuItemArray { public MenuItem[] NullBasedArray; }
    public sealed partial class NumericUpDownArray { public NumericUpDown[] NullBasedArray; }
    public sealed partial class LabelArray { public Label[] NullBasedArray; }
    public sealed partial class ButtonArray { public Button[] NullBasedArray; }
    public sealed partial class ButtonGroup { public Button[] NullBasedArray; }
    public sealed partial class IntArray13 { public Int32[] NullBasedArray; }
    public sealed partial class StringArray13 { public String[] NullBasedArray; }
    public sealed partial class StringArray3 { public String[] NullBasedArray; }
    public sealed partial class StringRow3 { public String[] NullBasedArray; }
}
