/*
 * Fills the history page with one row per record, written into both a horizontal and a vertical
 * list from their own prefabs. SetData either appends or, when the record is not flagged as an
 * addition, wipes both lists first. Each row keeps its room id in its GameObject name and, when
 * clicked, reads its period and type back to ask the root for that round's details.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Game7
{
	public class UIGame7DataHistory : UIGame7DataBase
	{
		[SerializeField] private GameObject mContentH;
		[SerializeField] private GameObject mContentV;

		[SerializeField] private GameObject mItemPrefabH;
		[SerializeField] private GameObject mItemPrefabV;

        public void SetData(object historyData)
        {
            // The cast throws if the caller passes any type other than HistoryData.
            HistoryData data = (HistoryData)historyData;
            if (!data.isAdd)
            {
                ClearAllChild();
            }
            WriteData(mContentH, mItemPrefabH, data);
            WriteData(mContentV, mItemPrefabV, data);
        }
        public new void ClearData()
        {
            ClearAllChild();
        }

        private void WriteData(GameObject parent, GameObject prefab, HistoryData lineData)
        {
            // A record with an empty period produces no row in either list.
            if (string.IsNullOrEmpty(lineData.periode))
                return;
            try
            {
                var item = Instantiate(prefab, parent.transform);
                item.SetActive(true);
                // Texts are filled by their order in the prefab hierarchy: game, period, type,
                // amount, balance.
                item.GetComponentsInChildren<Text>()[0].text = lineData.game;
                item.GetComponentsInChildren<Text>()[1].text = lineData.periode;
                item.GetComponentsInChildren<Text>()[2].text = lineData.type;
                item.GetComponentsInChildren<Text>()[3].text = Utility.GetCurrencyString(lineData.amount);
                item.GetComponentsInChildren<Text>()[4].text = Utility.GetCurrencyString(lineData.balance);
                UIGame7Config.AutoFixTextSize(item.GetComponentsInChildren<Text>()[3], 18);
                UIGame7Config.AutoFixTextSize(item.GetComponentsInChildren<Text>()[4], 18);
                // The name carries the room id so HandleWinLoseClick can parse it back.
                item.name = lineData.roomId.ToString();
                // Scrolls back to the top; the ScrollRect sits two levels above the content
                // object.
                parent.transform.parent.parent.GetComponent<ScrollRect>().verticalNormalizedPosition = 1f;
                item.GetComponent<Button>().onClick.AddListener(() => { HandleWinLoseClick(item.gameObject); });
                UIGame7Root.Instance.AddXiahuaxian(item.GetComponentsInChildren<Text>()[2]);
            }
            catch (Exception e)
            {
                Debug.LogError("history write data error" + e.Message);
            }
        }

        private void OnEnable()
        {
            mContentH.transform.localPosition = Vector2.zero;
            mContentV.transform.localPosition = Vector2.zero;
        }
        private void OnDestroy()
        {
            mContentH = null;
            mContentV = null;
            mItemPrefabH = null;
            mItemPrefabV = null;
        }
        private readonly string STR_FORMAT_WIN = "{WIN}";
        private readonly string STR_FORMAT_NUM = "{NUM}";
        private void ClearAllChild()
        {
            // Destroy takes effect only at the end of the frame, so childCount stays fixed during
            // this loop and every child is reached.
            for (int i = 0; i < mContentH.transform.childCount; i++)
            {
                Destroy(mContentH.transform.GetChild(i).gameObject);
            }
            for (int i = 0; i < mContentV.transform.childCount; i++)
            {
                Destroy(mContentV.transform.GetChild(i).gameObject);
            }
        }

        private void HandleWinLoseClick(GameObject itemGo)
        {
            try
            {
                int periode = 0;
                // The details request goes out only when both the period text and the row name
                // parse as integers; otherwise the click is ignored.
                if (int.TryParse(itemGo.transform.Find("text_periode").GetComponent<Text>().text, out periode))
                {
                    string gameType = itemGo.transform.Find("text_type").GetComponent<Text>().text;
                    int roomId = 0;
                    if (int.TryParse(itemGo.transform.name, out roomId))
                    {
                        UIGame7Root.Instance.SendHistoryDetail(periode, gameType, roomId);
                    }

                }
            }
            catch (Exception e)
            {
                Debug.LogError("win lose click error " + e.Message);
            }
        }
    }
}
