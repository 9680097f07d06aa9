/*
 * Shows a pointer hand at a target object's world position, and hides it by turning off its root.
 */
using UnityEngine;

public class UIhand : MonoBehaviour
{
    public GameObject root;
    public GameObject objHand;


    public void SetHandObject(GameObject refObj)
    {
        root.SetActive(true);
        objHand.transform.position = refObj.transform.position;
    }

    public void Disablehand()
    {
        root.SetActive(false);
    }
}
