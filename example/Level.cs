// One level's scene as the engine loads it: objects, serialized fields filled, Awake and Start sent.
using System.Reflection;
using UnityEngine;

public class Level
{
    /// <summary>
    /// These flags match private instance fields, which is how the scripts declare their
    /// [SerializeField] fields.
    /// </summary>
    const BindingFlags Serialized = BindingFlags.Instance | BindingFlags.NonPublic;

    public readonly MainMenu menu = new GameObject("Main Menu").AddComponent<MainMenu>();
    public readonly GameObject camera = new GameObject("Main Camera"), door = new GameObject("Door"), visualMask = new GameObject("Pedestal Mask");
    public readonly GameObject[] volumes = { new GameObject("RedVolume"), new GameObject("GreenVolume"), new GameObject("BlueVolume"), new GameObject("WhiteVolume") };
    public readonly MaskPedestal pedestal = new GameObject("Pedestal").AddComponent<MaskPedestal>();
    public readonly GameObject player = new GameObject("Player") { tag = "Player" };

    /// <summary>
    /// Fills a serialized field by name, as a scene file would. If the name is wrong, GetField
    /// returns null and the call throws NullReferenceException.
    /// </summary>
    static void Set(object component, string field, object value) => component.GetType().GetField(field, Serialized).SetValue(component, value);

    public Level()
    {
        // CameraShake's Awake stores this as its rest position, so it must be set before Awake is
        // sent below.
        camera.transform.localPosition = new Vector3(0f, 0f, -10f);
        camera.AddComponent<CameraShake>();
        // Only RedVolume starts active. The order Red, Green, Blue, White is what the two Set
        // calls below rely on.
        for (int i = 1; i < volumes.Length; i++) volumes[i].SetActive(false);
        MaskVolumeManager volumeManager = new GameObject("Mask Volumes").AddComponent<MaskVolumeManager>();
        // The range copies the first three volumes into a new array and leaves White for its own
        // field.
        Set(volumeManager, "colorMaskVolumes", volumes[..3]);
        Set(volumeManager, "whiteMaskVolume", volumes[3]);
        Set(pedestal, "maskNameNeeded", "RedMask");
        Set(pedestal, "visualMask", visualMask);
        door.AddComponent<SpriteRenderer>();
        MultiMaskDoor doorScript = door.AddComponent<MultiMaskDoor>();
        Set(doorScript, "nextLevelName", "Level 2");
        // Each Sprite field gets a sprite named after that field, so DoorSprite tells which field
        // the door is showing.
        foreach (FieldInfo field in typeof(MultiMaskDoor).GetFields(Serialized))
            if (field.FieldType == typeof(Sprite)) field.SetValue(doorScript, new Sprite { name = field.Name });
        player.AddComponent<Player>();
        player.AddComponent<Collider2D>();

        // Every Awake is sent before any Start, so a Start can use an Instance that another object
        // set in its Awake.
        GameObject[] scene = { menu.gameObject, camera, volumeManager.gameObject, pedestal.gameObject, door, player };
        foreach (GameObject gameObject in scene) gameObject.SendMessage("Awake");
        foreach (GameObject gameObject in scene) gameObject.SendMessage("Start");
    }

    public string DoorSprite => door.GetComponent<SpriteRenderer>().sprite.name;
    public string HeldItem => player.GetComponent<Player>().GetHeldItemName();

    // The player walks in carrying an object of that name, or nothing.
    public GameObject WalkIntoDoor(string heldItem)
    {
        GameObject item = heldItem == null ? null : new GameObject(heldItem);
        Set(player.GetComponent<Player>(), "heldItem", item);
        // The collider goes to the door's trigger method as its one argument.
        door.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        return item;
    }
}
