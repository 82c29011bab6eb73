/*
 * The first AdManager to wake is kept statically, so ShowInterstitial needs an Awake first; it
 * activates the loading screen and starts that screen's TimerStart coroutine.
 */
using UnityEngine;

[System.Serializable]
public class AdManager : MonoBehaviour {
	
	public static bool isTitleFirstLaunch = true; // 起動後最初のタイトル表示か
	private static AdManager instance;
	
	[SerializeField]
	private GUIAdLoading guiAdLoading; // 広告読み込み画面
	
	public virtual void Awake() {
		if (instance == null) instance = this;
	}
	
	// インタースティシャル表示 読み込み画面を出し、1秒後に自ら隠す
	public static void ShowInterstitial() {
		instance.guiAdLoading.gameObject.SetActive(true);
		instance.guiAdLoading.StartCoroutine(instance.guiAdLoading.TimerStart());
	}
}
