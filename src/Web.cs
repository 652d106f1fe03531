/*
 * Tries to capture an enemy on trigger contact, with a chance that depends on the saved weapon 2
 * level. A flag on the PlayerShootingXR found at Start lets only the first enemy hit count. A
 * captured enemy is frozen and parented here; one second later it is turned into an icon, points
 * and a saved capture count, then destroyed.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class Web : MonoBehaviour
{
    PlayerShootingXR PSXR;

    public GameObject CapturedEnemiesContainer;
    public GameObject CapturedEnemiesImgPrefab;

    public Sprite[] EnemiesImgs;

    void Start()
    {
        PSXR = FindObjectOfType<PlayerShootingXR>();
    }

    void Update()
    {

    }

    private void OnTriggerEnter(Collider Other)
    {
        // The flag is set before the roll, so a failed roll still uses up the hit.
        if (Other.tag == "Enemy" && !PSXR.Weapon2BeingUsed_AlreadyHitEnemy)
        {            
            PSXR.Weapon2BeingUsed_AlreadyHitEnemy = true;

            // Random.Range(0, 100) returns 0 to 99, so level 4 captures on 89 of 100 values, level
            // 3 on 79, level 2 on 69 and level 1 on 59. Level 5 always captures.
            if (PlayerPrefs.GetInt("Weapon2Lvl") == 5 || 
                (PlayerPrefs.GetInt("Weapon2Lvl") == 4 && Random.Range(0, 100) > 10 ||
                (PlayerPrefs.GetInt("Weapon2Lvl") == 3 && Random.Range(0, 100) > 20 ||
                (PlayerPrefs.GetInt("Weapon2Lvl") == 2 && Random.Range(0, 100) > 30 ||
                (PlayerPrefs.GetInt("Weapon2Lvl") == 1 && Random.Range(0, 100) > 40)
                ))))
            {
                Other.GetComponent<Animator>().enabled = false;
                Other.GetComponent<EnemyAttackXR>().enabled = false;
                Other.GetComponent<EnemyHealthXR>().enabled = false;
                Other.GetComponent<NavMeshAgent>().enabled = false;

                Other.transform.parent = gameObject.transform;

                StartCoroutine(DestroyCapturedEnemyCO(Other.gameObject));
            }
        }
    }

    IEnumerator DestroyCapturedEnemyCO(GameObject CapturedEnemy)
    {
        yield return new WaitForSeconds(1f);

        GameObject TempGO = Instantiate(CapturedEnemiesImgPrefab, CapturedEnemiesContainer.transform);
        // A name with "1" is checked first. A name with neither digit still gets an icon and is
        // counted, but earns no points.
        if (CapturedEnemy.name.Contains("1"))
        {
            TempGO.GetComponent<Image>().sprite = EnemiesImgs[0];
            PlayerShootingXR.TechnologyPointsGained += 5;
        }
        else if (CapturedEnemy.name.Contains("2"))
        {
            TempGO.GetComponent<Image>().sprite = EnemiesImgs[1];
            PlayerShootingXR.TechnologyPointsGained += 10;
        }

        PlayerPrefs.SetInt("EnemiesCaptured", PlayerPrefs.GetInt("EnemiesCaptured") + 1);

        Destroy(CapturedEnemy);
    }
}
