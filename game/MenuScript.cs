public class MenuScript : global::UnityEngine.MonoBehaviour {
    private void Start() {
        // Runs once before the first Update, so the SDK is initialised before any Escape press.
        global::AppLift.AppBrain.Init();
    }

    private void Update() {
        // GetKeyDown fires only on the frame the key goes down, so one press shows one ad.
        if (global::UnityEngine.Input.GetKeyDown(global::UnityEngine.KeyCode.Escape)) {
            global::AppLift.AppBrain.GetAds().ShowInterstitial(true);
        }
    }
}
