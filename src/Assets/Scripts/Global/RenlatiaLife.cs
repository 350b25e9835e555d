/*
 * Holds the game's global state in static properties and routes app-level events to it. Init
 * builds the global data, the GameLife screen driver and default user, task and quest objects,
 * then loads the saved files and reads the language, sound and control settings from PlayerPrefs.
 * Each saved object goes to its own file through FileManager, one object per list. The global
 * file's version decides whether the other files are read at all. Purchase, rating and screen
 * methods read and change this shared state, Update and OnGUI forward each frame to GameLife, and
 * Init must run before the rest, since they use the objects it creates.
 */
using System.Collections.Generic;
using UnityEngine;
using IxradexFramework;
using IxradexFramework.Audio;
using IxradexFramework.FileSystem;
using IxradexFramework.Graphic;
using IxradexFramework.Helpers;
using System;
using IxradexFramework.UI;
using UnityEngine.Purchasing;
using UnityEngine.Analytics;

public static class RenlatiaLife
{
    public static bool GameOnRun { get; private set; }

    public static RenlatiaLifeGlobalData GlobalData { get; private set; }
    
    public static GameLife GameLife { get; private set; }
    public static UserStateData UserState { get; private set; }
    public static RenlatiaBigQuests UserQuests { get; private set; }
    public static TaskData Tasks { get; private set; }
    public static GameLanguages Language { get; private set; }
    public static bool SoundEnabled { get; private set; }
    public static bool MusicEnabled { get; private set; }
    public static ControlTypes ControlType { get; private set; }

    public static bool GameIsFullCache = false;

    /// <summary>
    /// Set only at the end of Init, so a later Init call returns at once without reloading files or
    /// re-reading settings.
    /// </summary>
    private static bool _inited;

    public static void Init()
    {
        if (_inited)
        {
            return;
        }

        GameOnRun = true;
        // GlobalData is always replaced here, unlike the objects below, which are created only
        // while still null; LoadGame needs it to exist as the target of the global file.
        GlobalData = new RenlatiaLifeGlobalData();        

        if (GameLife == null)
        {
            GameLife = new GameLife();
            GameLife.Init("Images/LoadingScreen");
        }

        if (UserState == null)
        {
            UserState = UserStateData.DefaultUser();
        }
        if (Tasks == null)
        {
            Tasks = new TaskData();
        }
        if (UserQuests == null)
        {
            UserQuests = new RenlatiaBigQuests();
        }

        // Loading comes after the defaults exist, because LoadGame fills these objects in place;
        // the settings calls below read PlayerPrefs and do not depend on the files.
        LoadGame();

        InitLanguage();
        InitSound();
        InitControls();

        _inited = true;
    }    

    public static void ScreenInit(Action onBackPress)
    {
        GameLife.ScreenInit(onBackPress);
    }

    public static void GameNotInRun()
    {
        GameOnRun = false;
    }

    public static void ResetGame()
    {
        // Replaces user, task and quest data with fresh defaults and writes all files, so the old
        // progress on disk is overwritten; GlobalData is kept, with IsNewGame cleared by SaveGame.
        ResetGameDataToDefault();

        SaveGame();
    }

    /// <summary>
    /// После загрузки файлов должны быть инициализированы объекты классов UserState, Tasks
    /// </summary>    
    private static void ResetGameDataToDefault()
    {
        UserState = UserStateData.DefaultUser();
        Tasks = new TaskData();
        UserQuests = new RenlatiaBigQuests();
    }

    public static string GetString(string strEn, string strRu)
    {
        // Any language other than Russian, including an integer cast from PlayerPrefs that matches
        // no enum member, gets the English string.
        return Language == GameLanguages.Russian ? strRu : strEn;
    }

    public static void PlayStory(int storyNum)
    {
        UserState.PlayStory(storyNum);
    }

    #region Purchase methods
    /// <summary>
    /// Set by InitPurchaseCallbacks; each may stay null, and the handlers below call them only when
    /// set.
    /// </summary>
    private static Action _onBuy10Lives;
    private static Action<string> _onBuy10LivesFail;
    private static Action<string> _onBuyRestoreFail;

    public static void InitPurchaseCallbacks(Action onBuy10Lives, Action<string> onBuy10LivesFail, Action<string> onBuyRestoreFail)
    {
        _onBuy10Lives = onBuy10Lives;
        _onBuy10LivesFail = onBuy10LivesFail;
        _onBuyRestoreFail = onBuyRestoreFail;
    }

