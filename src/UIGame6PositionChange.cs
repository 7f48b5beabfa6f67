/*
 * Stores the table's layout mode in a singleton property and turns the device screen to match:
 * portrait for vertical, landscape-left for horizontal.
 */
using UnityEngine;

/// <summary>
/// 横竖屏切换
/// </summary>
public class UIGame6PositionChange : LMMonoSingleton<UIGame6PositionChange>
{
    public enum enPositionType
    {
        HorizontalScreen = 0,
        VerticalScreen = 1
    }

    public enPositionType CurPositionType { get; private set; }

    public void UIPositionChange(enPositionType _type)
    {
        CurPositionType = _type;
        Screen.orientation = _type == enPositionType.VerticalScreen ? ScreenOrientation.Portrait : ScreenOrientation.LandscapeLeft;
    }
}
