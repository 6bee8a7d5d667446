using UnityEngine;

public class MenuScript : MonoBehaviour {
    private void Start() {
        // Start runs before the first Update, so this setup precedes any Escape handling.
        AppLift.AppBrain.Init();
    }

    private void Update() {
        // GetKeyDown fires once per press, not on every frame the key is held.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            AppLift.AppBrain.GetAds().ShowInterstitial(true);
        }
    }
}
