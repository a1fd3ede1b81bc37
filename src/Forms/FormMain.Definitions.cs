/*
 * Declares for the main form a text conversion factor, a static developer mode flag, and private
 * enums of alignment and arrow kinds.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using AndroidSkinTool;

namespace AndroidSkinTool.Forms
{
public partial class FormMain : Form
{
    /// <summary>
    /// The 24.0f literal makes this a float division; with two integers, 7 / 24 would yield 0.
    /// </summary>
    private static float ANDROID_TO_WIN_TEXT = (7 / 24.0f);

    public static bool developerMode = false;

    private enum TAlignType
    {
        EAlignLeft = 0,
        EAlignRigth,
        EAlignUp,
        EAlignDown,
        EAlignHorizontalAxis,
        EAlignVerticalAxis
    }

    private enum TArrowType
    {
        EArrowUp = 0,
        EArrowUpUp,
        EArrowDown,
        EArrowDownDown,
        EArrowLeft,
        EArrowLeftLeft,
        EArrowRight,
        EArrowRightRight
    }
}
}
