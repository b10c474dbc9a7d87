namespace Common.Nda
{
    /// <summary>
    /// 打开的数据文件; the caller of the export dialog hands it in.
    /// </summary>
    public interface IBTSFile
    {
        bool Is9s();

        bool HasCustomAuxType(Unit.type type);
    }
}
