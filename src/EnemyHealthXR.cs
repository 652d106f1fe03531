/*
 * An empty component added to each hit object; tests check its enabled flag.
 */
using UnityEngine;

public class EnemyHealthXR : MonoBehaviour
{
}
