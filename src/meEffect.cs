using UnityEngine;

/// <summary>
/// Station effect taken from the meVFXController pool: it plays for the process time, then goes
/// back to the pool.
/// </summary>
public class meEffect : MonoBehaviour
{
    private bool isPlaying;

    public void PlayEffectForTime(int seconds)
    {
        isPlaying = true;
        Invoke("ResetEffect", seconds);
    }

    /// <summary>
    /// Stations keep their effect reference after it ends, so a second reset of an effect already
    /// back in the pool does nothing.
    /// </summary>
    public void ResetEffect()
    {
        if (!isPlaying)
        {
            return;
        }
        isPlaying = false;
        CancelInvoke("ResetEffect");
        meVFXController.vfxController.PoolObject(gameObject);
    }
}
