using UnityEngine;

public static class om
{
    /// <summary>
    /// The face of that card (Resources/Poker/card_&lt;card&gt;).
    /// </summary>
    public static Sprite lgm(int card)
    {
        return Resources.Load<Sprite>("Poker/card_" + card);
    }
}
