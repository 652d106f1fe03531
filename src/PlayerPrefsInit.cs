/*
 * Writes the same four PlayerPrefs defaults as the main menu: weapon levels of 1 and counters of
 * 0. Any key that already exists keeps its saved value.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerPrefsInit : MonoBehaviour
{
    void Start()
    {
        if (!PlayerPrefs.HasKey("Weapon1Lvl"))
            PlayerPrefs.SetInt("Weapon1Lvl", 1);
        if (!PlayerPrefs.HasKey("Weapon2Lvl"))
            PlayerPrefs.SetInt("Weapon2Lvl", 1);
        if (!PlayerPrefs.HasKey("TechPoints"))
            PlayerPrefs.SetInt("TechPoints", 0);
        if (!PlayerPrefs.HasKey("EnemiesCaptured"))
            PlayerPrefs.SetInt("EnemiesCaptured", 0);
    }
}
