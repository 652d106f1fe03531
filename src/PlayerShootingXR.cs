/*
 * Holds a per-shot already-hit flag and keeps technology points in PlayerPrefs under "TechPoints".
 */
using UnityEngine;

public class PlayerShootingXR : MonoBehaviour
{
    public bool Weapon2BeingUsed_AlreadyHitEnemy;

    public static int TechnologyPointsGained
    {
        get { return PlayerPrefs.GetInt("TechPoints"); }
        set { PlayerPrefs.SetInt("TechPoints", value); }
    }
}
