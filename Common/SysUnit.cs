namespace Common
{
    /// <summary>
    /// 系统单元配置; SysUnitChangedEvent hands on a copy taken before a save.
    /// </summary>
    public class SysUnit
    {
        public SysUnit Clone()
        {
            return ConfigSerializer.Clone(this);
        }
    }
}
