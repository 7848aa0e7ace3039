/*
 * Keeps the scene root hidden until the network is connected or event 101198 arrives, then shows
 * it.
 */
using UnityEngine;

public class LoginScene : MonoBehaviour {
    public GameObject Scene = null;
    private void Awake() {
        Scene.SetActive(SingletonTemplate<NetworkManager>.Singleton.isConnected());
        // OnDestroy removes this listener.
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101198, openScene);
    }

    private void openScene(BaseEvent e) {
        Scene.SetActive(true);
    }

    private void OnDestroy() {
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101198, openScene);
    }
}
