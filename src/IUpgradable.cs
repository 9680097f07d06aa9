/// <summary>
/// An appliance that takes market upgrades.
/// </summary>
public interface IUpgradable
{
    void GetUpgrade();
}
