/*
 * Each aquarium Spine animation is switched to the skeleton data for the current decor upgrade
 * level, then set to loop.
 */
using UnityEngine;
using Spine.Unity;


public class meCoastalKitchenController : meKitchenControllerBase
{
    public SkeletonAnimation[] aquariumAnimObj = new SkeletonAnimation[2];
    public SkeletonDataAsset[] aquariumAnim = new SkeletonDataAsset[2];

    public GameObject[] specialRawItemSpace;
    public GameObject[] dippingStoragePot = new GameObject[4];
    public GameObject[] soupObjectReference;
    public GameObject[] tawaStationSpcae = new GameObject[4];

    public void SetUpgradedKitchen_()
    {
        foreach(SkeletonAnimation skeletonAnimation in aquariumAnimObj)
        {
            // The upgrade level of decorUpgrade[3] is used directly as an index, so it must be
            // below aquariumAnim's length.
            skeletonAnimation.skeletonDataAsset = aquariumAnim[meGameController.CuisineInfo.decorUpgrade[3].upgradeLevel];
            // Reinitializing with overwrite applies the new data asset before a track is set on
            // the state.
            skeletonAnimation.Initialize(true);
            skeletonAnimation.state.SetAnimation(0, "animation", true);
        }
        
    }
}
