/*
 * Represents one storage pot of the automatic station. InitWithItem shows its item child and marks
 * the pot full; ResetItem hides the child and marks it empty. SetItem takes food items, moves them
 * under the pot with the texture for processID, then at once finishes them through ProcessDone and
 * moves every child food item to the player's hand, tagged rice or noodle by processID. isEmpty is
 * the flag meAutoStation reads when it picks pots.
 */
using UnityEngine;
public class meAutoContainer : meContainerBase {
    public int processID;
    meFoodItem[] itemsToProcess;
    string rawItemname;
    bool isReplacing = false;
    protected meContainer container;
    public bool isEmpty = true;

    void Update() {
		
    }


    public void InitWithItem() {
        transform.Find("item").gameObject.SetActive(true);
        isEmpty = false;
    }

    public void SetItem(meFoodItem[] iTem) {
        meFoodItem item = GetComponentInChildren<meFoodItem>();
        GameObject[] handItems = null;
        isReplacing = false;

        itemsToProcess = iTem;
        // Null or empty input leaves the pot unchanged apart from storing the input.
        if (itemsToProcess == null || itemsToProcess.Length == 0) {
            return;
        }
        if (iTem.Length > 0) {
            rawItemname = itemsToProcess[0].foodItem.rawItemName;
            for (int i = 0; i < itemsToProcess.Length; i++) {
                // Any null entry ends the whole batch, after rawItemname was already taken from
                // the first item.
                if (itemsToProcess[i] == null) {
                    return;
                }
            }
            MultipleProcessing();
        }
    }
    public void MultipleProcessing() {       
        // SetItem always clears isReplacing first, so plates are deactivated on that path.
        if (!isReplacing) {
            meContainer.DeactivatePlates(itemsToProcess[0]);
        }
        for (int i = 0; i < itemsToProcess.Length; i++) {
            itemsToProcess[i].gameObject.GetComponent<SpriteRenderer>().enabled = false;
            TransformItem(gameObject, itemsToProcess[i], itemsToProcess[i].foodItem.getTextureForThisProcess(processID));
            // ResetItem runs for each item: it hides the pot's item child and marks the pot empty
            // as soon as processing starts.
            ResetItem();
        }
        // Completion follows at once; this class has no timer.
        MultipleChoppingDone();
    }
    void MultipleChoppingDone() {
        if (meGameController.controller.isInGameTutorial()) {
            meTutorialHandler.onTutorialStationProcessed();
        }
        if (meGameController.controller.isGameStateInGame() || meGameController.controller.isInGameTutorial()) {
            OnPrcessingFinish();
        }
    }

    void OnPrcessingFinish() {
        if (itemsToProcess == null) {
            return;
        }
        for (int i = 0; i < itemsToProcess.Length; i++) {
            itemsToProcess[i].gameObject.GetComponent<SpriteRenderer>().enabled = true;
            itemsToProcess[i].ProcessDone(processID);
        }
        if (container == null) {
            container = meContainer.Contain;
        }
        // When no container was set, the player's hand is taken from the shared
        // meContainer.Contain.
        TranformItem(container.getPlayerHand());
    }
	
    public override void TranformItem(GameObject obj) {
        meFoodItem[] items = GetComponentsInChildren<meFoodItem>();
        if (obj == null || items == null) {
            return;
        }
        for (int i = 0; i < items.Length; i++) {
            items[i].transform.parent = null;
            items[i].transform.parent = obj.transform;
            items[i].transform.localPosition = new Vector3(0f, 0f, -0.5f);
            // processID 3 tags items WITHRICE and 4 tags them WITHNOODLE; other ids leave
            // pTextureState unchanged.
            if (processID == 3) {
                items[i].pTextureState = meFoodItem.processState.WITHRICE;
            }
            else if (processID == 4) {
                items[i].pTextureState = meFoodItem.processState.WITHNOODLE;
            }
        }
        if (meGameController.controller.isInGameTutorial()) {
            meTutorialHandler.onProcessComplete();
        }
        ResetItem();
    }

    /// <summary>
    /// Detaches then reattaches the item so refObj becomes its parent, and resets local position to
    /// z -0.5 and scale to one; a null texture keeps the current sprite.
    /// </summary>
    public virtual void TransformItem(GameObject refObj, meFoodItem fItem, Texture2D texture) {
        GameObject obj = fItem.gameObject;
        if (obj != null) {
            obj.transform.parent = null;
            if (texture != null) {
                Sprite sprite = LevelConfigure.getInstance.getSpriteFromTexture(texture);
                obj.GetComponent<SpriteRenderer>().sprite = sprite;
            }
            obj.transform.parent = refObj.transform;
            obj.transform.localPosition = new Vector3(0f, 0f, -0.5f);
            obj.transform.localScale = Vector3.one;
        }
    }

    public override void ResetItem() {
        transform.Find("item").gameObject.SetActive(false);
        GetComponent<meAutoContainer>().isEmpty = true;
    }

}
