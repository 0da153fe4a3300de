/*
 * Plays the MatchBeauty scene by pressing, moving and releasing the mouse at fixed screen points,
 * and checks how desk items dress the customers and set their mood. Each level button shows one
 * level with three desk items and two customers. The right item finishes a customer, while a wrong
 * one makes them angry and stays on until replaced or taken off. Anything dropped elsewhere
 * returns to the desk, and victory waits for both customers to be finished. The creator and
 * animation event tests call the components directly.
 */
using System.Linq;
using EPOOutline;
using MatchBeauty;
using UnityEngine;
using Xunit;

public class MatchBeautyTests : SceneTest
{
    // Screen points of the scene: the desk's three places, the two customers, the hair each wears,
    // and a point above them all.
    private static readonly (int, int) s_desk1 = (760, 240), s_desk2 = (960, 240), s_desk3 = (1160, 240);
    private static readonly (int, int) s_customer1 = (660, 640), s_customer2 = (1260, 640);
    private static readonly (int, int) s_hairOnCustomer2 = (1260, 790), s_nowhere = (960, 1000);

    private static bool Worn(string customer, string part)
    {
        // A part counts as worn when its mesh object is itself active, whatever its parents.
        return Find($"{customer}/{part}/{part}_Mesh").activeSelf;
    }

    private static void AssertOnDesk(WearableItem item)
    {
        // Being back on the desk means sitting at the recorded desk position with the item's model
        // showing again.
        Assert.Equal(item.onDeskPosition, item.transform.position);
        Assert.True(Find($"{item.name}/Model").activeSelf);
    }

    [Fact]
    public void SetUpRecordsDeskPositionsAndCollectsEveryDraggableItem()
    {
        Load("MatchBeauty");
        var items = Object.FindObjectsOfType<WearableItem>();
        // Three levels of three items each give nine. Every item records its starting place as its
        // desk position, and the bag also keeps its collider size.
        Assert.Equal(9, items.Length);
        Assert.All(items, x => Assert.Equal(x.transform.position, x.onDeskPosition));
        Assert.Equal(new Vector3(1, 1, 0.5f), Find<WearableItem>("BagLevel/NightGirlBag").onDeskColliderSize);

        // Pressing on the middle hair item, NurseHair, disables the MoveObject of the other eight
        // so only one item can be dragged. Releasing enables them all again.
        Run("click HairButton", "mouse 960 240", "press");
        Assert.Equal(new[] { "NurseHair" }, items.Where(x => x.MoveObject.enabled).Select(x => x.name));

        Run("release");
        Assert.All(items, x => Assert.True(x.MoveObject.enabled));
    }

    [Theory]
    [InlineData("HairButton", "HairLevel")]
    [InlineData("BagButton", "BagLevel")]
    [InlineData("ShoesButton", "ShoesLevel")]
    public void LevelButtonShowsItsLevelAndCountsItsCustomers(string button, string level)
    {
        Load("MatchBeauty");

        // Clicking shoes first checks that switching levels hides the level shown before.
        Run("click ShoesButton", $"click {button}");

        Assert.Equal(new[] { level }, new[] { "HairLevel", "BagLevel", "ShoesLevel" }.Where(x => Find(x).activeSelf));
        // Desk place 1 to customer 1 and place 2 to customer 2 are the right pairs in each level,
        // so both customers finish and victory plays.
        Drag(s_desk1, s_customer1);
        Drag(s_desk2, s_customer2);
        Assert.True(Find<ParticleSystem>("VictoryLeft").isPlaying);
    }

