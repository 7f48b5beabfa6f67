using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lottery bet page: makes the bet rows from its row template and keeps which row the player
/// works on.
/// </summary>
public class UIGame40Root : MonoBehaviour
{
    public enum b
    {
        bet
    }

    private static UIGame40Root instance;

    public int curCountryId;

    public int curGameId;

    public int speace4D;

    // Most digits a stake may have.
    public int betCount;

    public b btnData;

    [SerializeField]
    private Game15Item itemTemplate;

    [SerializeField]
    private int itemCount;

    [SerializeField]
    private int multiple;

    // Odds shown on a row once two positions are picked.
    [SerializeField]
    private int odds;

    private List<Game15Item> items = new List<Game15Item>();

    private int curItem = -1;

    public static UIGame40Root hjm()
    {
        return instance;
    }

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        for (int i = 0; i < itemCount; i++)
        {
            Game15Item item = Object.Instantiate(itemTemplate, itemTemplate.transform.parent);
            item.SetItemId(i);
            item.SetMultiple(multiple);
            item.writeOdds = WriteOdds;
            item.gameObject.SetActive(value: true);
            items.Add(item);
        }
    }

    private void WriteOdds()
    {
        if (items[curItem].GetTypeCount() == 2)
        {
            items[curItem].SetOdds(odds);
        }
    }

    public void hjr(int itemId)
    {
        curItem = itemId;
    }

    // A pick in a dropdown ends any stake entry.
    public void hjp()
    {
        foreach (Game15Item item in items)
        {
            item.ClearSelection();
        }
    }

    // The row that had the focus lets it go before another field takes it.
    public void hjo()
    {
        if (curItem >= 0)
        {
            items[curItem].ClearSelection();
        }
    }

    // No row is current until hjr names the next one.
    public void hjx()
    {
        curItem = -1;
    }
}
