using UnityEngine;

public class DamageToPlayerHazmatMelee : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Grows 0.5 per frame until scale 5; starting at 1 that takes 8 frames.
        transform.localScale += new Vector3(0.5f, 0.5f, 0.5f);
        if (gameObject.transform.localScale.x >= 5f)
        {
            Destroy(this.gameObject);
        }
    }
}
