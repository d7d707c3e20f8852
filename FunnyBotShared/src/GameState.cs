/*
 * Game phases; each is sent as one byte, so member order fixes its wire value.
 */
namespace FunnyBotShared
{
    public enum GameState : byte
    {
        Waiting,
        Prompt,
        Vote,
        ReadMode,
        VoteResult,
        GameOver,
        GameResult,
        Intermission
    }
}
