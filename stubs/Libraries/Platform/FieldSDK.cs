// Stand-in for the platform sign-in SDK (Lorrotix.Platform): plain replacement of FieldSDK, its start-up and the sign-in.
// Each platform signs in as the guest does: a local id per platform, made once from a Guid and kept with PlayerPrefs, so it
// stays the same between runs (no platform's servers are reached).
using System;
using UnityEngine;

namespace Lorrotix.Platform
{
	public static class FieldSDK
	{
		const string	KEY_GUEST_UID	= "Lorrotix.Platform.GuestUID";		// the device's guest id; another platform's id is kept under KEY_GUEST_UID + the platform's number
		const string	KEY_LAST_LOGIN	= "Lorrotix.Platform.LastLogin";	// the platform signed in with last, -1 for none

		static bool		isInitialized;

		public static void InitSDK()
		{
			if (isInitialized)
				return;

			isInitialized = true;
			GPSDK.PushLog("[FieldSDK] InitSDK");
		}

		//-- the terms of service: nothing to show here, taken as agreed
		public static void InitAgreement()
		{
			GPSDK.PushLog("[FieldSDK] InitAgreement");
		}

		/// <summary>
		/// Signs in, calling onSuccess before it returns (no sign-in fails here, so onFail is not called). request is a platform
		/// ((int)GPConstants.EPlatformType), GPConstants.LOGIN_GUEST (the guest, made on first use) or
		/// GPConstants.LOGIN_LAST_USER (whoever signed in last on this device, without asking).
		/// Returns the platform signed in with, or -1 when no one is: LOGIN_LAST_USER on a device where
		/// no one has signed in yet calls neither callback, so that the caller can offer the platforms.
		/// </summary>
		public static int Login(int request, Action onSuccess, Action onFail)
		{
			InitSDK();

			GPConstants.EPlatformType type;
			if (GPConstants.LOGIN_GUEST == request)
				type = GPConstants.EPlatformType.EPlatformTypeGuest;
			else if (GPConstants.LOGIN_LAST_USER == request)
			{
				int last = PlayerPrefs.GetInt(KEY_LAST_LOGIN, -1);
				type = (GPConstants.EPlatformType)last;
				if (last < 0 || string.IsNullOrEmpty(PlayerPrefs.GetString(UIDKey(type), string.Empty)))
				{
					GPSDK.PushLog("[FieldSDK] Login : no user on this device");
					return -1;
				}
			}
			else
				type = (GPConstants.EPlatformType)request;

			GPSDK.SetUser(new GPUser(LocalUID(type)));
			PlayerPrefs.SetInt(KEY_LAST_LOGIN, (int)type);
			GPSDK.PushLog("[FieldSDK] Login : " + type + " " + GPSDK.getUser().platformUID);

			if (null != onSuccess)
				onSuccess();
			return (int)type;
		}

		static string UIDKey(GPConstants.EPlatformType type)
		{
			return GPConstants.EPlatformType.EPlatformTypeGuest == type ? KEY_GUEST_UID : KEY_GUEST_UID + (int)type;
		}

		//-- the device's id on the platform, made the first time it is asked for
		static string LocalUID(GPConstants.EPlatformType type)
		{
			string uid = PlayerPrefs.GetString(UIDKey(type), string.Empty);
			if (string.IsNullOrEmpty(uid))
			{
				uid = Guid.NewGuid().ToString("N");
				PlayerPrefs.SetString(UIDKey(type), uid);
			}
			return uid;
		}
	}
}
