/*
 * Performs first-run save-data setup and per-launch defaults through PlayerPrefs. Start uses the
 * TempForLockAll flag so that LockAll and then SetColorPlayerPrefs run only while it is 1; the
 * flag is then set to 2, so later launches skip the setup. The music, sound and level-complete
 * flags are reset on every Start, while the control type is written only when absent.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PreMenu : MonoBehaviour {

	public static string LevelToLoad;
	public AsyncOperation AsynObj;
	public int RandomNumForLoad;
	public int TempInt;


	void Start () {
       
		// A missing flag means a fresh save, so it is created as 1 to trigger the one-time setup
		// below.
		if(!PlayerPrefs.HasKey("TempForLockAll"))
		{
			PlayerPrefs.SetInt("TempForLockAll",1);
		}
		if(PlayerPrefs.GetInt("TempForLockAll")==1)
		{
          // LockAll must run before SetColorPlayerPrefs, because the latter only fills keys that
          // are still missing and so adds just what LockAll left out.
          LockAll();
		  SetColorPlayerPrefs();
		  // Setting the flag to 2 stops the setup from running again, which would reset colours 2
		  // to 12 back to 0.
		  PlayerPrefs.SetInt("TempForLockAll",2);
		}

       TempBool = true; 
       RandomNumForLoad = 0;
       TempInt = 0;
       
       // Both flags are forced to 1 on each launch, overwriting any earlier value.
       PlayerPrefs.SetInt("MusicBool",1);
       PlayerPrefs.SetInt("SoundBool",1);
       
       // Defaults to 2 only when no choice is saved, so a stored choice survives restarts.
       if(!PlayerPrefs.HasKey("SelectedControlType"))
       PlayerPrefs.SetInt("SelectedControlType",2);
       
		PlayerPrefs.SetInt("IsCameFromLevelComplete",0);
	}
	void LockAll()
	{
		// Sets colour 1 of the body, tyre, glass and drift parts to 1 for cars 1 to 12.
		for(int i=1;i<=12;i++)
		{
			PlayerPrefs.SetInt("UnlockedCar"+i+"BodyColors1",1);
			PlayerPrefs.SetInt("UnlockedCar"+i+"TyreColors1",1);
			PlayerPrefs.SetInt("UnlockedCar"+i+"GlassColors1",1);
			PlayerPrefs.SetInt("UnlockedCar"+i+"DriftColors1",1);
		}
		// Sets colours 2 to 12 of all four parts to 0 for cars 1 to 13; for example, j = 5 writes
		// UnlockedCar1BodyColors5 through UnlockedCar13DriftColors5.
		for(int j=2;j<=12;j++)
		{
			Debug.Log("Check");
			PlayerPrefs.SetInt("UnlockedCar1BodyColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar1TyreColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar1GlassColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar1DriftColors"+j,0);
			
			PlayerPrefs.SetInt("UnlockedCar2BodyColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar2TyreColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar2GlassColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar2DriftColors"+j,0);

			PlayerPrefs.SetInt("UnlockedCar3BodyColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar3TyreColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar3GlassColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar3DriftColors"+j,0);

			PlayerPrefs.SetInt("UnlockedCar4BodyColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar4TyreColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar4GlassColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar4DriftColors"+j,0);

			PlayerPrefs.SetInt("UnlockedCar5BodyColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar5TyreColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar5GlassColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar5DriftColors"+j,0);

			PlayerPrefs.SetInt("UnlockedCar6BodyColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar6TyreColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar6GlassColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar6DriftColors"+j,0);

			PlayerPrefs.SetInt("UnlockedCar7BodyColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar7TyreColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar7GlassColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar7DriftColors"+j,0);

			PlayerPrefs.SetInt("UnlockedCar8BodyColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar8TyreColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar8GlassColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar8DriftColors"+j,0);

			PlayerPrefs.SetInt("UnlockedCar9BodyColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar9TyreColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar9GlassColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar9DriftColors"+j,0);

			PlayerPrefs.SetInt("UnlockedCar10BodyColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar10TyreColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar10GlassColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar10DriftColors"+j,0);

			PlayerPrefs.SetInt("UnlockedCar11BodyColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar11TyreColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar11GlassColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar11DriftColors"+j,0);

			PlayerPrefs.SetInt("UnlockedCar12BodyColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar12TyreColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar12GlassColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar12DriftColors"+j,0);

			PlayerPrefs.SetInt("UnlockedCar13BodyColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar13TyreColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar13GlassColors"+j,0);
			PlayerPrefs.SetInt("UnlockedCar13DriftColors"+j,0);

		   // Repeats on every j pass with the same values, setting the selected body, tyre and
		   // glass colour to 1 for cars 1 to 11; car 12 is filled in by SetColorPlayerPrefs.
		   for(int p=1;p<12;p++)
		   {
			PlayerPrefs.SetInt("PlayerCar"+p+"BodySelectedColor",1);
			PlayerPrefs.SetInt("PlayerCar"+p+"TyreSelectedColor",1);
			PlayerPrefs.SetInt("PlayerCar"+p+"GlassSelectedColor",1);
		   }
		}
	}
	/// <summary>
	/// Gives cars 1 to 12 a selected body, tyre and glass colour of 1 where none is stored, leaving
	/// existing selections unchanged.
	/// </summary>
	void SetColorPlayerPrefs()
	{
		
			for(int p=1;p<=12;p++)
		   {
		   	if(!PlayerPrefs.HasKey("PlayerCar"+p+"BodySelectedColor"))
			PlayerPrefs.SetInt("PlayerCar"+p+"BodySelectedColor",1);
			if(!PlayerPrefs.HasKey("PlayerCar"+p+"TyreSelectedColor"))
			PlayerPrefs.SetInt("PlayerCar"+p+"TyreSelectedColor",1);
			if(!PlayerPrefs.HasKey("PlayerCar"+p+"GlassSelectedColor"))
			PlayerPrefs.SetInt("PlayerCar"+p+"GlassSelectedColor",1);
		   }
	}
	void FillImage()
	{
		// Each call raises the counter by one, and Start resets it to 0.
		RandomNumForLoad  = RandomNumForLoad + 1;	
	}
   public Image LoadingImage;
	public Text Percenttext;
	public bool TempBool;
		void LoadLevel()
	{
		
	}

	void Update () {
	
	}


    public int RandomNum;
	public GameObject Text1;
	public GameObject Text2;
}
