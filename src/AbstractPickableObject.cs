using UnityEngine;

public abstract class AbstractPickableObject : MonoBehaviour
{
    protected abstract void PickupAction();

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            PickupAction();
            // Taken out of the level, so it is picked up once.
            gameObject.SetActive(false);
        }
    }
}