    [Fact]
    public void DroppedItemShowsOnTheCustomerWhoIsHappyWithTheObjectivesCharacterOnly()
    {
        Load("MatchBeauty");
        Run("click HairButton");
        var customer1 = Find<Customer>("HairCustomer1");
        var customer2 = Find<Customer>("HairCustomer2");

        // Hovering the held item over a customer outlines that customer only.
        Run("mouse 760 240", "press", "mouse 700 500", "mouse 660 640");
        Assert.True(Find<Outlinable>("HairCustomer1").enabled);
        Assert.False(Find<Outlinable>("HairCustomer2").enabled);
        Run("release");

        Assert.True(Worn("HairCustomer1", "BeachGirl_Hair"));
        Assert.True(customer1.GetComponent<Animator>().GetBool("Happy"));
        Assert.True(Find<ParticleSystem>("HairCustomer1/HappyParticle").isPlaying);
        Assert.True(customer1.IsFinished);
        Assert.False(customer1.GetComponent<BoxCollider>().enabled);
        Assert.False(Find<Outlinable>("HairCustomer1").enabled);
        var beachGirlHair = Find<WearableItem>("BeachGirlHair");
        // A right choice locks both sides: the item's collider and the customer's are turned off
        // and the outline is cleared.
        Assert.True(beachGirlHair.MoveObject.IsRightChoose);
        Assert.False(beachGirlHair.BoxCollider.enabled);

        // A wrong item is worn all the same, but it makes the customer angry and leaves them
        // unfinished.
        Drag(s_desk3, s_customer2);
        Assert.True(Worn("HairCustomer2", "SportGirl_Hair"));
        Assert.True(customer2.GetComponent<Animator>().GetBool("Angry"));
        Assert.False(customer2.IsFinished);

        // The right item replaces the wrong one, which goes back to the desk.
        Drag(s_desk2, s_customer2);
        Assert.True(Worn("HairCustomer2", "Nurse_Hair"));
        Assert.False(Worn("HairCustomer2", "SportGirl_Hair"));
        AssertOnDesk(Find<WearableItem>("SportGirlHair"));
        Assert.Equal((true, false), (customer2.GetComponent<Animator>().GetBool("Happy"), customer2.GetComponent<Animator>().GetBool("Angry")));
    }

    [Fact]
    public void ShoesSetTheBodysBlendShape()
    {
        Load("MatchBeauty");
        Run("click ShoesButton");

        Drag(s_desk3, s_customer1);
        // The body's blend shape 0 takes the height for the worn shoes' character. Changing shoes
        // sets it for the new pair and sends the old pair back to the desk.
        Assert.Equal(MatchBeautyScene.ShoeHeight(CharacterName.BeachGirl), Find<SkinnedMeshRenderer>("ShoesCustomer1").GetBlendShapeWeight(0));

        Drag(s_desk1, s_customer1);
        Assert.Equal(MatchBeautyScene.ShoeHeight(CharacterName.SportGirl), Find<SkinnedMeshRenderer>("ShoesCustomer1").GetBlendShapeWeight(0));
        AssertOnDesk(Find<WearableItem>("BeachGirlShoes"));
    }

    [Fact]
    public void ItemDroppedOnNoCustomerGoesBackToTheDesk()
    {
        Load("MatchBeauty");
        Run("click BagButton");

        // Passing over customer 1 lights its outline, but releasing at a point above everything
        // sends the bag back and clears the outline.
        Drag(s_desk2, s_customer1, s_nowhere);

        AssertOnDesk(Find<WearableItem>("HostessBag"));
        Assert.False(Find<Outlinable>("BagCustomer1").enabled);
        Assert.Null(Find<Customer>("BagCustomer1").SelectedBag);
    }

    [Fact]
    public void WrongItemTakenOffIsHiddenAndBackOnTheDesk()
    {
        Load("MatchBeauty");
        Run("click HairButton");
        Drag(s_desk3, s_customer2);
        var customer2 = Find<Customer>("HairCustomer2");
        Assert.NotNull(customer2.SelectedHair);
        // The customer wears a bag as well, which stays on when the hair comes off.
        customer2.CustomerDatas.Add(Find<Customer>("BagCustomer1").CustomerDatas[0]);
        // The bag is put on through the game manager directly, not by a drag.
        GameManager.Instance.PutWearableObjectToCustomer(customer2, Find<WearableItem>("NightGirlBag"));

        // Pressing on the worn hair and moving off hides it as soon as the drag starts. Releasing
        // away from the customers clears only the hair and leaves the bag on.
        Run($"mouse {s_hairOnCustomer2.Item1} {s_hairOnCustomer2.Item2}", "press", "mouse 1200 500");
        Assert.False(Worn("HairCustomer2", "SportGirl_Hair"));
        Run("mouse 1160 300", "release");

        Assert.Null(customer2.SelectedHair);
        Assert.NotNull(customer2.SelectedBag);
        AssertOnDesk(Find<WearableItem>("SportGirlHair"));
        // The extra bag entry does not stop the right hair from finishing the customer.
        Drag(s_desk2, s_customer2);
        Assert.True(customer2.IsFinished);
    }

