/*
 * Displays one row naming a big quest and records which quest number it shows, so callers can
 * find, replace or clear rows by quest. Init must run first, because ShowRow reads the stored
 * controller, and Init leaves the row hidden and empty.
 */
using UnityEngine;
using UnityEngine.UI;
using IxradexFramework;


public class ActionBigQuestRowUI : MonoBehaviour
{
    public Text TitleTxt;

    private LevelContoller _controller;
    /// <summary>
    /// -1 marks an empty row. IsEmptyRow treats any negative value as empty, and HideRow resets the
    /// field to -1.
    /// </summary>
    private short _currentQuestNum = -1;

    public void Init(LevelContoller contoller)
    {
        _controller = contoller;

        this.HideRow();
    }

    public short GetQuestNum()
    {
        return _currentQuestNum;
    }

    public bool IsEmptyRow()
    {
        return _currentQuestNum < 0;
    }

    public void ShowRow(short questNum)
    {
        var title = _controller.GetTaskBigQuestController().GetBigQuestData(questNum);

        TitleTxt.text = title;

        _currentQuestNum = questNum;
        gameObject.SetActive(true);
    }

    public void HideRow()
    {
        _currentQuestNum = -1;
        this.gameObject.SetActive(false);
    }

    public bool HideRowIfQuest(short questNum)
    {
        if(_currentQuestNum == questNum)
        {
            HideRow();
            return true;
        }
        return false;
    }

}
