using UnityEngine;

/// <summary>
/// Type of the masala mixer's unused chopper character field.
/// </summary>
public class meChopperCharacter : MonoBehaviour
{
}
