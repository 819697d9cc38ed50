/*
 * Keeps this object at height 100 directly above the object tagged "Player", following its x and z
 * every frame.
 */
using UnityEngine;

public class MiniMap : MonoBehaviour
{
    Transform Player;

    private void Start()
    {
        GameObject getPlayer = GameObject.FindGameObjectWithTag("Player");
        Player = getPlayer.GetComponent<Transform>();
    }

    private void Update()
    {
        gameObject.transform.position = new Vector3(Player.position.x, 100, Player.position.z);
    }

}
