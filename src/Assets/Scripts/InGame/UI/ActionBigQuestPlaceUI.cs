/*
 * Quest panel with one completed row and five active rows. Init sets the title in Russian, or
 * English when that language is selected, and passes the controller to every row. ShowActiveQuest
 * fills the first empty active row. ShowCompletedQuest clears matching active rows, moves the rest
 * upward and puts the quest in the completed row. Show and Hide act only when the state changes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

using IxradexFramework;

public class ActionBigQuestPlaceUI : MonoBehaviour
{
    public SubstrateUI Substrate = null;

    public Text TitleBackTxt = null;   // draw back gray text
    public Text TitleTxt = null;       // draw text
    
    public ActionBigQuestRowUI RowCompleted1 = null;
    
    public ActionBigQuestRowUI RowActive1 = null;
    public ActionBigQuestRowUI RowActive2 = null;
    public ActionBigQuestRowUI RowActive3 = null;
    public ActionBigQuestRowUI RowActive4 = null;
    public ActionBigQuestRowUI RowActive5 = null;

    /// <summary>
    /// Public setter: changing it directly makes Show or Hide skip their work.
    /// </summary>
    public bool IsShowed { get; set; }

    private LevelContoller _controller = null;
    
    public void Init(LevelContoller controller)
    {
        _controller = controller;
        
        string text = "ЗАДАЧИ";
        if (RenlatiaLife.Language == GameLanguages.English) {
            text = "QUESTS";
        }
        TitleBackTxt.text = text;
        TitleTxt.text = text;
        
        RowCompleted1.Init(_controller);
        
        RowActive1.Init(_controller);
        RowActive2.Init(_controller);
        RowActive3.Init(_controller);
        RowActive4.Init(_controller);
        RowActive5.Init(_controller);
    }

    public void ShowCompletedQuest(short questNum)
    {
        // Negative quest numbers are ignored entirely and never reach the completed row.
        if (questNum >= 0) {
            bool needSort = false;
            // Every row is checked, even after one returns true.
            if (RowActive1.HideRowIfQuest(questNum)) {
                needSort = true;
            }
            if (RowActive2.HideRowIfQuest(questNum)) {
                needSort = true;
            }
            if (RowActive3.HideRowIfQuest(questNum)) {
                needSort = true;
            }
            if (RowActive4.HideRowIfQuest(questNum)) {
                needSort = true;
            }
            if (RowActive5.HideRowIfQuest(questNum)) {
                needSort = true;
            }
            
            // to not one row must be adopted
            if (needSort) {
                SortActiveRows();
            }
            
            // completed row may be emty
            RowCompleted1.ShowRow(questNum);
        }
    }
    
    /// <summary>
    /// When all five rows are taken, the quest is dropped without notice.
    /// </summary>
    public void ShowActiveQuest(short questNum)
    {
        // get first emty
        ActionBigQuestRowUI row = GetEmptyActiveRow();
        if (row == null) {
            return; // there is no place to add?
        }
        
        row.ShowRow(questNum);
    }

    private ActionBigQuestRowUI GetEmptyActiveRow()
    {
        if (RowActive1.IsEmptyRow()) {
            return RowActive1;
        }
        if (RowActive2.IsEmptyRow()) {
            return RowActive2;
        }
        if (RowActive3.IsEmptyRow()) {
            return RowActive3;
        }
        if (RowActive4.IsEmptyRow()) {
            return RowActive4;
        }
        if (RowActive5.IsEmptyRow()) {
            return RowActive5;
        }
        
        // there is no empty
        return null;
    }

    /// <summary>
    /// Each row gets weight 0 if filled and 1 if empty; OrderBy is stable, so filled quests keep
    /// their order and move up. Rows [A, empty, C, empty, E] become [A, C, E, empty, empty].
    /// </summary>
    private void SortActiveRows()
    {
        // make orders list
        List<TaskBigQuestOrder> orders = new List<TaskBigQuestOrder>();
        orders.Add(new TaskBigQuestOrder(RowActive1.IsEmptyRow() ? 1 : 0, RowActive1.GetQuestNum()));
        orders.Add(new TaskBigQuestOrder(RowActive2.IsEmptyRow() ? 1 : 0, RowActive2.GetQuestNum()));
        orders.Add(new TaskBigQuestOrder(RowActive3.IsEmptyRow() ? 1 : 0, RowActive3.GetQuestNum()));
        orders.Add(new TaskBigQuestOrder(RowActive4.IsEmptyRow() ? 1 : 0, RowActive4.GetQuestNum()));
        orders.Add(new TaskBigQuestOrder(RowActive5.IsEmptyRow() ? 1 : 0, RowActive5.GetQuestNum()));
        
        // sort by weight
        orders = orders.OrderBy(o => o.Weight).ToList();
        
        // apply changes
        for (int i = 1; i <= orders.Count(); i++) {
            ActionBigQuestRowUI row = null;
            switch (i) {
            case 1: row = RowActive1; break;
            case 2: row = RowActive2; break;
            case 3: row = RowActive3; break;
            case 4: row = RowActive4; break;
            case 5: row = RowActive5; break;
            }
            
            if (row == null) {
                break;
            }
            
            TaskBigQuestOrder order = orders[i - 1];
            if (order.QuestNum >= 0) {
                row.ShowRow(order.QuestNum);
            }
            else {
                row.HideRow();
            }
        }
    }
    
    public void Show()
    {
        // Repeated calls return here, so Substrate.Show runs once per hide-and-show cycle.
        if (IsShowed) {
            return;
        }
        
        IsShowed = true;
        
        Substrate.Show();
        gameObject.SetActive(true);
    }
    
    public void Hide()
    {
        if (!IsShowed) {
            return;
        }
        
        IsShowed = false;
        
        Substrate.Hide();
        gameObject.SetActive(false);
    }
}
