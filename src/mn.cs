using UnityEngine;

public static class mn
{
    public static string bab()
    {
        return "UIGame4ProfilePage";
    }

    /// <summary>
    /// The name of the page on top, empty when none is open.
    /// </summary>
    public static string bau()
    {
        GameObject page = bav();
        return page != null ? page.name : string.Empty;
    }

    /// <summary>
    /// The page on top: the last opened page that is still shown.
    /// </summary>
    public static GameObject bav()
    {
        Transform root = UIManager.GetInstance().transform;
        for (int i = root.childCount - 1; i >= 0; i--)
        {
            if (root.GetChild(i).gameObject.activeSelf)
            {
                return root.GetChild(i).gameObject;
            }
        }
        return null;
    }

    public static GameObject bax(string res, bool isCache)
    {
        return UIManager.OpenUIPage(res, isCache);
    }

    public static Sprite baz(int index)
    {
        return HallMainControl.GetAvatarTexture(index);
    }
}
