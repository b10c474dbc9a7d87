using System;
using System.Linq.Expressions;
using Common;

namespace Infrastructure.Core
{
    /// <summary>
    /// 系统配置页基类: each page loads its values from a SysConfigParam and writes them back.
    /// </summary>
    public abstract class ConfigModelBase : NotificationObject
    {
        private bool _isVisible = true;

        /// <summary>
        /// 是否显示; a hidden page is not saved.
        /// </summary>
        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                if (_isVisible == value)
                {
                    return;
                }
                _isVisible = value;
                OnPropertyChanged(() => IsVisible);
            }
        }

        /// <summary>
        /// 从配置加载
        /// </summary>
        public virtual void Init(SysConfigParam sysConfig)
        {
        }

        /// <summary>
        /// 写回配置
        /// </summary>
        public virtual void SaveToSystemSetting(SysConfigParam sysConfig)
        {
        }

        /// <summary>
        /// 保存前的检查; false stops the save.
        /// </summary>
        public virtual bool SaveApply()
        {
            return true;
        }

        protected void DoNotify<T>(Expression<Func<T>> property)
        {
            OnPropertyChanged(property);
        }
    }
}
