/*
 * Spice storage pot with no behaviour of its own; meMasalaStation finds pots by this type.
 */
using UnityEngine;

public class meMasalaContainer : meContainerBase
{
   
}
