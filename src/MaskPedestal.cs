/*
 * Accepts one specific held item by name, then shows its mask visual and raises a static event
 * shared by all pedestals, so listeners learn that a deposit happened but not where.
 */
using UnityEngine;
using System;

public class MaskPedestal : MonoBehaviour
{
    [Header("Requirements")]
    [SerializeField] private string maskNameNeeded;
    [SerializeField] private GameObject visualMask;

    [Header("Status")]
    public bool isActivated = false;

    public static event Action OnAnyMaskDeposited;

    void Start()
    {
        if (visualMask != null) visualMask.SetActive(false);
    }

    public bool TryDeposit(string heldItemName)
    {
        // Once filled, the pedestal refuses everything, so repeat deposits return false and never
        // raise the event again.
        if (isActivated) return false;

        if (heldItemName == maskNameNeeded)
        {
            PlaceMask();
            return true;
        }
        return false;
    }

    private void PlaceMask()
    {
        isActivated = true;

        if (visualMask != null) visualMask.SetActive(true);

        Debug.Log(maskNameNeeded + " has been placed on the pedestal!");

        OnAnyMaskDeposited?.Invoke();
    }

}
