/*
 * Serializable structs whose fields Unity shows in the Inspector and saves. A
 * LevelDataWithObjective pairs one target character with a LevelData. That LevelData holds a list
 * of per-clothing-slot platform entries, and each entry carries per-character icons. CharacterData
 * groups one character's BodyPart references by slot.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public struct PlatformDataWithIcons
{
    [SerializeField] public DressForWork.ClothPartName ClothPartName;
    [SerializeField] public DressForWork.PlatformArea PlatformArea;
    /// <summary>
    /// Entries are matched by CharacterName, but nothing here stops a character from appearing
    /// twice or not at all, so lookups must handle both cases.
    /// </summary>
    [SerializeField] public List<ClothIcon> Icon;


}


[System.Serializable]
public struct ClothIcon
{
    [SerializeField] public DressForWork.CharacterName CharacterName;
    [SerializeField] public Sprite Sprite;
}

[System.Serializable]
public struct CharacterData
{
    [SerializeField] public DressForWork.CharacterName CharacterName;
    [SerializeField] public DressForWork.BodyPart Body;
    [SerializeField] public DressForWork.BodyPart Hair;
    [SerializeField] public DressForWork.BodyPart HeadStuff;
    [SerializeField] public DressForWork.BodyPart NeckStuff;
    [SerializeField] public DressForWork.BodyPart Chest;
    [SerializeField] public DressForWork.BodyPart Hip;
    [SerializeField] public DressForWork.BodyPart Foots;
    
    
}
[System.Serializable]
public struct CharacterIcon
{
    [SerializeField] public DressForWork.CharacterName CharacterName;
    [SerializeField] public Texture Texture;
}
[System.Serializable]
public struct LevelData
{
    /// <summary>
    /// Unity serializes this public field without SerializeField, just like the attributed fields
    /// elsewhere.
    /// </summary>
    public List<PlatformDataWithIcons> data;
}

[System.Serializable]
public struct LevelDataWithObjective
{
    [SerializeField] public DressForWork.CharacterName ObjectiveCharacter;
    [SerializeField] public LevelData LevelDatas;
}
