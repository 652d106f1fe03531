/*
 * Loads saved progress into the main menu labels and spends technology points on weapon upgrades,
 * keeping all of it in PlayerPrefs. Start writes defaults for any missing key before reading, and
 * the upgrade handler relies on those keys existing. After each upgrade attempt, every label is
 * refreshed. The two panel buttons only show or hide the upgrades panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{    
    public GameObject Panel_UpgradesMenu;

    public Text TechPointsTxt;
    public Text EnemiesCapturedTxt;
    public Text Weapon1LvlTxt;
    public Text Weapon2LvlTxt;

    /// <summary>
    /// Index n-1 holds the cost of going from level n to n+1. The four entries cover levels 1 to 4,
    /// which fits the level cap of 5 checked below.
    /// </summary>
    int[] Weapon1ReqTP = { 10, 20, 50, 100 };
    int[] Weapon2ReqTP = { 10, 20, 50, 100 };

    void Start()
    {
        // Defaults are written before any GetInt call, so first-run reads see level 1 and zero
        // counters.
        if (!PlayerPrefs.HasKey("Weapon1Lvl"))
            PlayerPrefs.SetInt("Weapon1Lvl", 1);
        if (!PlayerPrefs.HasKey("Weapon2Lvl"))
            PlayerPrefs.SetInt("Weapon2Lvl", 1);
        if (!PlayerPrefs.HasKey("TechPoints"))
            PlayerPrefs.SetInt("TechPoints", 0);
        if (!PlayerPrefs.HasKey("EnemiesCaptured"))
            PlayerPrefs.SetInt("EnemiesCaptured", 0);

        TechPointsTxt.text = PlayerPrefs.GetInt("TechPoints") + " Technology Points";
        EnemiesCapturedTxt.text = PlayerPrefs.GetInt("EnemiesCaptured") + " Enemies Captured";
        Weapon1LvlTxt.text = PlayerPrefs.GetInt("Weapon1Lvl") + "";
        Weapon2LvlTxt.text = PlayerPrefs.GetInt("Weapon2Lvl") + "";
    }

    /// <summary>
    /// Weapon 1 or 2 picks the weapon; any other value changes nothing, though the labels still
    /// refresh. An upgrade needs points strictly greater than the cost.
    /// </summary>
    public void Btn_UpgradeWeapon_Pressed(int Weapon)
    {
        if (Weapon == 1 && PlayerPrefs.GetInt("Weapon1Lvl") < 5)
        {
            if (PlayerPrefs.GetInt("TechPoints") > Weapon1ReqTP[PlayerPrefs.GetInt("Weapon1Lvl") - 1])
            {
                // The level is raised first, so the cost lookup below uses -2. For example, at
                // level 2 with 25 points, 25 > 20 passes, the level becomes 3, and Weapon1ReqTP[1]
                // = 20 is subtracted, leaving 5.
                PlayerPrefs.SetInt("Weapon1Lvl", PlayerPrefs.GetInt("Weapon1Lvl") + 1);

                Debug.Log("FFF:" + Weapon1ReqTP[PlayerPrefs.GetInt("Weapon1Lvl") - 2]);
                PlayerPrefs.SetInt("TechPoints", PlayerPrefs.GetInt("TechPoints") - Weapon1ReqTP[PlayerPrefs.GetInt("Weapon1Lvl") - 2]);
            }
        }         
        else if(Weapon == 2 &&  (PlayerPrefs.GetInt("Weapon2Lvl") < 5 && PlayerPrefs.GetInt("TechPoints") > Weapon2ReqTP[PlayerPrefs.GetInt("Weapon2Lvl") - 1]))
        {            
            PlayerPrefs.SetInt("Weapon2Lvl", PlayerPrefs.GetInt("Weapon2Lvl") + 1);            
            PlayerPrefs.SetInt("TechPoints", PlayerPrefs.GetInt("TechPoints") - Weapon2ReqTP[PlayerPrefs.GetInt("Weapon2Lvl") - 2]);
        }            

        // Runs whether or not an upgrade happened.
        Weapon1LvlTxt.text = PlayerPrefs.GetInt("Weapon1Lvl") + "";
        Weapon2LvlTxt.text = PlayerPrefs.GetInt("Weapon2Lvl") + "";
        TechPointsTxt.text = PlayerPrefs.GetInt("TechPoints") + " Technology Points";
        EnemiesCapturedTxt.text = PlayerPrefs.GetInt("EnemiesCaptured") + " Enemies Captured";
    }

    public void Btn_OpenPanel_UpgradesMenu_Pressed ()
    {
        Panel_UpgradesMenu.SetActive(true);
    }

    public void Btn_ClosePanel_UpgradesMenu_Pressed()
    {
        Panel_UpgradesMenu.SetActive(false);
    }
}
