/*
 * Builds and reads the global save record: file version, new-game flag and full-game flag, written
 * as a fixed sequence of typed values mixed with random filler. LoadFromSaveData reads the
 * sequence back by position, so both methods must keep the same order and types. GameFull is taken
 * from the file only when the two stored integers sum to 193.
 */
using IxradexFramework.FileSystem;
using System.Collections.Generic;
using IxradexFramework.Helpers;
using System;
using UnityEngine;
using IxradexFramework;
using IxradexFramework.UI;
using System.Linq;
using UnityEngine.Analytics;

public class RenlatiaLifeGlobalData : FileManagedClass
{
    public int FileVersionLoaded;
    /// <summary>
    /// Each save writes this value, and LoadGame deletes any global file whose loaded version is
    /// lower.
    /// </summary>
    public int FileVersion = 13;

    public bool IsNewGame;
    public bool GameFull;

    public RenlatiaLifeGlobalData()
    {

    }    
    public override List<FileManagerData> ConvertToSaveData()
    {
        var arrDatas = new List<FileManagerData>();
        arrDatas.Add(new FileManagerData(FileManagerTypes.Int32, FileVersion));
        arrDatas.Add(new FileManagerData(FileManagerTypes.Boolean, IsNewGame));

        var f1 = MathHelpers.GetRandomNumber(4.11f, 44.71f);
        var f2 = MathHelpers.GetRandomNumber(4.11f, 44.71f);
        arrDatas.Add(new FileManagerData(FileManagerTypes.Single, f1));
        arrDatas.Add(new FileManagerData(FileManagerTypes.Single, f2));       

        var rn1 = MathHelpers.GetRandomNumber(10, 45);

        arrDatas.Add(new FileManagerData(FileManagerTypes.Int32, rn1));
        arrDatas.Add(new FileManagerData(FileManagerTypes.Boolean, GameFull));

        f1 = MathHelpers.GetRandomNumber(1.01f, 9.11f);
        arrDatas.Add(new FileManagerData(FileManagerTypes.Single, f1));


        // This value plus rn1 always equals 193; e.g. rn1 20 stores 173.
        arrDatas.Add(new FileManagerData(FileManagerTypes.Int32, 193 - rn1));


        return arrDatas;
    }

    public override void LoadFromSaveData(List<FileManagerData> datas)
    {
        int count = 0;
        FileVersionLoaded = (int)datas[count++].DataValue;
        IsNewGame = (bool)datas[count++].DataValue;

        var f1 = (float)datas[count++].DataValue;
        var f2 = (float)datas[count++].DataValue;

        int p1 = (int)datas[count++].DataValue;
        bool gameFull = (bool)datas[count++].DataValue;
        var f3 = (float)datas[count++].DataValue;
        int p2 = (int)datas[count++].DataValue;

        // If the pair does not sum to 193, GameFull keeps its current value instead of the stored
        // flag.
        if(p1 + p2 == 193)
        {
            GameFull = gameFull;
        }
    }
}
