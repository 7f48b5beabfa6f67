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
		{ Game6.UIGame6Config.S_GAME6_TIPSPAGE, typeof(UIGame6TipsPage) },
		{ Game6.UIGame6Config.S_GAME6_TISHIPAGE, typeof(Game6.UIGame6TishiPage) },
		{ Game6.UIGame6Config.S_GAME6_EDITFULPAGE, typeof(UIGame6EditFULPage) },
		{ LobbyConfig.S_BANK_PAGE, typeof(UIBankPageForVertical) },
		{ LobbyConfig.S_BANK_WMECHINE_PAGE, typeof(UIBankWlunixPage) },
		{ GetTakeCoinPageRes(), typeof(UITakeCoinPage) },
		{ mn.bab(), typeof(UIGame4ProfilePage) },
	};

	public const string S_DIALOG_LOADING_NAME = UiPrefabPath.S_DIALOG_LOADING_PREFAB_PATH;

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

	private string mCurSceneName;

	public string GetCurSceneName()
	{
		return mCurSceneName;
	}

	/// <summary>
	/// Moves the client to that scene state ("CStateHome", "CStateGame"); the engine loads its scene.
	/// </summary>
	public void ChangeSceneState(string sceneName, bool isLoading)
	{
		mCurSceneName = sceneName;
	}
}
