/*
 * Remembers the last overlapping room template or spawned boss room, and from then on keeps
 * IsTemplate true; nothing here sets it back to false.
 */
using UnityEngine;

public class BlockadeTrigger : MonoBehaviour
{
    public GameObject PossibleTemplate;
    public bool IsTemplate;
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Template" || other.tag == "BossRoomSpawned")
        {
            PossibleTemplate = other.gameObject;
        }
    }
    void Update()
    {
        if (PossibleTemplate != null)
        {
            IsTemplate = true;
        }
    }
}
