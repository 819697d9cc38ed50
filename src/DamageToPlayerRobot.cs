using UnityEngine;

public class DamageToPlayerRobot : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Grows 0.5 per frame until scale 15; starting at 1 that takes 28 frames.
        transform.localScale += new Vector3(0.5f, 0.5f, 0.5f);
        if(gameObject.transform.localScale.x >= 15f)
        {
            Destroy(this.gameObject);
        }
    }
}
