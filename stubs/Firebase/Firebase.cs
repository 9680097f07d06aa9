// Stands in for the Firebase Unity SDK core (namespace Firebase): the dependency check result.
namespace Firebase
{
	public enum DependencyStatus
	{
		Available,
		UnavailableDisabled,
		UnavailableInvalid,
		UnavailableMissing,
		UnavailablePermission,
		UnavailableUpdating,
		UnavailableUpdaterequired,
		UnavailableOther
	}
}
