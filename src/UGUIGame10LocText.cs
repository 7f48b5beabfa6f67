/*
 * Shows a localized string from the LocManager singleton in the sibling Text component, refreshing
 * on enable, on start and whenever a setter stores a new locID.
 */
using UnityEngine;
using UnityEngine.UI;

public class UGUIGame10LocText : MonoBehaviour
{
	public int locID;

	public d locType;

	public void SetLocID(int id)
	{
		locID = id;
		UpdateText();
	}

	public void UpdateText()
	{
		string text = string.Empty;
		// A positive locID overrides locType; zero or a negative value falls back to locType, so
		// leaving locID at 0 uses the inspector key.
		if (locID > 0)
		{
			text = LMMonoSingleton<LocManager>.GetInstance().buc((d)locID);
		}
		else
		{
			text = LMMonoSingleton<LocManager>.GetInstance().buc(locType);
		}
		// A null or empty result clears the label; otherwise each "<br>" becomes a line break.
		if (text != null && text.Length > 0)
		{
			GetComponent<Text>().text = text.Replace("<br>", "\n");
		}
		else
		{
			GetComponent<Text>().text = string.Empty;
		}
	}

	public void SetLocKey(d key)
	{
		locID = (int)key;
		UpdateText();
	}

	public void ApplyText()
	{
		string text = string.Empty;
		if (locID > 0)
		{
			text = LMMonoSingleton<LocManager>.GetInstance().buc((d)locID);
		}
		else
		{
			text = LMMonoSingleton<LocManager>.GetInstance().buc(locType);
		}
		if (text != null && text.Length > 0)
		{
			GetComponent<Text>().text = text.Replace("<br>", "\n");
		}
		else
		{
			GetComponent<Text>().text = string.Empty;
		}
	}

	public void AssignLocKey(d key)
	{
		locID = (int)key;
		UpdateText();
	}

	public void AssignLocID(int id)
	{
		locID = id;
		UpdateText();
	}

	private void OnEnable()
	{
		UpdateText();
	}

	private void Start()
	{
		UpdateText();
	}
}
