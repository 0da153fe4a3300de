/*
 * Plays the DressForWork scene through the host's tap, key, click and wait commands and checks its
 * rules from the level set-up to the final totals. Each test loads the scene afresh, so Load must
 * come before any Find or Run. The Player and AI properties look the walkers up again on every
 * use. The timings in the tests follow from the walkers covering 5 units in the first 2.5 s, which
 * is 2 units a second. The judgement, creator and platform layout tests call the components
 * directly instead of playing up to them.
 */
using System.Collections.Generic;
using System.Linq;
using Cinemachine;
using DressForWork;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DressForWorkTests : SceneTest
{
    // The walkers reach each platform's trigger 2.75 s + 5 s a platform after the start, and the
    // finish 24.25 s after it.
    private static readonly string[] s_parts = { "Hair", "UpperBody", "LowerBody", "Shoes" };

    private static Player Player => Find<Player>("Player");
    private static AI AI => Find<AI>("AI");

    /// <summary>
    /// Reads the named part of one of the walker's prebuilt characters. It uses activeInHierarchy,
    /// so a part under a hidden character counts as not shown.
    /// </summary>
    private static bool Shown(string walker, CharacterName character, string bodyPart)
    {
        return Find($"{walker}/Characters/{character}/{bodyPart}").activeInHierarchy;
    }

    [Fact]
    public void LevelSetUpLoadsTheLevelAndWaitsForTheStart()
    {
        Load("DressForWork", 1);

        Assert.Equal("Lawyer", Find<Text>("Objective").text);
        var followCamera = Find<CinemachineVirtualCamera>("FollowCamera");
        // Before the start, the follow camera already tracks the player and outranks the judgement
        // camera by priority 1 to 0.
        Assert.Same(Player.transform, followCamera.Follow);
        Assert.Equal(1, followCamera.Priority);
        Assert.Equal(0, Find<CinemachineVirtualCamera>("JudgmentCamera").Priority);

        var prompt = Find<CanvasGroup>("TapToStart");
        // Two readings 0.4 s apart catch the prompt's fade: above 0.5 at first, then lower.
        // Meanwhile the player must not have moved.
        Run("wait 0.4");
        float rising = prompt.alpha;
        Run("wait 0.4");
        Assert.True(rising > 0.5f && prompt.alpha < rising, $"{rising} then {prompt.alpha}");
        Assert.Equal(0f, Player.transform.position.z);
        Assert.False(Find("Objective").activeSelf);
    }

    [Theory]
    [InlineData("tap")]
    [InlineData("key Space")]
    public void StartSetsBothWalkingAndShowsTheObjective(string start)
    {
        Load("DressForWork");

        // Both start commands must work. 2.5 s at 2 units a second puts both walkers at z 5,
        // compared to 0 decimal places.
        Run(start, "wait 2.5");

        Assert.Equal(5f, Player.transform.position.z, 0);
        Assert.Equal(5f, AI.transform.position.z, 0);
        Assert.True(Player.Animator.GetBool("Walk"));
        Assert.True(AI.Animator.GetBool("Walk"));
        Assert.Equal(1f, Find<CanvasGroup>("Objective").alpha, 1);
        Assert.Equal(1f, Find<CanvasGroup>("Indicator").alpha, 1);
        Assert.False(Find("TapToStart").activeSelf);
    }

    [Fact]
    public void PlayerDressesFromThePlatformsIconsUntilTimeRunsOutOrThePlatformEnds()
    {
        Load("DressForWork");
        // Stretching the upper body platform's time to 10 s means that leaving the platform, not
        // the timer, ends its countdown.
        Find<PlatformArea>("UpperBodyPlatform").ChooseTime = 10;

        // At 2.5 s the walkers are still short of the hair platform. At 3.0 s they have been on it
        // for 0.25 s and its countdown is up.
        Run("tap", "wait 2.5");
        Assert.False(Find("CountDown").activeSelf);
        Run("wait 0.5");
        Assert.True(Find("CountDown").activeSelf);
        // On the hair platform the icons come in Hostes, Nurse, Lawyer order, so Icon2 dresses
        // Nurse hair below.
        Assert.Equal(new[] { "Hostes_Hair_Icon", "Nurse_Hair_Icon", "Lawyer_Hair_Icon" },
            new[] { "Icon1", "Icon2", "Icon3" }.Select(x => Find<Image>($"CountDown/{x}").sprite.name));

        Run("click Icon2");
        Assert.True(Shown("Player", CharacterName.Nurse, "Hair"));
        Assert.True(Find<ParticleSystem>("Player/HairPoint/Smoke").isPlaying);
        // A second choice on the same platform replaces the first: the Nurse hair hides and
        // SelectedHair follows the last click.
        Run("click Icon1");
        Assert.True(Shown("Player", CharacterName.Hostes, "Hair"));
        Assert.False(Shown("Player", CharacterName.Nurse, "Hair"));
        Assert.Equal(CharacterName.Hostes, Player.SelectedHair.CharacterTypeName);

        // Time runs out on the hair platform (3 s) before the platform ends.
        Run("wait 3.5");
        Assert.False(Find("CountDown").activeSelf);

        // The upper body platform's 10 s outlast it: leaving it hides the countdown.
        Run("wait 5");
        // At 11.5 s the walkers are on the upper body platform, entered at 7.75 s, and its
        // countdown shows again with Hostes first.
        Assert.True(Find("CountDown").activeSelf);
        Assert.Equal("Hostes_UpperBody_Icon", Find<Image>("CountDown/Icon1").sprite.name);
        Run("click Icon3");
        // The upper body choice shows under the character's Chest slot.
        Assert.True(Shown("Player", CharacterName.Lawyer, "Chest"));
        // Left at 12.25 s, faded out by 12.5 s, before the next platform at 12.75 s.
        Run("wait 1");
        Assert.False(Find("CountDown").activeSelf);
    }

    [Fact]
    public void PlatformLeftWhileItsCountDownFadesInDoesNotEndTheNextOnesTime()
    {
        Load("DressForWork");
        // Calling the manager's entry and exit directly pins the times. Hair is entered at 0 s and
        // left at 0.1 s while its countdown still fades in, and upper body is entered at 0.6 s.
        var manager = Find<GameManager>("GameManager");

        manager.PlayerEnterToNewPlatform(Find<PlatformArea>("HairPlatform"));
        Run("wait 0.1");
        manager.PlayerExitFromPlatform(Find<PlatformArea>("HairPlatform"));
        Run("wait 0.5");
        manager.PlayerEnterToNewPlatform(Find<PlatformArea>("UpperBodyPlatform"));

        // The hair platform's 3 s would have run out 3.25 s after it was entered.
        Run("wait 3.1");
        // At 3.7 s a timer left over from the hair platform would already have hidden the
        // countdown. It must still be up and marked shown for the upper body platform.
        Assert.True(Find("CountDown").activeSelf);
        Assert.True(Find<CountDownUI>("CountDown").IsShown);
    }

    [Fact]
    public void AIDressesOnEachPlatformWithinItsChooseTime()
    {
        Load("DressForWork");

        // At 2.7 s the AI is just short of the hair platform, so it has chosen nothing. By 4.9 s,
        // 2.15 s after reaching it, its hair is picked and shown.
        Run("tap", "wait 2.7");
        Assert.Null(AI.SelectedHair);
        Run("wait 2.2");
        Assert.NotNull(AI.SelectedHair);
        Assert.True(AI.SelectedHair.gameObject.activeInHierarchy);

        // At 20.9 s the AI has passed the last platform, reached at 17.75 s. Each choice must be
        // shown and must belong to one of the AI's own characters.
        Run("wait 16");
        var chosen = new[] { AI.SelectedHair, AI.SelectedUpperBody, AI.SelectedLowerBody, AI.SelectedShoes };
        Assert.All(chosen, x => Assert.True(x.gameObject.activeInHierarchy));
        Assert.All(chosen, x => Assert.Contains(x.transform.parent.GetComponent<Character>(), AI.Characters));
    }

    [Fact]
    public void FinishJudgesBothThenShowsTheTotalsWithTheWinnerGreen()
    {
        Load("DressForWork");
        Run("tap");
        // Each round clicks Icon2 1.25 s after the walkers reach a platform, at 4, 9, 14 and 19 s,
        // then waits out the rest of the 5 s.
        foreach (var part in s_parts)
        {
            Run("wait 4", "click Icon2", "wait 1");
        }

        // At 28 s, past the finish, the player is stopped and the AI has its stop flag set. The
        // HUD is hidden and the judgement camera has taken over.
        Run("wait 8");
        Assert.Equal(0f, Player.Animator.GetFloat("Movespeed"));
        Assert.True(AI.Animator.GetBool("StopWalk"));
        Assert.False(Find("Objective").activeSelf);
        Assert.False(Find("Indicator").activeSelf);
        Assert.Equal(1, Find<CinemachineVirtualCamera>("JudgmentCamera").Priority);

        var judge = Find<JudgementController>("JudgementController");
        var playerScores = judge.GetPlayerScore();
        // Picking Icon2 on every platform must earn at least 6 on each of the player's scores.
        Assert.True(playerScores.All(x => x >= 6), string.Join(",", playerScores));
        // The scores appear in turn: the player's at 38.5 s with its own camera, the AI's at 49 s
        // with its camera, and the totals at 58 s.
        Run("wait 10.5");
        AssertScoresShown(playerScores);
        Assert.Equal(1, Find<CinemachineVirtualCamera>("PlayerJudgmentCamera").Priority);
        Run("wait 10.5");
        AssertScoresShown(judge.GetAIScore());
        Assert.Equal(1, Find<CinemachineVirtualCamera>("AIJudgmentCamera").Priority);

        Run("wait 9");
        int playerTotal = playerScores.Sum(), aiTotal = judge.GetAIScore().Sum();
        Assert.Equal(playerTotal.ToString(), Find<TextMeshProUGUI>("PlayerTotal").text);
        Assert.Equal(aiTotal.ToString(), Find<TextMeshProUGUI>("AITotal").text);
        // With equal totals the comparison is false, so the AI's total is the one expected to turn
        // green.
        var winner = Find<Image>(playerTotal > aiTotal ? "PlayerTotal" : "AITotal").color;
        var loser = Find<Image>(playerTotal > aiTotal ? "AITotal" : "PlayerTotal").color;
        Assert.Equal((0f, 1f, 0f), (winner.r, winner.g, winner.b));
        Assert.Equal((1f, 0f, 0f), (loser.r, loser.g, loser.b));
    }

    /// <summary>
    /// Checks the three boxes of the judgement panel against the given scores. Green is present
    /// from 4 up and red below 7, so a 3 is red only, a 5 has both, and an 8 is green only.
    /// </summary>
    private static void AssertScoresShown(List<int> scores)
    {
        Assert.True(Find("Judgement").activeSelf);
        for (int i = 0; i < 3; i++)
        {
            Assert.Equal(scores[i].ToString(), Find<Text>($"Score{i + 1}").text);
            Assert.Equal(1f, Find<CanvasGroup>($"Score{i + 1}").alpha);
            var colour = Find<Image>($"Score{i + 1}").color;
            Assert.Equal((scores[i] >= 4, scores[i] < 7), (colour.g > 0, colour.r > 0));
        }
    }

    [Fact]
    public void JudgeScoresMatchesNoMatchesAndNothingChosen()
    {
        Load("DressForWork");
        foreach (ClothPartName part in System.Enum.GetValues(typeof(ClothPartName)))
            Player.ChangeClothPartByCharacterName(CharacterName.Nurse, part);
        // The AI wears two parts, neither of them Nurse, and leaves the rest unchosen. The player
        // wears Nurse on every part to match the Nurse objective.
        AI.ChangeClothPartByCharacterName(CharacterName.Hostes, ClothPartName.UpperBody);
        AI.ChangeClothPartByCharacterName(CharacterName.Lawyer, ClothPartName.Hair);
        var level = new LevelDataWithObjective { ObjectiveCharacter = CharacterName.Nurse };
        var judge = Find<JudgementController>("JudgementController");

        judge.Initialize(level, Player, AI);

        // Matches score within a range, 7 to 8 or 6 to 8 rather than a fixed value. The AI's
        // mismatched and missing parts score between 0 and 5, and its total is the plain sum.
        var player = judge.GetPlayerScore();
        Assert.InRange(player[0], 7, 8);
        Assert.InRange(player[1], 7, 8);
        Assert.InRange(player[2], 6, 8);
        var ai = judge.GetAIScore();
        Assert.InRange(ai[0], 1, 5);
        Assert.Equal(0, ai[1]);
        Assert.Equal(1, ai[2]);
        Assert.Equal(ai.Sum(), judge.GetAITotalScore());
    }

    [Fact]
    public void JudgeDrawsEachScoreApartSoEqualChoicesNeedNotTie()
    {
        Load("DressForWork");
        foreach (ClothPartName part in System.Enum.GetValues(typeof(ClothPartName)))
        {
            Player.ChangeClothPartByCharacterName(CharacterName.Hostes, part);
            AI.ChangeClothPartByCharacterName(CharacterName.Hostes, part);
        }
        var level = new LevelDataWithObjective { ObjectiveCharacter = CharacterName.Nurse };
        var judge = Find<JudgementController>("JudgementController");

        // Both sides wear identical clothes, so any difference between their scores comes from the
        // judge's draw. At least 10 of the 20 runs must differ, and the 2 ms pause spaces the runs
        // apart in time.
        int apart = 0;
        for (int i = 0; i < 20; i++)
        {
            System.Threading.Thread.Sleep(2);
            judge.Initialize(level, Player, AI);
            if (!judge.GetPlayerScore().SequenceEqual(judge.GetAIScore())) apart++;
        }

        Assert.True(apart >= 10, $"{apart} of 20");
    }

    [Fact]
    public void CharactorCreatorBuildsEachCharactersPartsAndRestartFlattensThem()
    {
        // Builds a flat root of items named Character_Part for Nurse and Lawyer only, one per
        // ClothPartName. The creator's private transform field is then set through Scene.Set.
        var root = new GameObject("Root");
        foreach (var character in new[] { CharacterName.Nurse, CharacterName.Lawyer })
        {
            foreach (var part in System.Enum.GetValues<ClothPartName>())
            {
                var item = new GameObject($"{character}_{part}").AddComponent<ChangableItem>();
                item.transform.SetParent(root.transform);
                item.CharacterName = character;
                item.ClothPartName = part;
            }
        }
        var creator = root.AddComponent<CharactorCreator>();
        Scene.Set(creator, "m_characterTransform", root.transform);

        // The Lawyer character gets six slot children in a fixed order. Hostes has no items, so
        // its character is left with no children.
        creator.GenerateCharacter();

        var lawyer = Find<Character>("Root/Lawyer");
        Assert.Equal(CharacterName.Lawyer, lawyer.CharacterData.CharacterName);
        // The shoes land under the Foots slot, while the upper body item sits under Chest yet is
        // listed among HeadStuff's items.
        Assert.Equal(CharacterName.Lawyer, lawyer.CharacterData.Foots.CharacterTypeName);
        Assert.Same(Find("Root/Lawyer/Foots/Lawyer_Shoes"), lawyer.CharacterData.Foots.ChangableItems.Single().gameObject);
        Assert.Same(Find("Root/Lawyer/Chest/Lawyer_UpperBody"), lawyer.CharacterData.HeadStuff.ChangableItems.Single().gameObject);
        Assert.Equal(new[] { "Hair", "Head", "Neck", "Chest", "Hip", "Foots" }, lawyer.transform.m_children.Select(x => x.name));
        Assert.Empty(Find("Root/Hostes").transform.m_children);

        // RestartCharacter puts every item back directly under the root, undoing the grouping.
        creator.RestartCharacter();

        Assert.All(root.transform.GetComponentsInChildren<ChangableItem>(), x => Assert.Same(root.transform, x.transform.parent));
    }

    [Fact]
    public void PlatformLayoutAndBillboardIcon()
    {
        Load("DressForWork");
        var platform = Find<PlatformArea>("HairPlatform");
        // A length of 6 sizes the collider and the ground along z. The billboard is placed 2 up
        // and half the length, 3, back from the platform's origin, and the AI's hair platform
        // billboard lands at world (3, 2, 6).
        platform.PlatformLength = 6;

        platform.InitialPlatform();

        Assert.Equal(6f, platform.ColliderArea.BoxCollider.size.z);
        Assert.Equal(6f, platform.Ground.localScale.z);
        Assert.Equal(new Vector3(0, 2, -3), platform.BillboardObject.transform.localPosition);
        Assert.Equal(new Vector3(3, 2, 6), Find("AIHairPlatform/Billboard").transform.position);

        var billboard = platform.BillboardObject;
        var material = billboard.MeshRenderer.sharedMaterial;
        var icon = new Texture { name = "Icon" };
        // An icon for the billboard's own platform is written into the material it already has.
        // Passing another platform gives the renderer a different material that holds the icon.
        billboard.SetIconTexture(icon, platform);
        Assert.Same(material, billboard.MeshRenderer.sharedMaterial);
        Assert.Same(icon, material.mainTexture);

        billboard.SetIconTexture(icon, Find<PlatformArea>("ShoesPlatform"));
        Assert.NotSame(material, billboard.MeshRenderer.sharedMaterial);
        Assert.Same(icon, billboard.MeshRenderer.sharedMaterial.mainTexture);
    }
}
