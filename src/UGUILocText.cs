/*
 * Shows a localized string in the Text component on the same GameObject, fetched from the
 * LocManager singleton at Start, on each enable, and after any ID or key change.
 */
using UnityEngine;
using UnityEngine.UI;

public class UGUILocText : MonoBehaviour
{
	public int locID;
	public LocKey locType;

	void Start ()
	{
		LocText ();
	}

	public void ChangeText (int id)
	{
		this.locID = id;
		LocText ();
	}

	void OnEnable ()
	{
		LocText ();
	}

	public void LocText ()
	{
		string text = string.Empty;

		// A positive locID wins; zero or negative falls back to locType.
		if (locID > 0) {
			text = LocManager.GetInstance ().GetText ((LocKey)this.locID);
		} else {
			text = LocManager.GetInstance ().GetText (locType);
		}

		// Null or empty results clear the label; <br> becomes a newline.
		if (text != null && text.Length > 0) {
			this.GetComponent<Text> ().text = text.Replace ("<br>", "\n");
		} else {
			this.GetComponent<Text> ().text = string.Empty;
		}

	}

	public void SetLocID (int id)
	{
		this.locID = id;
		LocText ();
	}

	public void SetLocKey (LocKey key)
	{
		this.locID = (int)key;
		this.LocText ();
	}

	/// <summary>
	/// Same lookup and assignment as LocText.
	/// </summary>
	public void Refresh ()
	{
		string str = string.Empty;
		if (this.locID > 0) {
			str = LocManager.GetInstance ().GetText ((LocKey)this.locID);
		} else {
			str = LocManager.GetInstance ().GetText (this.locType);
		}
		if (str != null && str.Length > 0) {
			this.GetComponent<Text> ().text = str.Replace ("<br>", "\n");
		} else {
			this.GetComponent<Text> ().text = string.Empty;
		}
	}

	public void ChangeKey (LocKey key)
	{
		this.locID = (int)key;
		this.LocText ();
	}
}
