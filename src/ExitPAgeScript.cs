/*
 * Drives the exit-confirm screen. Escape or the No button hides the page and shows the menu again,
 * and Yes quits the application. The remaining button names open external links.
 */
using UnityEngine;

public class ExitPAgeScript : MonoBehaviour
{
	public GameObject MenuObj;
	public GameObject ExitPageObj;
	
	void Start () {
		
	}
	
	void Update ()
	{
		
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			MenuObj.gameObject.SetActive(true);
			ExitPageObj.gameObject.SetActive(false);
			
		}
	}
    /// <summary>
    /// Button names must match exactly, and an unknown name does nothing. Application.Quit has no
    /// effect in the editor.
    /// </summary>
    public void ButtonActions(string ClickedButton)
    {
        if (ClickedButton == "Yes")
        {
            Application.Quit();
        }
        if (ClickedButton == "No")
        {
            MenuObj.gameObject.SetActive(true);
            ExitPageObj.gameObject.SetActive(false);
        }
        if (ClickedButton == "FeaturedGame")
        {
            Application.OpenURL("market://details?id=com.example.featuredgame");
        }
        if (ClickedButton == "NewGame")
        {
            Application.OpenURL("market://details?id=com.example.newgame");
        }
        if (ClickedButton == "Rate")
        {
            Application.OpenURL("market://details?id=com.example.thisgame");
        }
    }

}
