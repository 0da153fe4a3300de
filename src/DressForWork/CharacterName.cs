/*
 * Enumerations naming the characters, the clothing slots and the body parts. Members take default
 * values from zero, and Unity stores enum fields as numbers, so inserting or reordering members
 * changes what saved data means.
 */
using UnityEngine;

namespace  DressForWork
{
 
public enum CharacterName
{
    Hostes,
    Nurse,
    Lawyer,
}
    public enum ClothPartName
    {
        Hair,
        UpperBody,
        LowerBody,
        Shoes,
    }


    public enum BodyPartName
    {
        Hair,
        Head,
        Face,
        Neck,
        Chest,
        RShoulder,
        RArm,
        RForeArm,
        RHand,
        LShoulder,
        LArm,
        LForeArm,
        LHand,
        Hip,
        RTigh,
        RLeg,
        RFoot,
        LTigh,
        LLeg,
        LFoot,
        Hands,
        Foots,
        Body,
    }

}
