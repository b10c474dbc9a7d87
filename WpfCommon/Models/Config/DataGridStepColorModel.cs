/*
 * One row of the step colour grid: the step type it applies to, whether it is enabled, an optional
 * custom name, and foreground and background brushes. Each editable property raises
 * PropertyChanged only when the new value differs from the stored one.
 */
using System.Windows.Media;
using Common;
using Infrastructure.Core;

namespace WpfCommon.Models.Config
{
    /// <summary>
    /// 工步类型颜色行
    /// </summary>
    public class DataGridStepColorModel : NotificationObject
    {
        private bool _isChecked;
        private string _customName;
        private SolidColorBrush _foreColorBrush;
        private SolidColorBrush _backColorBrush;

        /// <summary>
        /// A plain property with no notification, so a change made after binding does not reach the
        /// view.
        /// </summary>
        public StepType.type StepType { get; set; }

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                if (_isChecked == value)
                {
                    return;
                }
                _isChecked = value;
                OnPropertyChanged(() => IsChecked);
            }
        }

        /// <summary>
        /// 自定义名称
        /// </summary>
        public string CustomName
        {
            get { return _customName; }
            set
            {
                // Names compare by value, so an identical string leaves bindings untouched.
                if (_customName == value)
                {
                    return;
                }
                _customName = value;
                OnPropertyChanged(() => CustomName);
            }
        }

        public SolidColorBrush ForeColorBrush
        {
            get { return _foreColorBrush; }
            set
            {
                // Brushes compare by reference: a new SolidColorBrush of the same colour still
                // counts as a change and notifies.
                if (_foreColorBrush == value)
                {
                    return;
                }
                _foreColorBrush = value;
                OnPropertyChanged(() => ForeColorBrush);
            }
        }

        public SolidColorBrush BackColorBrush
        {
            get { return _backColorBrush; }
            set
            {
                if (_backColorBrush == value)
                {
                    return;
                }
                _backColorBrush = value;
                OnPropertyChanged(() => BackColorBrush);
            }
        }
    }
}
