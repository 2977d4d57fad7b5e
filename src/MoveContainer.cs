using UnityEngine;

/// <summary>
/// Moves along direction at speed each frame and destroys itself once below limit. With no limit it
/// is never removed.
/// </summary>
public class MoveContainer : MonoBehaviour
{
    public float speed;
    public Vector3 direction;
    public Transform limit;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(direction * speed * Time.deltaTime);

        if (limit != null)
        {
            Vector3 pos = transform.position;

            if (pos.y < limit.position.y)
            {
                Destroy(this.gameObject);
            }
        }
    }
}