    [Fact]
    public void VictoryPlaysOnceEveryCountedCustomerIsFinished()
    {
        Load("MatchBeauty");
        Run("click HairButton");

        Drag(s_desk1, s_customer1);
        Drag(s_desk3, s_customer2);
        // One finished customer and one angry customer are not enough for victory.
        Assert.False(Find<ParticleSystem>("VictoryLeft").isPlaying);

        Drag(s_desk2, s_customer2);
        Assert.True(Find<ParticleSystem>("VictoryLeft").isPlaying);
        Assert.True(Find<ParticleSystem>("VictoryRight").isPlaying);
    }

    [Fact]
    public void CharacterCreatorFillsEverySlotAndRestartFlattensThem()
    {
        var root = new GameObject("Root");
        foreach (var name in new[] { "Nurse_Bag", "Nurse_Hair", "Hostess_Bag" })
        {
            new GameObject(name).AddComponent<ClothPart>().transform.SetParent(root.transform);
        }
        var creator = root.AddComponent<CharacterCreator>();
        Scene.Set(creator, "m_characterTransform", root.transform);

        creator.GenerateCharacter();

        // Each item's character and part come from its name. Hostess_Bag therefore goes to a
        // Hostess character, not to the Nurse.
        var nurse = Find<Character>("Root/Nurse");
        Assert.Equal(CharacterName.Nurse, nurse.CharacterName);
        Assert.Contains(Find<ClothPart>("Root/Nurse_Bag"), nurse.Bag);
        Assert.Contains(Find<ClothPart>("Root/Nurse_Hair"), nurse.Hair);
        Assert.All(nurse.Bag, x => Assert.Equal((CharacterName.Nurse, ClothPartName.Bag), (x.CharacterName, x.ClothPartName)));
        Assert.DoesNotContain(Find<ClothPart>("Root/Hostess_Bag"), nurse.Bag);
        Assert.Contains(Find<ClothPart>("Root/Hostess_Bag"), Find<Character>("Root/Hostess").Bag);

        creator.RestartCharacter();

        Assert.All(root.transform.GetComponentsInChildren<ClothPart>(), x => Assert.Same(root.transform, x.transform.parent));
    }

    [Fact]
    public void AnimationEventsEndTheMoodAndSetTheBlendShape()
    {
        Load("MatchBeauty");
        Run("click HairButton");
        Drag(s_desk1, s_customer1);
        Drag(s_desk3, s_customer2);
        var customer1 = Find<Customer>("HairCustomer1");
        var customer2 = Find<Customer>("HairCustomer2");

        // These animation event handlers clear the mood flag and stop its particle. SetBlendShape
        // writes weight 0 directly.
        customer1.FinishedHappyAnimation();
        customer2.FinishedAngryAnimation();
        customer2.SetBlendShape(35);

        Assert.False(customer1.GetComponent<Animator>().GetBool("Happy"));
        Assert.False(Find<ParticleSystem>("HairCustomer1/HappyParticle").isPlaying);
        Assert.False(customer2.GetComponent<Animator>().GetBool("Angry"));
        Assert.False(Find<ParticleSystem>("HairCustomer2/AngryParticle").isPlaying);
        Assert.Equal(35f, customer2.GetComponent<SkinnedMeshRenderer>().GetBlendShapeWeight(0));
    }
}
