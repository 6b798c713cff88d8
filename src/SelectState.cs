/// <summary>
/// 皮肤界面按钮状态
/// </summary>
public enum SelectState
{
    NullState,
    OkState,
    CancelState
}
