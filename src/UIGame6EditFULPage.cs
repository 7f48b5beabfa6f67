/*
 * Builds its value text and two buttons as children in Awake. '+' adds one to the held value with
 * no upper limit, and 'ok' passes the held value to UIGame6Root's DoCheckoutClick. OpenEidtFULPage
 * only seeds the value, so Awake must have run first.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 修改ful页: the value ("value"), "+" raises it, "ok" sends it to the table
/// </summary>
public class UIGame6EditFULPage : MonoBehaviour
{
    private Text mValueText;

    private int mFulVal;

    private void Awake()
    {
        mValueText = NewChild("value").AddComponent<Text>();
        NewChild("+").AddComponent<Button>().onClick.AddListener(() => ShowValue(mFulVal + 1));
        NewChild("ok").AddComponent<Button>().onClick.AddListener(() => UIGame6Root.Instance().DoCheckoutClick(mFulVal));
    }

    private GameObject NewChild(string name)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(transform, false);
        return go;
    }

    public void OpenEidtFULPage(int ful)
    {
        ShowValue(ful);
    }

    private void ShowValue(int ful)
    {
        mFulVal = ful;
        mValueText.text = ful.ToString();
    }
}
