/*
 * Parks discarded customer objects, deactivated, under one scene instance until RecycleCustomer
 * destroys them together; both static methods need Start to have run first.
 */
using System.Collections.Generic;
using UnityEngine;

public class meCustomerGC : MonoBehaviour
{
    static meCustomerGC gcCustomer;
    List<GameObject> garbage;

    void Start()
    {
        gcCustomer = this;
        garbage = new List<GameObject>();
    }

    public static GameObject thisGameObject { get {return gcCustomer.gameObject;}}

    public static void GC_Customer(GameObject obj)
    {
        obj.transform.parent = thisGameObject.transform;
        // Deactivating stops the parked object updating and rendering until it is destroyed.
        obj.SetActive(false);
        gcCustomer.garbage.Add(obj);
    }

    public static void RecycleCustomer()
    {
        gcCustomer.Recycle();
    }

    void Recycle()
    {
        foreach(GameObject oj in gcCustomer.garbage)
        {
            DestroyImmediate(oj);
        }

        // A new list drops the references to the destroyed objects.
        garbage = new List<GameObject>();
    }
}
