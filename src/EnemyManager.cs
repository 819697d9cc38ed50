/*
 * Gathers every object tagged Target into Targets once, when Start runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyManager : MonoBehaviour
{
    public GameObject[] Targets;
    public int i = 0;

    void Start()
    {
        Targets = GameObject.FindGameObjectsWithTag("Target");
    }

}
