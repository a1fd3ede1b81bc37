/*
 * Enumerates the widget grid sizes.
 */
namespace AndroidSkinTool
{
    public enum TWidgetStyle
    {
        EWidgetStyleNone = -1,

        EWidgetStyle_4x1 = 0,
        EWidgetStyle_4x2 = 1,
        EWidgetStyle_5x1 = 2,
        EWidgetStyle_5x2 = 3,

        /// <summary>
        /// Takes the implicit value 4, one past the last size.
        /// </summary>
        EDesktopStyleEnd
    }
}
