namespace IxradexFramework
{
    /// <summary>
    /// Language of the game's texts. Both values are above 0: RenlatiaLife keeps a language saved
    /// in PlayerPrefs only when its value is above 0.
    /// </summary>
    public enum GameLanguages
    {
        Russian = 1,
        English = 2
    }
}
