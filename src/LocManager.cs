/*
 * Turns enum keys of several types into text, loading and caching one table per enum type on first
 * use. Every public getter ends in Lookup, which keys the cache by the enum's runtime type and
 * matches the member's name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Looks up the client's texts. Each key type has its table in Resources/Loc/&lt;type&gt;.txt, one
/// "KEY=text" line a key; a key with no line gives null.
/// </summary>
public class LocManager : LMMonoSingleton<LocManager>
{
	private readonly Dictionary<Type, Dictionary<string, string>> mTables = new Dictionary<Type, Dictionary<string, string>>();

	private string Lookup(Enum key)
	{
		Dictionary<string, string> table;
		// Each type is read from Resources once. A missing asset caches an empty table, so that
		// type's keys keep returning null.
		if (!mTables.TryGetValue(key.GetType(), out table))
		{
			table = new Dictionary<string, string>();
			TextAsset asset = Resources.Load<TextAsset>("Loc/" + key.GetType().Name);
			if (asset != null)
			{
				foreach (string line in asset.text.Split('\n'))
				{
					int eq = line.IndexOf('=');
					// eq > 0 skips lines with no '=' or with an empty key, and a repeated key
					// keeps the text of its last line.
					if (eq > 0)
					{
						table[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).TrimEnd('\r');
					}
				}
			}
			mTables[key.GetType()] = table;
		}
		string text;
		return table.TryGetValue(key.ToString(), out text) ? text : null;
	}

	public string GetText(LocKey key)
	{
		return Lookup(key);
	}

	public string buc(d key)
	{
		return Lookup(key);
	}

	public string bui(s key)
	{
		return Lookup(key);
	}

	public string bum(o key)
	{
		return Lookup(key);
	}

	public string GetString(LocConsts key)
	{
		return Lookup(key);
	}

	public string btu(LocConsts key)
	{
		return GetString(key);
	}

	public string GetText(Game6LocKey key)
	{
		return Lookup(key);
	}

	public string GetText(CommonLocKey key)
	{
		return Lookup(key);
	}

	public string GetText(c key)
	{
		return Lookup(key);
	}

	public string GetAudioLanguageText(localizationAudito key)
	{
		return Lookup(key);
	}
}
