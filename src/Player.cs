/*
 * Keeps one held item, whose name reads as empty when nothing is held or after DestroyHeldItem
 * clears it.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    [Header("Inventory")]
    [SerializeField] private GameObject heldItem;

    public string GetHeldItemName()
    {
        return heldItem != null ? heldItem.name : "";
    }

    public void DestroyHeldItem()
    {
        Destroy(heldItem);
        heldItem = null;
    }
}
