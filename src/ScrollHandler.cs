/*
 * Fills the scroll view's content object with 30 copies of the item prefab when the scene starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class scrollHandler : MonoBehaviour {

    public ScrollRect scrollView;
    public GameObject scrollContent;
    public GameObject scrollItemPrefab;
    private void Start()
    {
        for (int i = 1; i <= 30; i++)
        {
            generateItem(i);
        }
    }

    private void generateItem(int itemNumber)
    {
        GameObject newObject = Instantiate(scrollItemPrefab);
        // Passing false keeps the prefab's local position and scale under the new parent.
        newObject.transform.SetParent(scrollContent.transform, false);
    }
}
