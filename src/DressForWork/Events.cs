/*
 * Declares the delegate signatures for outfit changes, platform trigger relays and countdown
 * expiry.
 */
namespace DressForWork
{
    public class Events
    {
        public delegate void OnChangeClothPartPlayer(CharacterName characterName, ClothPartName clothPartName);
        public delegate void OnTrigerEvent(PlatformArea platformArea);
        public delegate void OnTimesUp();
    }
}
