// The MatchBeauty scene as its scene file would hold it: three levels (Hair, Bag, Shoes), each with
// two customers and that slot's items on the desk, the level buttons and the victory particles.
// Art is blank placeholders.
using System.Collections.Generic;
using System.Linq;
using EPOOutline;
using MatchBeauty;
using UnityEngine;
using UnityEngine.UI;
using static Scene;

public static class MatchBeautyScene
{
    /// <summary>
    /// An item's MoveObject masks select by layer: 1 &lt;&lt; 8 = 256 for items and 1 &lt;&lt; 9 =
    /// 512 for customers.
    /// </summary>
    private const int ItemLayer = 8;
    private const int CustomerLayer = 9;

    /// <summary>
    /// Each level: its slot, the characters its two customers want, and the characters whose
    /// items lie on the desk.
    /// </summary>
    private static readonly (LevelName level, ClothPartName part, CharacterName[] wanted, CharacterName[] onDesk)[] Levels =
    {
        (LevelName.Hair, ClothPartName.Hair, new[] { CharacterName.BeachGirl, CharacterName.Nurse }, new[] { CharacterName.BeachGirl, CharacterName.Nurse, CharacterName.SportGirl }),
        (LevelName.Bag, ClothPartName.Bag, new[] { CharacterName.NightGirl, CharacterName.Hostess }, new[] { CharacterName.NightGirl, CharacterName.Hostess, CharacterName.BusinessGirl }),
        (LevelName.Shoes, ClothPartName.Shoes, new[] { CharacterName.SportGirl, CharacterName.BusinessGirl }, new[] { CharacterName.SportGirl, CharacterName.BusinessGirl, CharacterName.BeachGirl }),
    };

    public static void Build()
    {
        var camera = Make("Main Camera", null, new Vector3(0, 0, -10));
        camera.tag = "MainCamera";
        camera.Add<Camera>();

        var levels = new List<Level>();
        var customers = new List<Customer>();
        var items = new List<WearableItem>();
        foreach (var (levelName, part, wanted, onDesk) in Levels)
        {
            var level = Make($"{levelName}Level");
            levels.Add(level.Add<Level>(("LevelName", levelName), ("LevelObjects", new List<LevelObject>())));
            for (int i = 0; i < wanted.Length; i++)
                customers.Add(MakeCustomer($"{levelName}Customer{i + 1}", level.transform, new Vector3(-3 + 6 * i, 1, 5), part, wanted[i], onDesk));
            for (int i = 0; i < onDesk.Length; i++)
                items.Add(Item(onDesk[i], part, level.transform, new Vector3(-2 + 2 * i, -3, 2)));
        }

        var canvas = Make("Canvas").transform;
        var victory = Make("Victory");
        // The buttons are handed over in level order: Hair, Bag, Shoes.
        Make("GameManager").Add<GameManager>(("m_hairLevel", LevelButton("HairButton", canvas)), ("m_bagLevel", LevelButton("BagButton", canvas)),
            ("m_shoesLevel", LevelButton("ShoesButton", canvas)),
            ("m_wearableItemManager", Make("WearableItemManager").Add<WearableItemManager>(("m_wearableItems", items))),
            ("m_moveObjectManager", Make("MoveObjectManager").Add<MoveObjectManager>()),
            ("m_levelManager", Make("LevelManager").Add<LevelManager>(("m_levels", levels))),
            ("m_customers", customers),
            ("m_particleSystems", new List<ParticleSystem> { Make("VictoryLeft", victory.transform).Add<ParticleSystem>(), Make("VictoryRight", victory.transform).Add<ParticleSystem>() }),
            ("m_cursorIcon", new Texture2D { name = "Cursor" }));
    }

    /// <summary>
    /// Shoes set the body's blend shape to a height of their own.
    /// </summary>
    public static float ShoeHeight(CharacterName character)
    {
        return 20 + 10 * (int)character;
    }

