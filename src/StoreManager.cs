/*
 * Runs the in-app store panel: it shows one price label per product, reads the score and mission
 * counts every frame, and turns purchase-button names into purchase requests through GoogleIAB.
 * Labels, button handling and purchases all index into InAppPurchaseManager.allSkus, so the order
 * of that array, of BuyPrices and of the pack button names must match. Navigation works as in
 * Settings, with each switch scheduled by name through Invoke after a 0.5 second delay.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreManager : MonoBehaviour
{

    public GameObject MenuObj, StoreObj, SettingsObj, CarSelObj, LevelSelObj;
    public Text TotalScroreAvailable;
    public Text MissionCountText;
    /// <summary>
    /// BuyPrices[i] shows the saved string for allSkus[i], so the two arrays are matched by
    /// position.
    /// </summary>
    public Text[] BuyPrices;

    void Start()
    {
        if (SoundController.Static)
        {
            SoundController.Static.CarselSoundFun();
        }
        // A label shows "BUY" when nothing is saved under its SKU key; allSkus needs at least as
        // many entries as BuyPrices, or the index here goes out of range.
        for (int i = 0; i < BuyPrices.Length; i++)
        {
            BuyPrices[i].text = PlayerPrefs.GetString((InAppPurchaseManager.allSkus[i]), "BUY");
        }
    }

    void Update()
    {
        // Refreshed every frame, so score or level changes written elsewhere appear without
        // reopening the store; a missing key shows 0.
        TotalScroreAvailable.text = PlayerPrefs.GetInt("TotalScore").ToString();
        MissionCountText.text = PlayerPrefs.GetInt("UnlockedLevels").ToString();

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Invoke("BackBtnAction", 0.5f);
        }
    }


    /// <summary>
    /// Only swaps the store for the menu; the other panels keep their current state.
    /// </summary>
    void BackBtnAction()
    {
        MenuObj.gameObject.SetActive(true);
        StoreObj.gameObject.SetActive(false);
    }
    /// <summary>
    /// Each of these sets all five panels, so exactly one is active whatever was open before.
    /// </summary>
    void SelectCarBtnAction()
    {
        SettingsObj.gameObject.SetActive(false);
        MenuObj.gameObject.SetActive(false);
        StoreObj.gameObject.SetActive(false);
        LevelSelObj.gameObject.SetActive(false);
        CarSelObj.gameObject.SetActive(true);
    }
    void SettingsBtnAction()
    {
        SettingsObj.gameObject.SetActive(true);
        MenuObj.gameObject.SetActive(false);
        StoreObj.gameObject.SetActive(false);
        LevelSelObj.gameObject.SetActive(false);
        CarSelObj.gameObject.SetActive(false);
    }

    void SelectLevelBtnAction()
    {
        SettingsObj.gameObject.SetActive(false);
        MenuObj.gameObject.SetActive(false);
        StoreObj.gameObject.SetActive(false);
        LevelSelObj.gameObject.SetActive(true);
        CarSelObj.gameObject.SetActive(false);
    }
    /// <summary>
    /// Dispatches on the exact button name like Settings.MenuButtonActions; here "MenuCoins" only
    /// plays the click and logs, while "MenuSettings" schedules the switch to settings.
    /// </summary>
    public void MenuButtonActions(string ClickedButton)
    {
        if (ClickedButton == "Back")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

            Debug.Log("MenuPlay");
            Invoke("BackBtnAction", 0.5f);
        }
        if (ClickedButton == "MenuMoreGames")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

            Debug.Log("MenuMoreGames");
            Application.OpenURL("market://search?q=pub:Example Studio");
        }

        if (ClickedButton == "MenuSelectCar")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

            Invoke("SelectCarBtnAction", 0.5f);
            Debug.Log("MenuSelectCar");
        }
        if (ClickedButton == "MenuSelectLevel")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

            Invoke("SelectLevelBtnAction", 0.5f);
            Debug.Log("MenuSelectLevel");
        }
        if (ClickedButton == "MenuCoins")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

            Debug.Log("MenuCoins");
        }
        if (ClickedButton == "MenuRate")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

            Debug.Log("MenuRate");
        }
        if (ClickedButton == "MenuSubscribe")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

            Debug.Log("MenuSubscribe");
        }
        if (ClickedButton == "MenuFbLike")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

            Debug.Log("MenuFbLike");
        }
        if (ClickedButton == "MenuUnlockAllCars")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

            Debug.Log("MenuUnlockAllCars");
        }
        if (ClickedButton == "MenuSettings")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }


            Invoke("SettingsBtnAction", 0.5f);
            Debug.Log("MenuSettings");
        }


        if (ClickedButton == "Icon1")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

            Debug.Log("Icon1");
        }
        if (ClickedButton == "Icon2")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

            Debug.Log("Icon2");
        }
        if (ClickedButton == "Icon3")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

            Debug.Log("Icon3");
        }
        if (ClickedButton == "Icon4")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

            Debug.Log("Icon4");
        }

        // NoAds uses allSkus[0] and Pack1 to Pack6 use indices 1 to 6, so allSkus needs at least
        // seven entries; these buttons play no click sound and only start the purchase request.
        if (ClickedButton == "NoAds")
        {
            GoogleIAB.purchaseProduct((InAppPurchaseManager.allSkus[0]));
        }
        if (ClickedButton == "Pack1")
        {
            GoogleIAB.purchaseProduct((InAppPurchaseManager.allSkus[1]));
        }
        if (ClickedButton == "Pack2")
        {
            GoogleIAB.purchaseProduct((InAppPurchaseManager.allSkus[2]));
        }
        if (ClickedButton == "Pack3")
        {
            GoogleIAB.purchaseProduct((InAppPurchaseManager.allSkus[3]));
        }
        if (ClickedButton == "Pack4")
        {
            GoogleIAB.purchaseProduct((InAppPurchaseManager.allSkus[4]));
        }
        if (ClickedButton == "Pack5")
        {
            GoogleIAB.purchaseProduct((InAppPurchaseManager.allSkus[5]));
        }
        if (ClickedButton == "Pack6")
        {
            GoogleIAB.purchaseProduct((InAppPurchaseManager.allSkus[6]));
        }


    }

}
