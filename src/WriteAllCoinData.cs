/*
 * Writes an int coin amount into a Text, formatted by mp.bdr.
 */
using UnityEngine.UI;

public static class WriteAllCoinData
{
    public static void gmc(Text text, int coin)
    {
        text.text = mp.bdr(coin);
    }
}
