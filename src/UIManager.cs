using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens and closes the client's pages. A page is a GameObject named by its key under the
/// manager, carrying the page component registered for that key.
/// </summary>
public class UIManager : LMMonoSingleton<UIManager>
{
	private static readonly Dictionary<string, Type> mPageTypes = new Dictionary<string, Type>
	{
		{ UIPageType.Lobby_BankDetail.ToString(), typeof(UIBankDetailPage) },
		{ UIPageType.NumberGame_BankDetail.ToString(), typeof(UIBankDetailPage) },
		{ GetTakeCoinPageRes(), typeof(UITakeCoinPage) },
		{ mn.bab(), typeof(UIGame4ProfilePage) },
	};

	private readonly Dictionary<string, GameObject> mPages = new Dictionary<string, GameObject>();

	/// <summary>
	/// Shows the page of that key, making it on first use, and returns it.
	/// </summary>
	public GameObject LgUiOpenPageByType(string key, bool isCache)
	{
		GameObject page;
		if (!mPages.TryGetValue(key, out page) || page == null)
		{
			page = new GameObject(key);
			page.transform.SetParent(transform, false);
			Type type;
			if (mPageTypes.TryGetValue(key, out type))
			{
				page.AddComponent(type);
			}
			mPages[key] = page;
		}
		page.SetActive(true);
		page.transform.SetAsLastSibling();
		return page;
	}

	public static GameObject OpenUIPage(string res, bool isCache)
	{
		return GetInstance().LgUiOpenPageByType(res, isCache);
	}

	public static string GetTakeCoinPageRes()
	{
		return "UITakeCoinPage";
	}

	public void CloseDialogByName(string key)
	{
		GameObject page;
		if (mPages.TryGetValue(key, out page) && page != null)
		{
			page.SetActive(false);
		}
	}
}
