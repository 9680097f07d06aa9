/*
 * Provides a global set of parameterless notification points: each event is a delegate type paired
 * with a public static field of that type. Any code can add a handler with += and raise the event
 * by invoking the field. Because the fields are static, one subscriber list per event is shared
 * across the whole app. A field with no handlers is null, so raising it needs a null check such as
 * ?.Invoke().
 */
using UnityEngine;

public class Events
{
    public delegate void OnInGame();
    /// <summary>
    /// A handler that is never removed with -= stays in this list for as long as the app runs, and
    /// is called on every later raise.
    /// </summary>
    public static OnInGame onInGame;

    public delegate void OnUIMarketAppliaces();
    public static OnUIMarketAppliaces onUIMarketAppliaces;

    public delegate void OnGameOver();
    public static OnGameOver onGameOver;

    public delegate void OnGameForceQuit();
    public static OnGameForceQuit onGameForceQuit;

    public delegate void OnUpgradeDone();
    public static OnUpgradeDone onUpgradeDone;


    public delegate void OnLevelLoad();
    public static OnLevelLoad onLevelLoad;

    public delegate void OnLevelDataLoaded();
    public static OnLevelDataLoaded onLevelDataLoaded;

    public delegate void OnCustomerDisappear();
    public static OnCustomerDisappear onCustomerDisappear;

    public delegate void OnCustomerAppear();
    public static OnCustomerAppear onCustomerAppear;

    public delegate void OnLevelIntroHide();
    public static OnLevelIntroHide onLevelIntroHide;

    public delegate void OnLevelEndHide();
    public static OnLevelEndHide onLevelEndHide;

    public delegate void OnStoryComplete();
    public static OnStoryComplete onStoryComplete;

    public delegate void OnAdsCompleted();
    public static OnAdsCompleted onAdsCompleted;

    public delegate void OnPermissionComplete();
    /// <summary>
    /// The field name onPermissionCompleted differs from its delegate type name, so search for the
    /// field when tracing subscribers.
    /// </summary>
    public static OnPermissionComplete onPermissionCompleted;

    public delegate void OnPermissionNotComplete();
    public static OnPermissionNotComplete onPermissionNotComplete;

    public delegate void OnRemoteDataFetched();
    /// <summary>
    /// The success, failure and process events for remote data are three separate lists, so a
    /// listener must subscribe to each outcome it handles.
    /// </summary>
    public static OnRemoteDataFetched onRemoteDataFetch;

    public delegate void OnRemoteDataFailedToFetched();
    public static OnRemoteDataFailedToFetched onRemoteDataFetchFail;

    public delegate void OnRemoteDataFetchedProcess();
    public static OnRemoteDataFetchedProcess onRemoteDataFetchProcess;


    public delegate void OnGPGSignInSucess();
    public static OnGPGSignInSucess onGPGSignInSucess;

    public delegate void OnGPGSignOut();
    public static OnGPGSignOut onGPGSignOut;

    public delegate void OnGPGSignInFailed();
    public static OnGPGSignInFailed onGPGSignInFailed;

    public delegate void OnNotEnoguhCoinMarket();
    public static OnNotEnoguhCoinMarket onNotEnoguhCoinMarket;

    public delegate void OnCloudPopUpCheck();
    public static OnCloudPopUpCheck onCloudPopUpCheck;

    public delegate void OnCloudDataSyncCheck();
    public static OnCloudDataSyncCheck onCloudDataSyncCheck;

    public delegate void OnStorageDataCheck();
    public static OnStorageDataCheck onStorageDataCheck;

    public delegate void OnAppInstanceIDGet();
    public static OnAppInstanceIDGet onAppInstanceIDGet;

    public delegate void OnCrossPromoCheck();
    public static OnCrossPromoCheck onCrossPromoCheck;
}
