/*
 * Destroys its own game object destroyTime seconds after Start, so spawned effects remove
 * themselves.
 */
using UnityEngine;

public class meDestroyEffects : MonoBehaviour
{
    public float destroyTime = 1.5f;

    // Use this for initialization
    void Start()
    {
        Invoke("DestroyEffect", destroyTime);
    }

    void DestroyEffect()
    {
        Destroy(gameObject);
    }
}
