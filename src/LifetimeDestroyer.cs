/*
 * Destroys its object once lifeTime, counted down each frame, reaches zero.
 */
using UnityEngine;

public class LifetimeDestroyer : MonoBehaviour
{
    public float lifeTime = 1f;

    void Start()
    {
        
    }

    void Update()
    {
        lifeTime -= Time.deltaTime;
        if (lifeTime <= 0f)
        {
            Destroy(gameObject);
        }
    }
}
