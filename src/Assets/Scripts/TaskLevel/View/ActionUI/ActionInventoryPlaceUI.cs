/*
 * Shows one hero's inventory for the current world as a grid of cells that already exist in the
 * scene. Init collects every child of CellItemPlacer that has a cell component, in transform
 * order, and sets the localized title. InitInventOfHero then clears all cells and fills them from
 * the first one onward with the hero's valid items. Show and Hide switch the panel and its
 * substrate together, and IsShowed guards both.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using IxradexFramework;


public class ActionInventoryPlaceUI : MonoBehaviour
{
    public SubstrateUI Substrate;
    public Text TitleBackTxt;
    public Text TitleTxt;
    public GameObject CellItemPlacer;

    private List<ActionInventoryItemCellUI> _cellItemList = new List<ActionInventoryItemCellUI>();
    private int _totalCells;
    private LevelContoller _controller;
    private TaskController _taskController;
    public bool IsShowed { get; set; }

    public void Init(LevelContoller controller)
    {
        _controller = controller;
        _taskController = _controller.GetTaskController();

        // Any language other than English gets the Russian title.
        var title = RenlatiaLife.Language == GameLanguages.English ? "INVENTORY" : "ИНВЕНТАРЬ";

        TitleBackTxt.text = title;
        TitleTxt.text = title;


        // Children without the cell component are skipped, so cell indices count only the children
        // that have it.
        foreach (Transform table in CellItemPlacer.transform)
        {
            var p = table.GetComponent<ActionInventoryItemCellUI>();
            if (p != null)
            {
                _cellItemList.Add(p);
            }

        }

        _totalCells = _cellItemList.Count();
    }

    public void InitInventOfHero(UserStateData.HeroTypes heroType)
    {
        this.ClearTable();

        // Entries with a negative world number or item index are filtered out, so they take no
        // cell and leave no gap.
        var items = RenlatiaLife.UserState.GetInventory(_taskController.WorldNum(), heroType).Where(w => w.WorldNum >= 0 && w.ItemIndex >= 0);
        int cellInvent = 0;
        foreach (var item in items)
        {
            var picSprite = this._taskController.GetInventoryItemPic(item.ItemIndex);
            var title = this._taskController.GetInventoryItemTitle(item.ItemIndex);
            // Items beyond the last cell are dropped by PlaceItemInCell. For example, with 8 cells
            // the ninth item (index 8) is ignored.
            PlaceItemInCell(cellInvent, picSprite, title);
            cellInvent++;
        }
    }

    void ClearTable()
    {
        foreach (var item in _cellItemList)
        {
            item.ClearImage();
        }
    }

    void PlaceItemInCell(int cellIndex, Sprite picSprite, string title)
    {
        if (cellIndex < 0) return;
        if (cellIndex >= _totalCells) return;

        _cellItemList[cellIndex].SetImage(picSprite, title);
    }

    public void Show()
    {
        if (IsShowed) return;
        IsShowed = true;
        Substrate.Show();
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        
        if (!IsShowed) return;
        IsShowed = false;
        Substrate.Hide();
        gameObject.SetActive(false);
        
    }

}