    public static void OnBuy10Lives()
    {
        // The unlock is saved before analytics and the UI callback run, so it is already on disk
        // if either of them throws.
        OnBuyLives(10);

        // Amount and currency are fixed values here, not read from the store.
        Analytics.Transaction("full game", 0.99m, "USD");
        Analytics.CustomEvent("full game");

        if (_onBuy10Lives != null)
        {
            _onBuy10Lives();
        }
    }

    public static void OnBuy10LivesFail(string errMsg)
    {
        if (_onBuy10LivesFail != null)
        {
            _onBuy10LivesFail(errMsg);
        }
    }

    public static void OnBuyRestoreFail(string errMsg)
    {
        if (_onBuyRestoreFail != null)
        {
            _onBuyRestoreFail(errMsg);
        }
    }

    public static void OnBuyLives(int livesCount)
    {
        // Goes through SaveGame, so all four files are written and IsNewGame is cleared as well.
        GlobalData.GameFull = true;
        SaveGame();
    }
    #endregion

    #region Load/Save game
    public static void LoadGame()
    {
        // When called from Init, GlobalData is new, so FileVersionLoaded is 0 unless the global
        // file sets it.
        string globalFileName = "gld.zld";
        var list = new List<FileManagedClass>();
        list.Add(GlobalData);
        FileManager.Load(globalFileName, list);

        // An older global file, e.g. version 12 against the current 13, is deleted and rewritten
        // at the current version; the return skips the other three files, so those objects keep
        // what they held, which in Init are fresh defaults.
        if (GlobalData.FileVersionLoaded < GlobalData.FileVersion)
        {
            FileManager.Delete(globalFileName);
            SaveGlobalOnly();
            return;
        }

        // Fresh objects before each load mean values a file does not set start from defaults
        // rather than from whatever was in memory.
        ResetGameDataToDefault();

        string stateFileName = "sl.zld";
        list = new List<FileManagedClass>();
        list.Add(UserState);
        FileManager.Load(stateFileName, list);

        string taskFileName = "tsk.zld";
        list = new List<FileManagedClass>();
        list.Add(Tasks);
        FileManager.Load(taskFileName, list);

        string bigEventsFileName = "beq.zld";
        list = new List<FileManagedClass>();
        list.Add(UserQuests);
        FileManager.Load(bigEventsFileName, list);
    }

    public static void SaveGame()
    {
        // Cleared before writing, so the global file saved here always records false.
        GlobalData.IsNewGame = false;

        SaveGlobalOnly();
        SaveUserStateOnly();
        SaveUserQuestsOnly();
        // Each object has its own file, so one can be rewritten alone with the matching
        // Save...Only method.
        SaveTaskWorldOnly(1);
    }

    public static void SaveGlobalOnly()
    {
        string globalFileName = "gld.zld";
        var list = new List<FileManagedClass>();
        list.Add(GlobalData);
        FileManager.Save(globalFileName, list);
    }

    public static void SaveTaskWorldOnly(int worldNum, bool notSaveIfNotRealeased = false)
    {
        // With the flag set nothing is written; the default false always writes the task file.
        if (notSaveIfNotRealeased)
        {
            return;
        }

        string taskFileName = "tsk.zld";
        var list = new List<FileManagedClass>();
        list.Add(Tasks);
        FileManager.Save(taskFileName, list);
    }

    public static void SaveUserStateOnly()
    {
        string stateFileName = "sl.zld";
        var list = new List<FileManagedClass>();
        list.Add(UserState);
        FileManager.Save(stateFileName, list);
    }

    public static void SaveUserQuestsOnly()
    {
        string bigEventsFileName = "beq.zld";
        var list = new List<FileManagedClass>();
        list.Add(UserQuests);
        FileManager.Save(bigEventsFileName, list);
    }
    #endregion

    #region Settings
    private static void InitLanguage()
    {
        Language = GameLanguages.English;

        // -1 is returned when no language was stored, and only values above 0 count as a saved
        // choice; otherwise Russian, Ukrainian and Belarusian system languages map to Russian and
        // all others to English.
        var valLng = PlayerPrefs.GetInt("Lng", -1);

        if (valLng > 0)
        {
            Language = (GameLanguages)valLng;
        }
        else
        if (Application.systemLanguage == SystemLanguage.Russian ||
            Application.systemLanguage == SystemLanguage.Ukrainian ||
            Application.systemLanguage == SystemLanguage.Belarusian)
        {
            Language = GameLanguages.Russian;
        }
        else
        {
            Language = GameLanguages.English;
        }
    }

    public static void SetLanguage(GameLanguages language)
    {
        Language = language;
        // Stored under the key InitLanguage reads, so on the next launch this choice overrides the
        // system language, provided its numeric value is above 0.
        PlayerPrefs.SetInt("Lng", (int)Language);
    }

