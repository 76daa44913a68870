/*
 * Shows a timed progress bar while the scene named in the static LevelToLoad, or Menu when it is
 * unset, loads in the background with activation held back; the scene switches in only once the
 * counter reaches 100.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {
	
	public static string LevelToLoad;
	public AsyncOperation AsynObj;
	public int RandomNumForLoad,TempInt;
	public Image LoadingImage;
	public Text Percenttext;
	public bool TempBool;
    public int RandomNum;
    public GameObject Text1,Text2;
	void Start () {
		TempBool = true;
		RandomNumForLoad = 0;
		TempInt = 0;
		if (LevelToLoad == null) {
			LevelToLoad = "Menu";
		}
        AsynObj = Application.LoadLevelAsync(LevelToLoad);
		AsynObj.allowSceneActivation = false;
		// Adds one every 0.05 s, so the counter reaches 98 after about five seconds, whatever the
		// real load progress is.
		InvokeRepeating ("FillImage", 0.0f, 0.05f);

        RandomNum = Random.Range(0, 2);
    }

	void FillImage()
	{
		RandomNumForLoad = RandomNumForLoad + 1;
	}

	void LoadLevel()
	{
		AsynObj.allowSceneActivation = true;
	}
	void Update()
	{
		Percenttext.text = (RandomNumForLoad).ToString () + "%";

		LoadingImage.gameObject.GetComponent<Image> ().fillAmount = RandomNumForLoad * 0.01f;

		if (RandomNumForLoad == 100 && TempBool) {
			LoadLevel ();
			TempBool = false;
		}
		if (RandomNumForLoad >= 98) {
			CancelInvoke ("FillImage");
			RandomNumForLoad = 100;

		}
	}

}
