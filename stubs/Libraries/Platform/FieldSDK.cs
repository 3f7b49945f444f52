// Stand-in for the platform sign-in SDK (Lorrotix.Platform): plain replacement of FieldSDK, its start-up and the sign-in.
// Only the guest sign-in exists here: the guest's id is made once from a Guid and kept with PlayerPrefs, so it stays
// the same between runs; Google+ and Facebook are not reachable and fail through the failure callback.
using System;
using UnityEngine;

namespace Lorrotix.Platform
{
	public static class FieldSDK
	{
		const string	KEY_GUEST_UID	= "Lorrotix.Platform.GuestUID";		// the device's guest id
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
		/// Signs in, calling onSuccess or onFail before it returns. request is a platform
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
				if (last != (int)GPConstants.EPlatformType.EPlatformTypeGuest || string.IsNullOrEmpty(PlayerPrefs.GetString(KEY_GUEST_UID, string.Empty)))
				{
					GPSDK.PushLog("[FieldSDK] Login : no user on this device");
					return -1;
				}
				type = GPConstants.EPlatformType.EPlatformTypeGuest;
			}
			else
				type = (GPConstants.EPlatformType)request;

			if (GPConstants.EPlatformType.EPlatformTypeGuest != type)
			{
				GPSDK.PushLog("[FieldSDK] Login : " + type + " is not available");
				GPSDK.SetUser(null);
				if (null != onFail)
					onFail();
				return -1;
			}

			GPSDK.SetUser(new GPUser(GuestUID()));
			PlayerPrefs.SetInt(KEY_LAST_LOGIN, (int)type);
			GPSDK.PushLog("[FieldSDK] Login : " + type + " " + GPSDK.getUser().platformUID);

			if (null != onSuccess)
				onSuccess();
			return (int)type;
		}

		//-- the device's guest id, made the first time it is asked for
		static string GuestUID()
		{
			string uid = PlayerPrefs.GetString(KEY_GUEST_UID, string.Empty);
			if (string.IsNullOrEmpty(uid))
			{
				uid = Guid.NewGuid().ToString("N");
				PlayerPrefs.SetString(KEY_GUEST_UID, uid);
			}
			return uid;
		}
	}
}
