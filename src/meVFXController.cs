/*
 * Pools visual effect objects by prefab name. Start builds one list per vfxObjectPrefabs entry and
 * fills it with amountToPool inactive copies parked under a VFXPool object. PlayEffects takes a
 * copy from the matching list, or makes a new one when the list is empty, and moves it to a
 * position; PoolObject returns an object to the list whose prefab name equals the object's name.
 */
using System.Collections.Generic;
using UnityEngine;

public class meVFXController : MonoBehaviour
{
	public static meVFXController vfxController;

	public VFXObject[] vfxObjectPrefabs;
	/// <summary>
	/// Index i belongs to vfxObjectPrefabs[i]; the lists exist only after Start has run.
	/// </summary>
	public List<GameObject>[] pooledObjects;

	public int defaultBufferAmount = 3;

	protected GameObject containerObject;

	#region Unity Functions

	void Awake()
	{
		vfxController = this;
	}
    /// <summary>
    /// When a pool is empty a new copy is made, named like the pooled ones so it can come back.
    /// </summary>
    public static GameObject PlayEffects(string effName,Vector3 pos)
    {
        GameObject eff=	vfxController.GetObjectForType(effName, false);
       if(eff!=null)
        { eff.transform.position = pos;
          eff.name = effName;
        }
        return eff;
    }
	void Start()
	{
		containerObject = new GameObject("VFXPool");
		
		pooledObjects = new List<GameObject>[vfxObjectPrefabs.Length];

		int i = 0;
		foreach (VFXObject vfxObject in vfxObjectPrefabs)
		{
			
			pooledObjects[i] = new List<GameObject>();
            
			for (int n = 0; n < vfxObject.amountToPool; n++)
			{
				GameObject newObj = Instantiate(vfxObject.vfxPrefab) as GameObject;
                // Instantiate adds "(Clone)" to the name, so it is reset here to let PoolObject
                // find the prefab.
                newObj.name = vfxObject.vfxPrefab.name;
				PoolObject(newObj);
			}

			i++;
		}
	}

	#endregion

	#region Object Pooling

	private GameObject GetObjectForType(string objectType, bool onlyPooled)
	{
		for (int i = 0; i < vfxObjectPrefabs.Length; i++)
		{
			GameObject prefab = vfxObjectPrefabs[i].vfxPrefab;
            // Only the first prefab with this name is used, and an unknown name returns null.
            if (prefab.name == objectType)
			{
				if (pooledObjects[i].Count > 0)
				{
					// Takes from the front of the list, so the copy parked longest is reused
					// first.
					GameObject pooledObject = pooledObjects[i][0];
					pooledObjects[i].RemoveAt(0);
                    pooledObject.transform.parent = null;
                    pooledObject.SetActive(true);
					return pooledObject;
				}
				else if (!onlyPooled)
				{
					return Instantiate(vfxObjectPrefabs[i].vfxPrefab);
				}
				break;
			}
		}
		return null;
	}

	public void PoolObject(GameObject obj)
	{
		for (int i = 0; i < vfxObjectPrefabs.Length; i++)
		{
			// An object whose name matches no prefab is neither deactivated nor stored.
			if (vfxObjectPrefabs[i].vfxPrefab.name == obj.name)
			{
				obj.SetActive(false);
				obj.transform.parent = containerObject.transform;
				pooledObjects[i].Add(obj);
				return;
			}
		}
	}

	#endregion

	#region Implementation

	[System.Serializable]
	public class VFXObject
	{
		public GameObject vfxPrefab;
		public int amountToPool;
	}

	#endregion
}