    private static Button LevelButton(string name, Transform canvas)
    {
        var button = Make(name, canvas);
        // The label is the name without "Button": "HairButton" shows "Hair".
        button.Add<Text>(("text", name.Replace("Button", "")));
        return button.Add<Button>();
    }

    /// <summary>
    /// A customer with a cloth part for each character whose items lie on its level's desk; each
    /// part's mesh is hidden until it is worn.
    /// </summary>
    private static Customer MakeCustomer(string name, Transform level, Vector3 position, ClothPartName part, CharacterName wanted, CharacterName[] onDesk)
    {
        var customer = Make(name, level, position);
        customer.layer = CustomerLayer;
        // Hair sits 1.5 above the customer, a Bag 0.9 to the right, and anything else (Shoes) 0.9
        // below.
        var slot = part == ClothPartName.Hair ? new Vector3(0, 1.5f, 0) : part == ClothPartName.Bag ? new Vector3(0.9f, 0, 0) : new Vector3(0, -0.9f, 0);
        var customerDatas = onDesk.Select(character =>
        {
            // Every desk character's part goes in the same slot, with its mesh hidden and its
            // collider disabled.
            var clothPart = Make($"{character}_{part}", customer.transform, slot);
            var mesh = Make($"{character}_{part}_Mesh", clothPart.transform);
            mesh.SetActive(false);
            return new CustomerData
            {
                CharacterName = character,
                ClothDatas = new List<ClothPart>
                {
                    clothPart.Add<ClothPart>(("CharacterName", character), ("ClothPartName", part), ("ClothPartGameObject", new List<GameObject> { mesh }),
                        ("BoxCollider", clothPart.Add<BoxCollider>(("size", new Vector3(1.2f, 0.8f, 0.5f)), ("enabled", false)))),
                },
            };
        }).ToList();

        return customer.Add<Customer>(("m_costumerDatas", customerDatas),
            ("m_highlighter", customer.Add<Highlighter>(("outlinable", customer.Add<Outlinable>()))),
            ("m_animator", customer.Add<Animator>()),
            ("m_skinnedMeshRenderer", customer.Add<SkinnedMeshRenderer>(("sharedMesh", new Mesh { name = "Body", blendShapeCount = 1 }))),
            ("m_particle", customer.Add<Particle>(("happyParticle", new List<ParticleSystem> { Make("HappyParticle", customer.transform).Add<ParticleSystem>() }),
                ("sadParticle", new List<ParticleSystem> { Make("AngryParticle", customer.transform).Add<ParticleSystem>() }))),
            ("BoxCollider", customer.Add<BoxCollider>(("size", new Vector3(2, 4, 1)))),
            ("CharacterNameWithBlendShapeValue", new CharacterNameWithBlendShapeValue { CharacterName = wanted, BlendShapeValue = ShoeHeight(wanted) }),
            ("ClothPartName", part));
    }

    /// <summary>
    /// An item on the desk: its collider child (tagged ClothPart) is what the mouse drags, and it
    /// moves the item.
    /// </summary>
    private static WearableItem Item(CharacterName character, ClothPartName part, Transform level, Vector3 position)
    {
        var item = Make($"{character}{part}", level, position);
        var grab = Make("Grab", item.transform);
        // The grab collider is on the item layer, and customers are on the customer layer. This
        // lets the take-off mask hit only items and the put-on mask hit only customers.
        grab.layer = ItemLayer;
        grab.tag = "ClothPart";
        var collider = grab.Add<BoxCollider>(("size", new Vector3(1, 1, 0.5f)));
        var moveObject = grab.Add<MoveObject>(("m_boxCollider", collider), ("m_layerMaskTakeOff", (LayerMask)(1 << ItemLayer)), ("m_layerMaskPutOn", (LayerMask)(1 << CustomerLayer)));
        return item.Add<WearableItem>(("m_characterName", character), ("m_clothPartName", part), ("m_moveObject", moveObject), ("BoxCollider", collider),
            ("m_object", Make("Model", item.transform)), ("blendShapeValue", part == ClothPartName.Shoes ? ShoeHeight(character) : 0f));
    }
}
