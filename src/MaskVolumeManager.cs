/*
 * Keeps the colored mask volumes and the white one, found through the Instance that Awake sets.
 * ForceWhiteMask turns every colored volume off and the white one on.
 */
using UnityEngine;

public class MaskVolumeManager : MonoBehaviour
{
    public static MaskVolumeManager Instance;

    [Header("Volumes")]
    [SerializeField] private GameObject[] colorMaskVolumes;
    [SerializeField] private GameObject whiteMaskVolume;

    void Awake()
    {
        Instance = this;
    }

    public void ForceWhiteMask()
    {
        foreach (GameObject volume in colorMaskVolumes) volume.SetActive(false);
        whiteMaskVolume.SetActive(true);
    }
}
