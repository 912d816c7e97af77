/*
 * Loads the TestGame scene asynchronously with activation held back and eases a slider toward
 * full. It switches scenes only when load progress, a full slider and the externally set
 * goNextScene flag agree.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {

	public UISlider slider;
	private AsyncOperation async = null;
	private int progress = 0;
	public bool goNextScene = false;

	private void Awake(){
		Init ();
	}

	private void Init(){
		GetCommponent gc = GetComponent<GetCommponent>();
		//加载进度条
		slider = gc.GetDefaultGB<UISlider>(0);
	}

    void Start()
    {
		ApplicationFacade.GetInstance().RegisterMediator(new LoadingMediator(LoadingMediator.NAME, this));
		TaskConfig.GetInstance().CleanTaskDict();
		slider.value = 0.05f;
		System.GC.Collect ();
		// The coroutine runs up to its first yield inside StartCoroutine, so async is set before
		// the first Update reads it.
		StartCoroutine("loadScene");
    }

    IEnumerator loadScene()
    {
		async = Application.LoadLevelAsync("TestGame");
		async.allowSceneActivation = false;
		yield return async;
    }
	private void SetLoadingPercentage(int progress)
	{
		slider.value = progress * 0.01f;
	}

	void Update()
	{
		//进度条加载速度慢点
		progress = (int)(async.progress * 100 + 11);

		// At 0.002 per frame, the slider needs 475 frames to go from 0.05 to 1.
		slider.value = Mathf.MoveTowards (slider.value, 1 , 0.002f);

		//场景切换
		if (progress >= 99 && slider.value == 1 && goNextScene) {
			async.allowSceneActivation = true;
            goNextScene = false;
		}
	}

    void OnDestroy()
    {
		ApplicationFacade.GetInstance().RemoveMediator(LoadingMediator.NAME);
    }
}
