/// <summary>
/// Contract for types that expose one parameterless, result-less GameStart method.
/// </summary>
public interface IGameStart
{
    void GameStart();
}
