using UnityEngine;

/// <summary>
/// The lobby hall's shared lookups.
/// </summary>
public class HallMainControl : MonoBehaviour
{
	/// <summary>
	/// The avatar sprite of that number (Resources/Avatar/&lt;id&gt;), null if there is none.
	/// </summary>
	public static Sprite GetAvatarTexture(int id)
	{
		return Resources.Load<Sprite>("Avatar/" + id);
	}
}
