using UnityEngine;

/// <summary>
/// Marks a customer's coloured patience bar, which tutorial customers hide.
/// </summary>
public class UIColoredBar : MonoBehaviour
{
}
