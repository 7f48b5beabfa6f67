/*
 * Runs one bet row of a lottery screen in which the player picks exactly two of four dropdown
 * types and types a stake. OnTypeChanged keeps typeBetOn (which dropdown) and typeNum (its chosen
 * option) in step and masks the other dropdowns once two are picked. InputNumber builds the stake
 * as a digit string in curBet, and ShowSubtotal turns stake × multiple and a discount in
 * ten-thousandths into displayed totals. GetBet packs both picks and the stake into a
 * LotteryProto.oneBet. The owner must assign writeOdds and call SetMultiple and SetDiscount before
 * the totals mean anything.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Game15Item : MonoBehaviour
{
    /// <summary>
    /// Signature of the callback that OnTypeChanged invokes after every dropdown change. The owner
    /// must assign writeOdds before any change, because it is called without a null check.
    /// </summary>
    public delegate void writeOddsClback();

    /// <summary>
    /// Discount rate in ten-thousandths, so 500 means 5%.
    /// </summary>
    private int curDisNum;

    /// <summary>
    /// Stake kept as typed digits; empty means no stake entered yet.
    /// </summary>
    private string curBet = string.Empty;

    private GameObject curBtn;

    private int curItemId;

    [SerializeField]
    private Text txtDiscount;

    /// <summary>
    /// Always reset to -1 here and never read.
    /// </summary>
    private int index = -1;

    private int multiple;

    [SerializeField]
    private Button payBet;

    [SerializeField]
    private Text txtSubtotal;

    private int specialOdd1;

    private int specialOdd2;

    private int specialOddNum;

    [SerializeField]
    private Text txtOdds;

    public writeOddsClback writeOdds;

    [SerializeField]
    private Dropdown[] typeObj;

    /// <summary>
    /// Not read by any method of this class.
    /// </summary>
    private string[] type = new string[4] { "AS", "KOP", "KEPALA", "EKOR" };

    /// <summary>
    /// Parallel lists: typeBetOn[i] is a dropdown index and typeNum[i] is its selected option. Both
    /// always have the same length, at most two.
    /// </summary>
    private List<int> typeBetOn = new List<int>();

    private List<int> typeNum = new List<int>();

    /// <summary>
    /// Localisation keys for the first four dropdown options, in option order.
    /// </summary>
    private static readonly o[] optionKeys = new o[4] { o.KEY_GAMETYPE_BIG, o.KEY_GAMETYPE_SMALL, o.KEY_GAMETYPE_ODD, o.KEY_GAMETYPE_EVEN };

    private void Start()
    {
        for (int i = 0; i < typeObj.Length; i++)
        {
            // The last option is left unlabelled. Option 4 is the "no pick" state that
            // OnTypeChanged and ResetItem use.
            for (int j = 0; j < typeObj[i].options.Count - 1; j++)
            {
                typeObj[i].options[j].text = LMMonoSingleton<LocManager>.GetInstance().bum(optionKeys[j]);
                typeObj[i].transform.Find("ImageGuess/Text").GetComponent<Text>().text = LMMonoSingleton<LocManager>.GetInstance().bum(o.KEY_GAMETYPE_GUESS);
            }
        }
        txtOdds.verticalOverflow = VerticalWrapMode.Overflow;
    }

    public void ClearSelection()
    {
        // Only acts while a button is focused. It stops the stake flash and removes the highlight.
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            curBtn.transform.Find("ImageBg").gameObject.SetActive(value: false);
            // An empty stake on the bet button gets its placeholder text back.
            if (curBet == string.Empty && curBtn.name == "ButtonBet")
            {
                curBtn.transform.Find("TextS").gameObject.SetActive(value: false);
                curBtn.transform.Find("Texth").gameObject.SetActive(value: true);
            }
            index = -1;
            curBtn = null;
        }
    }

    public LotteryProto.oneBet GetBet()
    {
        LotteryProto.oneBet oneBet = new LotteryProto.oneBet();
        oneBet.countryType = UIGame40Root.hjm().curCountryId;
        // Game ids of 4 or more are sent as the room type itself. Lower ids use the root's
        // speace4D value instead.
        if (UIGame40Root.hjm().curGameId >= 4)
        {
            oneBet.roomType = UIGame40Root.hjm().curGameId;
        }
        else
        {
            oneBet.roomType = UIGame40Root.hjm().speace4D;
        }
        // The code is dropdown index × 4 + option + 2001. For example, dropdown 1 with option 2
        // gives 2007. Both lists need two entries here, or the indexer throws.
        oneBet.betType = typeBetOn[0] * 4 + typeNum[0] + 2001;
        oneBet.betType_2 = typeBetOn[1] * 4 + typeNum[1] + 2001;
        oneBet.betNumber = "0";
        // long.Parse throws on an empty stake, so GetBet needs a stake entered first.
        oneBet.betJetton = long.Parse(curBet) * multiple;
        return oneBet;
    }

    public int GetSubtotal()
    {
        // The stake is multiplied, then the discount is taken off and the result truncated. For
        // example, "50" × 3 = 150, and with a discount of 500 the result is 150 − 7.5 = 142.
        return (int)((float)(int.Parse(curBet) * multiple) - (float)(int.Parse(curBet) * multiple) * ((float)curDisNum / 10000f));
    }

    public int GetBetAmount()
    {
        // Guards the empty stake, unlike GetSubtotal and GetDiscount, which would throw in
        // int.Parse.
        if (curBet == string.Empty)
        {
            return 0;
        }
        return int.Parse(curBet) * multiple;
    }

    private void Update()
    {
    }

    public void ResetItem()
    {
        // Puts every dropdown back on option 4 and unmasks it. The bet button, totals and odds go
        // back to placeholders, and both pick lists are emptied.
        for (int i = 0; i < typeObj.Length; i++)
        {
            typeObj[i].value = 4;
            typeObj[i].transform.Find("ImageGuess").gameObject.SetActive(value: true);
            typeObj[i].transform.Find("ImageMask").gameObject.SetActive(value: false);
        }
        payBet.transform.Find("ImageBg").gameObject.SetActive(value: false);
        payBet.transform.Find("TextS").gameObject.SetActive(value: false);
        payBet.transform.Find("TextNum").gameObject.SetActive(value: false);
        payBet.transform.Find("Texth").gameObject.SetActive(value: true);
        HideDiscount();
        ClearOdds();
        StopCoroutine("LoopFlash");
        curBtn = null;
        index = -1;
        typeBetOn.Clear();
        curBet = string.Empty;
        typeNum.Clear();
    }

    public void SetItemId(int itemId)
    {
        curItemId = itemId;
        // The row number shown is one-based.
        base.transform.Find("TextTitle").GetComponent<Text>().text = curItemId + 1 + ".";
        ClearOdds();
    }

    public int GetTypeCount()
    {
        return typeNum.Count;
    }

    public void SelectNumber(int number)
    {
    }

    private void OnTypeChanged(int value, int typeIndex)
    {
        Debug.Log("当前X为:" + value + " 当前j为：" + typeIndex);
        // Option 4 withdraws this dropdown's pick. The matching typeNum entry is removed first, by
        // its position in typeBetOn, so the two lists stay aligned.
        if (value == 4)
        {
            typeObj[typeIndex].transform.Find("ImageGuess").gameObject.SetActive(value: true);
            if (typeBetOn.Contains(typeIndex))
            {
                for (int i = 0; i < typeBetOn.Count; i++)
                {
                    if (typeBetOn[i] == typeIndex)
                    {
                        typeNum.RemoveAt(i);
                        break;
                    }
                }
                typeBetOn.Remove(typeIndex);
            }
        }
        else
        {
            typeObj[typeIndex].transform.Find("ImageGuess").gameObject.SetActive(value: false);
            // A dropdown that already holds a pick only has its option replaced. A new pick is
            // appended to both lists.
            if (typeBetOn.Contains(typeIndex))
            {
                for (int j = 0; j < typeBetOn.Count; j++)
                {
                    if (typeBetOn[j] == typeIndex)
                    {
                        typeNum[j] = value;
                        break;
                    }
                }
            }
            else
            {
                typeBetOn.Add(typeIndex);
                typeNum.Add(value);
            }
        }
        for (int k = 0; k < typeObj.Length; k++)
        {
            // With two picks made, every other dropdown is masked and disabled so a third cannot
            // be chosen. Below two, all are re-enabled.
            if (typeNum.Count == 2 && !typeBetOn.Contains(k))
            {
                Debug.Log("显示遮罩:" + k);
                typeObj[k].transform.Find("ImageMask").gameObject.SetActive(value: true);
                typeObj[k].enabled = false;
            }
            else
            {
                typeObj[k].transform.Find("ImageMask").gameObject.SetActive(value: false);
                typeObj[k].enabled = true;
            }
        }
        writeOdds();
        // Totals are first shown as zero. They are recomputed with the real stake only when both
        // picks exist and a stake has been typed.
        ShowSubtotal(curDisNum, 0);
        if (typeNum.Count == 2)
        {
            Debug.Log("当前类型1:" + (typeBetOn[0] * 4 + typeNum[0] + 2001) + " 当前类型二为:" + (typeBetOn[1] * 4 + typeNum[1] + 2001));
            if (curBet != string.Empty)
            {
                ShowSubtotal(curDisNum, int.Parse(curBet));
            }
        }
        else
        {
            ClearOdds();
        }
    }

    public int GetDiscount()
    {
        // Holds the same truncation as GetSubtotal. The 150 stake at 500 gives 7.
        return (int)((float)(int.Parse(curBet) * multiple) * ((float)curDisNum / 10000f));
    }

    public void SetDiscount(LotteryProto.roomDisc disc)
    {
        curDisNum = disc.disc_normal;
    }

    public void SetSpecialOdds(LotteryProto.specalNumRoomOdds[] odds)
    {
        // Each pass overwrites the two fields, so the last entry's betType and its first detail
        // number remain. The odds value comes from the first entry. An empty array changes
        // nothing.
        for (int i = 0; i < odds.Length; i++)
        {
            specialOdd1 = odds[i].betType;
            specialOdd2 = int.Parse(odds[i].detail[0].specalNum);
        }
        if (odds.Length > 0)
        {
            specialOddNum = odds[0].detail[0].odds;
        }
    }

    public void InputNumber(int number)
    {
        // -1 deletes the last digit. The first digit cannot be 0, so the stake never has a leading
        // zero. Digits beyond the root's betCount are ignored.
        if (number == -1)
        {
            if (curBet != string.Empty)
            {
                curBet = curBet.Substring(0, curBet.Length - 1);
            }
        }
        else if (curBet == string.Empty && number != 0 && curBet.Length < UIGame40Root.hjm().betCount)
        {
            curBet += number;
        }
        else if (curBet != string.Empty && curBet.Length < UIGame40Root.hjm().betCount)
        {
            curBet += number;
        }
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            // Refreshes the focused button. A stake shows its digits and totals, while an empty
            // stake restarts the flashing prompt and zeroes the totals.
            if (curBet != string.Empty)
            {
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
                curBtn.transform.Find("TextS").gameObject.SetActive(value: false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(value: true);
                ShowSubtotal(curDisNum, int.Parse(curBet));
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(value: false);
                StartCoroutine("LoopFlash");
                ShowSubtotal(0f, 0);
            }
        }
    }

    public void SetMultiple(int value)
    {
        multiple = value;
    }

    public void SetOdds(int odds)
    {
        WriteAllCoinData.gmc(txtOdds, odds);
        txtOdds.fontSize = 25;
    }

    private void ShowSubtotal(float discount, int bet)
    {
        // The discount argument is in ten-thousandths. The subtotal and the discount amount are
        // each truncated to int before formatting.
        txtSubtotal.text = mp.bdr((int)((float)(bet * multiple) - (float)(bet * multiple) * (discount / 10000f)));
        txtDiscount.text = mp.bdr((int)((float)(bet * multiple) * (discount / 10000f)));
        // When the stake or discount is zero, the value texts are hidden and their "Texth"
        // placeholders shown instead.
        if (bet == 0 || discount == 0f)
        {
            base.transform.Find("TextDis").GetComponent<Text>().enabled = false;
            base.transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
            base.transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
            base.transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
        }
        else
        {
            base.transform.Find("TextDis").GetComponent<Text>().enabled = true;
            base.transform.Find("TextSubtotal").GetComponent<Text>().enabled = true;
            base.transform.Find("TextDis/Texth").GetComponent<Text>().enabled = false;
            base.transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = false;
        }
    }

    /// <summary>
    /// Blinks TextS on and off every 0.7 s. It restarts itself by name so that
    /// StopCoroutine("LoopFlash") can end the loop. curBtn must be set while it runs.
    /// </summary>
    private IEnumerator LoopFlash()
    {
        curBtn.transform.Find("TextS").gameObject.SetActive(value: true);
        yield return new WaitForSeconds(0.7f);
        curBtn.transform.Find("TextS").gameObject.SetActive(value: false);
        yield return new WaitForSeconds(0.7f);
        StartCoroutine("LoopFlash");
    }

    public void HideDiscount()
    {
        base.transform.Find("TextDis").GetComponent<Text>().enabled = false;
        base.transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
        base.transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
        base.transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
    }

    private void ClearOdds()
    {
        txtOdds.text = "-";
        txtOdds.fontSize = 80;
    }

    /// <summary>
    /// Removes the listeners that OnEnable adds, so repeated enable cycles do not stack duplicate
    /// handlers.
    /// </summary>
    private void OnDisable()
    {
        payBet.onClick.RemoveAllListeners();
        for (int i = 0; i < typeObj.Length; i++)
        {
            typeObj[i].onValueChanged.RemoveAllListeners();
        }
    }

    private void OnEnable()
    {
        payBet.onClick.AddListener(delegate
        {
            OnPayBetClick();
        });
        for (int i = 0; i < typeObj.Length; i++)
        {
            // A per-iteration copy, so each closure keeps its own dropdown index rather than the
            // final loop value.
            int typeIndex = i;
            typeObj[i].onValueChanged.AddListener(delegate (int value)
            {
                // Each dropdown change notifies the root with this row's id before the pick is
                // processed.
                UIGame40Root.hjm().hjr(curItemId);
                UIGame40Root.hjm().hjp();
                OnTypeChanged(value, typeIndex);
            });
        }
    }

    /// <summary>
    /// Highlights the new button and stops any flash. If focus moves from a different button, that
    /// button's highlight and placeholder state are restored.
    /// </summary>
    private void FocusButton(Transform btn)
    {
        UIGame40Root.hjm().hjo();
        UIGame40Root.hjm().hjx();
        UIGame40Root.hjm().hjr(curItemId);
        btn.Find("ImageBg").gameObject.SetActive(value: true);
        btn.Find("Texth").gameObject.SetActive(value: false);
        StopCoroutine("LoopFlash");
        if (curBtn != btn.gameObject && curBtn != null)
        {
            curBtn.transform.Find("ImageBg").gameObject.SetActive(value: false);
            if (curBtn.name == "ButtonBet")
            {
                RestorePreviousButton(isNumber: false);
                Debug.Log("上一个按钮是钱");
            }
            else
            {
                RestorePreviousButton(isNumber: true);
                Debug.Log("上一个按钮是数字");
            }
        }
    }

    private void SelectBetButton(Transform btn)
    {
        UIGame40Root.hjm().btnData = UIGame40Root.b.bet;
        FocusButton(btn);
        // curBtn is set only after FocusButton, which needs the previous button to restore it.
        curBtn = btn.gameObject;
        if (curBet != string.Empty)
        {
            btn.Find("TextS").gameObject.SetActive(value: false);
            btn.Find("TextNum").gameObject.SetActive(value: true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            btn.Find("TextNum").gameObject.SetActive(value: false);
        }
    }

    private void OnPayBetClick()
    {
        SelectBetButton(payBet.transform);
    }

    private void RestorePreviousButton(bool isNumber)
    {
        // Only the bet button has state to restore. Number buttons pass true and are left as they
        // are.
        if (!isNumber)
        {
            if (curBet == string.Empty)
            {
                curBtn.transform.Find("Texth").gameObject.SetActive(value: true);
                curBtn.transform.Find("TextS").gameObject.SetActive(value: false);
            }
            else
            {
                curBtn.transform.Find("Texth").gameObject.SetActive(value: false);
            }
        }
    }

}
