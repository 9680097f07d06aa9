/*
 * A container type with no behavior of its own; chopping stations look it up on storage pots.
 */
using UnityEngine;

public class meChoppedContainer : meContainerBase {
}