    private static void InitControls()
    {
        // Uses Dynamic (1) when nothing is stored under the key that SetControls writes.
        var value = PlayerPrefs.GetInt("Ctrlt", (int)ControlTypes.Dynamic);
        ControlType = (ControlTypes)value;
    }

    public static void SetControls(ControlTypes controlType)
    {
        ControlType = controlType;
        PlayerPrefs.SetInt("Ctrlt", (int)ControlType);
    }

    private static void InitSound()
    {
        SoundEnabled = true;
        var sndValue = PlayerPrefs.GetInt("Snd", 1);
        // Only a stored 1 enables sound; a missing key reads as 1, and 0 or any other value
        // disables it.
        SoundEnabled = (sndValue == 1);
        SetAudioSound();

        MusicEnabled = true;
        var mscValue = PlayerPrefs.GetInt("Msc", 1);
        MusicEnabled = (mscValue == 1);
        SetMusicSound();
    }

    public static void SetSound(bool enabled)
    {
        SoundEnabled = enabled;
        PlayerPrefs.SetInt("Snd", SoundEnabled ? 1 : 0);
        SetAudioSound();
    }

    private static void SetAudioSound()
    {
        // Muting goes through Unity's global listener volume, which silences all audio heard
        // through the listener.
        AudioListener.volume = SoundEnabled ? 1.0f : 0.0f;
    }

    public static void SetMusic(bool enabled)
    {
        MusicEnabled = enabled;
        PlayerPrefs.SetInt("Msc", MusicEnabled ? 1 : 0);
        SetMusicSound();
    }

    private static void SetMusicSound()
    {
    }
    #endregion

    #region Rate us
    private static bool _rateStatus;
    private static bool _rateYes;

    public static bool GetIsRate()
    {
        // True only after SetGameAsRate has stored 1; the default -1 means not rated.
        var rate = PlayerPrefs.GetInt("RateUs", -1);

        return rate > 0;
    }

    public static void SetGameAsRate()
    {
        PlayerPrefs.SetInt("RateUs", 1);
    }

    public static bool GetRateStatus()
    {
        // The old value is returned before the flag is set, so the first call in a session gives
        // false and every later call gives true.
        bool rate = _rateStatus;
        _rateStatus = true;

        return rate;
    }

    /// <summary>
    /// So large that the first RateLastLevelNumOnMap call returns false unless WorldNum exceeds
    /// 99999, and only records the current world.
    /// </summary>
    private static int _rateLastLevelOnMap = 99999;

    public static bool RateLastLevelNumOnMap()
    {
        // Once RateShowed has run, this always returns false for the session and stops updating
        // the recorded world.
        if(_rateYes)
        {
            return false;
        }

        int lastRate = _rateLastLevelOnMap;

        _rateLastLevelOnMap = UserState.WorldNum;

        // True only when the world number rose since the previous call: last 2, now 3 gives true,
        // and a second call at 3 gives false.
        return lastRate < UserState.WorldNum;        
    }

    public static void RateShowed()
    {
        _rateYes = true;
    }
    #endregion

    #region Screen control
    public static void GoToMenu()
    {
        GameLife.GoToScreen(0);
    }

    public static void GoToStory()
    {
        // Screen 1 is shown when the user is in a story or has finished the game; InStory is
        // cleared and saved first, so the flag on disk is already false before the screen changes.
        if (UserState.InStory || UserState.IsGameCompleted())
        {
            UserState.InStory = false;
            SaveUserStateOnly();

            GameLife.GoToScreen(1);
        }
        else
        {
            GoToLevel();
        }
    }

    public static void GoToLevel()
    {
        // The event reports the world one-based, so WorldNum 0 is sent as world 1.
        Analytics.CustomEvent("Start world", new Dictionary<string, object>{{"world", UserState.WorldNum + 1}});

        GameLife.GoToScreen(2);
    }

    #endregion

    #region Update/Draw
    public static void OnScreenLoaded()
    {
        GameLife.OnScreenLoaded();
    }

    public static void Update()
    {
        // Unity's frame time in seconds is passed on, so GameLife advances by real elapsed time.
        float elapsed = Time.deltaTime;

        GameLife.Update(elapsed);
    }

    public static void OnGUI()
    {
        GameLife.OnGUI();
    }
    #endregion


    #region Controllers
    /// <summary>
    /// Stored in PlayerPrefs as these integers, so renumbering them would change what saved
    /// settings mean.
    /// </summary>
    public enum ControlTypes
    {
        Dynamic = 1,
        Stopper = 2
    }
    #endregion
}
