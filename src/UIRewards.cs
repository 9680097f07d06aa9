using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One reward row of the result screen (coins, coins on a loss, supplies). The number is
/// txquantity, which carries the ScoreCounter that counts it up; icon is where coin and supply
/// flights start.
/// </summary>
public class UIRewards : MonoBehaviour
{
    public GameObject root;
    public Transform icon;
    public Text txquantity;

    private int reward;

    public void SetReward(int amount)
    {
        reward = amount;
        txquantity.text = string.Empty + reward;
    }

    public void Activate()
    {
        root.SetActive(true);
    }
}
