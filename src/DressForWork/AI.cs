namespace DressForWork
{
    /// <summary>
    /// The AI's player: it wears and chooses parts as the player does.
    /// </summary>
    public class AI : Player
    {
    }
}
