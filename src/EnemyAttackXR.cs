/*
 * An empty component that the start adds to each hit object; tests read its enabled flag.
 */
using UnityEngine;

public class EnemyAttackXR : MonoBehaviour
{
}
