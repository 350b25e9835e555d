/*
 * Runs a task dialog as a series of message steps, alternating between two boards so the previous
 * message floats out while the next one appears. InitDialog resets the state and fetches the
 * dialog data from the task controller. After that, each TaskActonDialogEnd call either advances
 * one step or, after the last step, ends the dialog. The public On... methods change the shared
 * state: an animation counter that blocks input, and the final hand-off of the dialog data to the
 * controller. Init must run before InitDialog, since it stores the controller and passes this
 * object to both boards.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;


public class ActionTaskDialogUI : MonoBehaviour
{
    public ActionTaskDialogMsgBoardUI Board1;
    public ActionTaskDialogMsgBoardUI Board2;
    public ImageButtonUI NextBtn;

    private ActionTaskDialogMsgBoardUI _currentDialogBoard;

    private LevelContoller _controller;

    private TaskModel _taskModel;
    private int _stepInCurrentTask;
    private TaskDialogData _dialogData;
    /// <summary>
    /// Number of animations in progress; TaskActonDialogEnd ignores input while it is above zero.
    /// </summary>
    private int _animCount = 0;

    /// <summary>
    /// Tracks which board shows the current step; it flips on every step so the two boards take
    /// turns.
    /// </summary>
    private bool _isCurrentBoardOne = true;
    private bool _isEndBtn = true;
    private bool _hided = true;

    public bool IsShowed { get; set; }


    public void Init(LevelContoller controller)
    {
        _controller = controller;

        Board1.PreInit(this);
        Board2.PreInit(this);

        NextBtn.UpdateLanguage();
    }

    public void InitDialog(TaskModel taskModel, UserStateData.HeroTypes heroType)
    {
        _hided = true;
        _taskModel = taskModel;
        _stepInCurrentTask = 0;
        _animCount = 0;
        
        Board1.DialogJustHide();
        Board2.DialogJustHide();

        _currentDialogBoard = Board1;
        _isCurrentBoardOne = true;
        _isEndBtn = true;

        // The data must be fetched before UpdateDialogStatuses, which reads its messages for step
        // 0.
        _dialogData = _controller.GetTaskController().DoTaskDialog(_taskModel, heroType);

        UpdateDialogStatuses();
    }

    /// <summary>
    /// Floats out the board holding the old message, then switches to the other board for the next
    /// step; steps 0, 1 and 2 go to Board1, Board2 and Board1.
    /// </summary>
    void NextTaskStep()
    {
        _stepInCurrentTask++;
        _currentDialogBoard.DialogFloat();

        if (_isCurrentBoardOne)
        {
            _currentDialogBoard = Board2;
        }
        else
        {
            _currentDialogBoard = Board1;
        }

        _isCurrentBoardOne = !_isCurrentBoardOne;

        UpdateDialogStatuses();
    }

    void UpdateDialogStatuses()
    {
        var curStep = _stepInCurrentTask;

        // Messages are matched by their DialogStep value, not by list position.
        var currentMsg = _dialogData.DialogMsgs.FirstOrDefault(f => f.DialogStep == curStep);
        // For example, with messages for steps 0, 1 and 2, steps 0 and 1 leave this false and step
        // 2 sets it true.
        _isEndBtn = false;

        //Если нет сообщения со следующим шагом, то завершить диалог
        var isEnd = !_dialogData.DialogMsgs.Any(f => f.DialogStep == curStep + 1);
        if (isEnd)
        {
            _isEndBtn = true;
        }

        var percData = _controller.GetTaskController().GetPercData(currentMsg.PercIndexForTalk);
        if (percData == null) Debug.Log("В 'TaskController' не передан объект с данными (имя, иконка) для Персонажа с Индексом: " + currentMsg.PercIndexForTalk);

        //Скрыть существующее окно, выставить параметры для нового
        if (_currentDialogBoard.gameObject.activeSelf) _currentDialogBoard.DialogHide();

        _currentDialogBoard.Init(percData.PercName, currentMsg.Message, percData.Pic);

        //Вывести новое
        _currentDialogBoard.gameObject.SetActive(true);


        // A negative speaker index marks a hero; that bubble takes its side and position from the
        // message, while other speakers share the dialog-wide values.
        bool isShowHeroesBubble = percData.PercIndex < 0;

        //Запросить у контроллера для позиции пузыря
        bool lookRight = isShowHeroesBubble ? currentMsg.BubbleLookToRight : _dialogData.BubbleLookToRight;
        Vector3 pos = isShowHeroesBubble ? currentMsg.BubbleHeroes : _dialogData.BubblePerces;
        _controller.BubbleShow(isShowHeroesBubble, lookRight, pos);
    }

    /// <summary>
    /// Clicks do nothing while the panel is hidden or an animation runs. When the current step is
    /// the last one, an active board gets DialogFloatEnd; if no board is active, the dialog ends at
    /// once.
    /// </summary>
    public void TaskActonDialogEnd()
    {
        if (!IsShowed) return;
        if (_animCount > 0) return;

        _controller.BubbleHide();

        if (!_isEndBtn)
        {

            this.NextTaskStep();
            return;
        }

        _hided = true;
        if (_currentDialogBoard.gameObject.activeSelf)
        {
            _currentDialogBoard.DialogFloatEnd();
        }
        else
        {
            this.OnDialogEnd();
        }

    }

    public void OnDialogEnd()
    {
        // The data goes to the controller before the field is cleared.
        _controller.TaskActonEnd(this._dialogData);
        _dialogData = null;
        Hide();
    }


    public void OnDialogCanInteraction()
    {
        _hided = false;
    }

    public void OnIncreaseAnimationCount()
    {
        _animCount++;
    }

    public void OnDecreaseAnimationCount()
    {
        _animCount--;
    }



    /// <summary>
    /// Show and Hide are guarded by IsShowed, so repeated calls have no further effect.
    /// </summary>
    public void Show()
    {
        if (IsShowed) return;
        IsShowed = true;
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        if (!IsShowed) return;
        IsShowed = false;
        gameObject.SetActive(false);
    }

}
