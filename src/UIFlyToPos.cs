using UnityEngine;

/// <summary>
/// On the pooled coin and supply effects ("Coin_ToHUD", "supply"): flies from a start point to a
/// HUD target over flyTime seconds, following a target object that moves, and then hands itself
/// back to the effect pool.
/// </summary>
public class UIFlyToPos : MonoBehaviour
{
    public float flyTime = 0.5f;

    private Vector3 startPosition;
    private Vector3 endPosition;
    private Transform target;
    private float elapsed;
    private bool isFlying;

    /// <summary>
    /// The third argument (1 for the coin reference, 3 for the HUD images at the callers) does not
    /// change the flight.
    /// </summary>
    public void FlyToPos(Vector3 from, GameObject targetObject, int type = 0)
    {
        Fly(from, targetObject.transform, targetObject.transform.position);
    }

    public void FlyToPos(Vector2 from, Vector2 to)
    {
        Fly(from, null, to);
    }

    public void FlyToPos(Transform from, Transform to)
    {
        Fly(from.position, to, to.position);
    }

    private void Fly(Vector3 from, Transform to, Vector3 toPosition)
    {
        startPosition = from;
        target = to;
        endPosition = toPosition;
        elapsed = 0f;
        transform.position = from;
        isFlying = true;
    }

    private void Update()
    {
        if (!isFlying)
        {
            return;
        }
        elapsed += Time.deltaTime;
        if (target != null)
        {
            endPosition = target.position;
        }
        transform.position = Vector3.Lerp(startPosition, endPosition, elapsed / flyTime);
        if (elapsed >= flyTime)
        {
            isFlying = false;
            meVFXController.vfxController.PoolObject(gameObject);
        }
    }
}
