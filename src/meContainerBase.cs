/*
 * A base container that holds a meFoodItem as a child object. Its enabled state is pushed to the
 * kitchen controller's SetLocks both at Start and through SetInitValues. While the component is
 * enabled it listens for game over, which destroys all held items and resets the container.
 * getItem refreshes the cached itemInChild, and DestroyItem uses that cache, so getItem must be
 * called first.
 */
using UnityEngine;

public class meContainerBase : MonoBehaviour {
	private GameObject lockObject;
    /// <summary>
    /// Updated only by getItem, so it can be stale or null.
    /// </summary>
    private meFoodItem itemInChild;

    public bool isEnabled=false;
    /// <summary>
    /// Returns null when no food item is held.
    /// </summary>
    public string RawItemPlacedName()
    {
        if(getItem()!=null)
        {
            return getItem().foodItem.rawItemName;
        }
        return null;
    }
    void Start()
    {
        meSectionGeomatry.geomatry.kitchenController.SetLocks(this.gameObject, isEnabled);
        ResetItem();
    }
    /// <summary>
    /// Unsubscribing here stops disabled or destroyed containers from receiving game-over calls.
    /// </summary>
    private void OnDisable()
    {
		Events.onGameOver -= OnGameOver;
    }
    private void OnEnable()
    {
        Events.onGameOver += OnGameOver;
    }

    private void OnGameOver()
    {
        DestroyStationObjects();
        ResetItem();
    }
    public meFoodItem getItem()
    {
        // Without includeInactive, inactive children are not found, and a meFoodItem on the
        // container itself also counts.
        itemInChild = GetComponentInChildren<meFoodItem>();
        if (itemInChild != null)
            return itemInChild;
        else
            return null;
    }
    protected void DestroyStationObjects()
    {
        meFoodItem[] children = GetComponentsInChildren<meFoodItem>();
        // GetComponentsInChildren returns an empty array when there is nothing, so the loop simply
        // does nothing.
        if (children != null)
        {
            for (int i = 0; i < children.Length; i++)
            {
                // Immediate destruction lets the following ResetItem and any later getItem calls
                // already see the items gone.
                DestroyImmediate(children[i].gameObject);
            }
        }
    }
    public void DestroyItem()
    {
        if (itemInChild != null)
        {
            DestroyImmediate(itemInChild.gameObject);
        }
    }
    /// <summary>
    /// Moves every held food item under obj at local z -0.5, then notifies the tutorial; a null obj
    /// does nothing.
    /// </summary>
    public virtual void TranformItem(GameObject obj)
    {
        meFoodItem[] children = GetComponentsInChildren<meFoodItem>();
        if (obj == null || children == null)
            return;
        for (int x = 0; x < children.Length; x++)
        {
            children[x].transform.parent = null;
            children[x].transform.parent = obj.transform;
            children[x].transform.localPosition = new Vector3(0, 0f, -0.5f);
        }
        if(meGameController.controller.isInGameTutorial())
        {
            meTutorialHandler.onProcessComplete();
        }
       
    }
    public void SetInitValues(bool enable)
    {
        isEnabled=enable;
        meSectionGeomatry.geomatry.kitchenController.SetLocks(this.gameObject, enable);
    }
    public virtual void ResetItem()
    {
        if (GetComponent<meAutoContainer>() != null)
        {
            // Requires a child named "item", because Find returns null otherwise and .gameObject
            // then throws.
            transform.Find("item").gameObject.SetActive(false);
            GetComponent<meAutoContainer>().isEmpty = true;
        }
    }
}
