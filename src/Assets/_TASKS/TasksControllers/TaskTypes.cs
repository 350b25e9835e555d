/// <summary>
/// Kind of a task point: Dialog opens the dialog window, Action acts at once without a dialog,
/// Helper opens its dialog by itself.
/// </summary>
public enum TaskTypes
{
  /// <summary>
  /// TaskData saves these values as Int16, so renumbering them changes what saved progress loads
  /// as.
  /// </summary>
  Dialog = 0,
  Action = 1,
  Helper = 2
}
