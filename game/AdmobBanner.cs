/*
 * At scene start, hands the inspector-set unit id, test device and refresh rate to
 * AdBannerObserver.Initialize once.
 */
using UnityEngine;

[System.Serializable]
public class AdmobBanner : MonoBehaviour
{
		public string publisherId = "YOUR_ADMOB_AD_UNIT_ID";
		public float refreshRate = 60.0f;
		public string testDevice = "test_device_code_here";

		// Use this for initialization
		public virtual void Start ()
		{
				AdBannerObserver.Initialize (publisherId, testDevice, refreshRate);
		}
}
