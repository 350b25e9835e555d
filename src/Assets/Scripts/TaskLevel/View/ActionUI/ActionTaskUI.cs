/*
 * Task panel that shows the start button matching a task's type and hands the chosen action to the
 * level controller or the dialog UI. Show picks the dialog button for Dialog tasks and the action
 * button for Action tasks. For Helper tasks it shows neither button and starts the task at once
 * through TaskActonDo. TaskActonDialogDo then either finishes an Action task immediately and
 * passes the result to TaskActonEnd, or opens DialogUI for Dialog and Helper tasks.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using IxradexFramework;


public class ActionTaskUI : MonoBehaviour
{
    public ImageButtonUI StartActionBtn;
    public ImageButtonUI StartDialogBtn;
    public ActionTaskDialogUI DialogUI;

    private LevelContoller _controller;

    public bool IsShowed { get; set; }


    public void Init(LevelContoller controller)
    {
        _controller = controller;
        DialogUI.Init(controller);
    }

    public void Show(TaskModel taskModel)
    {
        if (IsShowed) return;
        IsShowed = true;

        if (taskModel.TaskType == TaskTypes.Dialog)
        {
            StartDialogBtn.gameObject.SetActive(true);
            StartActionBtn.gameObject.SetActive(false);
        }
        else if (taskModel.TaskType == TaskTypes.Action)
        {
            StartDialogBtn.gameObject.SetActive(false);
            StartActionBtn.gameObject.SetActive(true);
        }
        else if (taskModel.TaskType == TaskTypes.Helper)
        {
            StartDialogBtn.gameObject.SetActive(false);
            StartActionBtn.gameObject.SetActive(false);
        }

        // DialogUI is hidden on each Show. For Helper tasks, TaskActonDo runs only after the panel
        // is active.
        DialogUI.Hide();
        gameObject.SetActive(true);

        if (taskModel.TaskType == TaskTypes.Helper)
        {
            this.TaskActonDo();
        }
    }

    public void Hide()
    {

        if (!IsShowed) return;
        IsShowed = false;
        gameObject.SetActive(false);
    }


    public void TaskActonDo()
    {
        _controller.TaskActonDo();
    }

    public void TaskActonDialogDo(TaskModel taskModel, UserStateData.HeroTypes heroType)
    {
        // Both start buttons are hidden for every task type before the action runs.
        this.StartActionBtn.gameObject.SetActive(false);
        this.StartDialogBtn.gameObject.SetActive(false);

        if (taskModel.TaskType == TaskTypes.Action)
        {
            TaskDialogData taskData = _controller.GetTaskController().DoTaskDialog(taskModel, heroType);
            _controller.TaskActonEnd(taskData);
            Hide();
        }
        else if (taskModel.TaskType == TaskTypes.Dialog)
        {
            DialogUI.InitDialog(taskModel, heroType);
            DialogUI.Show();
        }
        else if (taskModel.TaskType == TaskTypes.Helper)
        {
            DialogUI.InitDialog(taskModel, heroType);
            DialogUI.Show();
        }
    }

}
