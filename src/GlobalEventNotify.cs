using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The client's event hub: handlers registered for a type are called with (type, param) when
/// that type is sent.
/// </summary>
public class GlobalEventNotify : LMMonoSingleton<GlobalEventNotify>
{
	public delegate void EventHandler(int eventId, object param);

	private readonly Dictionary<GlobalEventNotifyType, EventHandler> mHandlers = new Dictionary<GlobalEventNotifyType, EventHandler>();

	public void registerEvent(GlobalEventNotifyType type, EventHandler handler)
	{
		EventHandler old;
		mHandlers.TryGetValue(type, out old);
		mHandlers[type] = old + handler;
	}

	public void unregisterEvent(GlobalEventNotifyType type, EventHandler handler)
	{
		EventHandler old;
		if (mHandlers.TryGetValue(type, out old))
		{
			mHandlers[type] = old - handler;
		}
	}

	public void sendEvent(GlobalEventNotifyType type, object param)
	{
		EventHandler handler;
		if (mHandlers.TryGetValue(type, out handler) && handler != null)
		{
			handler((int)type, param);
		}
	}
}

public enum GlobalEventNotifyType
{
	REFRESH_ROOM_DATA,
	ROOM_GAME_PROCCESS,
	UPDATE_PLAYER_VOILENCE_REPORT,
}
