using UnityEngine;

/// <summary>
/// Trigger volume that sinks 16 units from its starting height and records each Enemy-tagged
/// collider that enters it.
/// </summary>
public class EnemyCheck : MonoBehaviour
{
    public GameObject[] Enemies;
    private int i; 

    private float CurrentPos;
    private float DesiredPos;


    private void Start()
    {
        // Holds at most 30 entries; later entries are not recorded. There is no duplicate check,
        // so an enemy that enters again takes another slot.
        Enemies = new GameObject[30];

        CurrentPos = transform.position.y;
        DesiredPos = CurrentPos - 16;
    }

    void Update()
    {
        CurrentPos = transform.position.y;

        if (CurrentPos > DesiredPos)
        {
            // Moves down 0.2 units per frame, not per second, so the sinking speed depends on
            // frame rate. It may overshoot DesiredPos by up to 0.2.
            transform.position = transform.position - new Vector3(0, 0.2f, 0);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        
        if (other.tag == "Enemy" && i < Enemies.Length)
        {
            Enemies[i] = other.gameObject;
            i = i + 1;
        }
    }
}
