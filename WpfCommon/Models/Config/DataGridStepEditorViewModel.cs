namespace WpfCommon.Models.Config
{
    /// <summary>
    /// 工步编辑器列行; the step page only holds a list of this type.
    /// </summary>
    public class DataGridStepEditorViewModel
    {
    }
}
