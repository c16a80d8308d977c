/*
 * Serializable settings holding a test-mode flag and an app ID and key.
 */
using System;
using UnityEngine;

namespace AppStoresSupport
{
	[Serializable]
	public class AppStoreSetting
	{
		public bool IsTestMode = false;

		public string AppID = string.Empty;
	
		public string AppKey = string.Empty;
	}
}
