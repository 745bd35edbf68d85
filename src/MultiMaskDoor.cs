/*
 * Three-slot door that takes red, green and blue masks from a player touching it, one per trigger
 * entry, and shows the sprite for whichever slots are filled. The flags hold that progress. Each
 * insertion consumes the held item, redraws the sprite, then checks whether all three masks are
 * in. Completing the set only opens the door and starts the camera and volume effects; the player
 * must enter the trigger again to load nextLevelName.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MultiMaskDoor : MonoBehaviour
{
    [Header("Level Settings")]
    [SerializeField] private string nextLevelName; 

    [Header("Sprites (Combinations)")]
    [SerializeField] private Sprite emptySprite;      // ○ ○ ○ (Closed)
    [SerializeField] private Sprite redOnly;          // (Red) ○ ○
    [SerializeField] private Sprite greenOnly;        // ○ (Green) ○
    [SerializeField] private Sprite blueOnly;         // ○ ○ (Blue)
    [SerializeField] private Sprite redGreen;         // (Red) (Green) ○
    [SerializeField] private Sprite redBlue;          // (Red) ○ (Blue)
    [SerializeField] private Sprite greenBlue;        // ○ (Green) (Blue)
    [SerializeField] private Sprite fullOpenSprite;   // (Red) (Green) (Blue) - OPEN

    [Header("Required Item Names")]
    [SerializeField] private string redMaskName = "RedMask";
    [SerializeField] private string greenMaskName = "GreenMask";
    [SerializeField] private string blueMaskName = "BlueMask";

    [Header("Effects")]
    [SerializeField] private float shakeIntensity = 0.15f; 
    [SerializeField] private float shakeFadeTime = 2.0f;   

    private SpriteRenderer spriteRenderer;
    private bool hasRed = false;   
    private bool hasGreen = false; 
    private bool hasBlue = false;  
    private bool isOpen = false;   

    /// <summary>
    /// Shows the empty sprite at load; this depends on a SpriteRenderer on the same object.
    /// </summary>
    void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        UpdateDoorSprite();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            Player player = collision.GetComponent<Player>();

            // If door is already open, enter
            if (isOpen)
            {
                LoadNextLevel();
                return; 
            }

            if (player != null)
            {
                string itemName = player.GetHeldItemName();
                bool addedMask = false;

                // Check RED Mask
                if (itemName == redMaskName && !hasRed)
                {
                    hasRed = true;
                    addedMask = true;
                }
                // Check GREEN Mask
                else if (itemName == greenMaskName && !hasGreen)
                {
                    hasGreen = true;
                    addedMask = true;
                }
                // Check BLUE Mask
                else if (itemName == blueMaskName && !hasBlue)
                {
                    hasBlue = true;
                    addedMask = true;
                }

                // If we added a valid mask
                if (addedMask)
                {
                    // The item is consumed only after a flag was set, and the sprite is redrawn
                    // before completion is checked.
                    player.DestroyHeldItem();
                    UpdateDoorSprite();
                    CheckIfComplete();
                }
            }
        }
    }

    
    /// <summary>
    /// Pairs are tested before singles; for example, red plus blue fails the first two tests and
    /// shows redBlue.
    /// </summary>
    private void UpdateDoorSprite()
    {
        // Priority check (Full -> Partial -> Single)
        if (hasRed && hasGreen && hasBlue) spriteRenderer.sprite = fullOpenSprite;
        else if (hasRed && hasGreen)       spriteRenderer.sprite = redGreen;
        else if (hasRed && hasBlue)        spriteRenderer.sprite = redBlue;
        else if (hasGreen && hasBlue)      spriteRenderer.sprite = greenBlue;
        else if (hasRed)                   spriteRenderer.sprite = redOnly;
        else if (hasGreen)                 spriteRenderer.sprite = greenOnly;
        else if (hasBlue)                  spriteRenderer.sprite = blueOnly;
        else                               spriteRenderer.sprite = emptySprite;
    }

    private void CheckIfComplete()
    {
        if (hasRed && hasGreen && hasBlue)
        {
            // isOpen is never reset, so every later contact goes straight to LoadNextLevel.
            isOpen = true;
            Debug.Log("PORTA APERTA! Tutte le maschere inserite.");

            // Shake the camera
            if (CameraShake.Instance != null)
            {
                CameraShake.Instance.StartShake(shakeIntensity);
                CameraShake.Instance.StopShakeSmoothly(shakeFadeTime);
            }
            
            // Force the white mask
            if (MaskVolumeManager.Instance != null)
            {
                MaskVolumeManager.Instance.ForceWhiteMask();
            }
        }
    }

    private void LoadNextLevel()
    {
        SceneManager.LoadScene(nextLevelName);
    }
}
