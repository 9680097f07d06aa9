using UnityEngine;

/// <summary>
/// Shared upgrade data for the appliances that drive a station on their own object (auto cooker,
/// chopping, dipping, masala, mixing, sauce); subclasses fill SetValuestoStations and
/// OnTutorialStart, which run on game start and tutorial start.
/// </summary>
public class meMiddleBase : MonoBehaviour {

    public int processID;

    public Upgrades defaultValue;
    public Upgrades[] upgrades;

    private void OnDisable()
    {
        Events.onInGame -= SetValuestoStations;
        meTutorialHandler.onTutorialStart -= OnTutorialStart;
    }
    private void OnEnable()
    {
        Events.onInGame += SetValuestoStations;
        meTutorialHandler.onTutorialStart += OnTutorialStart;
    }

    public virtual void SetValuestoStations(){}
    public virtual void OnTutorialStart() { }

}
