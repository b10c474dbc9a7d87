/*
 * Holds eight configuration sections for the settings window and moves values between them and the
 * shared system configuration. Import reads an XML file into a configuration object and hands it
 * to every section through InitSystemConfigView. Save and Export go the other way:
 * SaveNewestSystemConfig lets each visible section write into a configuration object. Save writes
 * into RuntimeData.SysConfig, persists it, raises the change events and closes the window with OK,
 * while Export writes into a clone and saves that to the chosen file. Failures in these three
 * actions are logged and not rethrown.
 */
using BTSBusinessControls.Views;
using Infrastructure.Core;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Common;

namespace BTSBusinessControls.ViewModels
{
    /// <summary>
    /// 系统配置窗体ViewModel
    /// </summary>
    public class WinConfigPlatformViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Each section field starts with its own instance, so the getters return a usable object
        /// unless a setter is later given null.
        /// </summary>
        private ChannelConfigModel _channelConfigModel = new ChannelConfigModel();        // 通道配置
        private BaseConfigModel _baseConfigModel = new BaseConfigModel();                 // 基本配置
        private DataGettingConfigModel _dataGettingConfigModel = new DataGettingConfigModel();// 数据采集
        private DisplayConfigModel _displayConfigModel = new DisplayConfigModel();        // 显示配置
        private StepConfigModel _stepConfigModel = new StepConfigModel();                 // 标准步序设置
        private SysUnitConfigModel _sysUnitConfigModel = new SysUnitConfigModel();        // 系统单元配置
        private UcDAToolConfigViewModel _daToolConfig = new UcDAToolConfigViewModel();     // DA工装配置
        private BeepConfigModel   _beepConfigModel = new BeepConfigModel();               // 蜂鸣器配置

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every section setter follows the same pattern. object.Equals returns early when the
        /// value is the same reference or equal by an override, so no notification is raised.
        /// Otherwise the setter raises SaveConfigCmd before its own name, so a binding re-reads
        /// that property and gets a new RelayCommand, because the property builds one on every
        /// read.
        /// </summary>
        public ChannelConfigModel ChannelConfigModel
        {
            get => _channelConfigModel;
            set
            {
                if (Equals(_channelConfigModel, value))
                {
                    return;
                }
                _channelConfigModel = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(SaveConfigCmd)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ChannelConfigModel)));
            }
        }
        public BaseConfigModel BaseConfigModel
        {
            get => _baseConfigModel;
            set
            {
                if (Equals(_baseConfigModel, value))
                {
                    return;
                }
                _baseConfigModel = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(SaveConfigCmd)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(BaseConfigModel)));
            }
        }
        public DataGettingConfigModel DataGettingConfigModel
        {
            get => _dataGettingConfigModel;
            set
            {
                if (Equals(_dataGettingConfigModel, value))
                {
                    return;
                }
                _dataGettingConfigModel = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(SaveConfigCmd)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(DataGettingConfigModel)));
            }
        }
        /// <summary>
        /// Unlike the other section setters, this one raises only its own name, so SaveConfigCmd
        /// bindings are not refreshed when the display section is replaced.
        /// </summary>
        public DisplayConfigModel DisplayConfigModel
        {
            get => _displayConfigModel;
            set
            {
                if (Equals(_displayConfigModel, value))
                {
                    return;
                }
                _displayConfigModel = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(DisplayConfigModel)));
            }
        }
        public StepConfigModel StepConfigModel
        {
            get => _stepConfigModel;
            set
            {
                if (Equals(_stepConfigModel, value))
                {
                    return;
                }
                _stepConfigModel = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(SaveConfigCmd)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(StepConfigModel)));
            }
        }
        public SysUnitConfigModel SysUnitConfigModel
        {
            get => _sysUnitConfigModel;
            set
            {
                if (Equals(_sysUnitConfigModel, value))
                {
                    return;
                }
                _sysUnitConfigModel = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(SaveConfigCmd)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(SysUnitConfigModel)));
            }
        }
        /// <summary>
        /// This section is a view model rather than a model, and its IsVisible is read below
        /// without a comparison to true.
        /// </summary>
        public UcDAToolConfigViewModel DAToolConfig
        {
            get => _daToolConfig;
            set
            {
                if (Equals(_daToolConfig, value))
                {
                    return;
                }
                _daToolConfig = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(SaveConfigCmd)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(DAToolConfig)));
            }
        }
        public BeepConfigModel BeepConfigModel
        {
            get => _beepConfigModel;
            set
            {
                if (Equals(_beepConfigModel, value))
                {
                    return;
                }
                _beepConfigModel = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(SaveConfigCmd)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(BeepConfigModel)));
            }
        }
        /// <summary>
        /// 保存配置命令
        /// </summary>
        public ICommand SaveConfigCmd => new RelayCommand(SaveConfig, null);
        /// <summary>
        /// 导入配置命令
        /// </summary>
        public ICommand ImportConfigCmd => new RelayCommand(ImportConfig, null);
        /// <summary>
        /// 导出配置命令
        /// </summary>
        public ICommand ExportConfigCmd => new RelayCommand(ExportConfig, null);

        /// <summary>
        /// 保存配置
        /// </summary>
        private void SaveConfig()
        {
            try
            {
                // The snapshot is taken before the sections write, so SysUnitChangedEvent handlers
                // receive the system unit as it stood before this save.
                var oldSysunit = RuntimeData.SysConfig.SysUnit.Clone();
                // 默认保存所有的系统参数
                SaveNewestSystemConfig(RuntimeData.SysConfig);
                // The parameterless overload runs only after the sections have written into
                // RuntimeData.SysConfig. Calling it earlier would persist the old values.
                SysconfigInit.SaveConfig();
                // Subscribers see the general configuration change first and the system unit
                // change second, with the values already saved.
                RuntimeData.SysConfigChangedEvent?.Invoke();
                // 这里是系统单元变化事件
                RuntimeData.SysUnitChangedEvent?.Invoke(oldSysunit);
                // Result is set before Close, so code that reads it after the window closes sees
                // OK. If any earlier step throws, this is skipped and the window stays open.
                WinConfigPlatform.Instance.Result = MessageBoxResult.OK;
                WinConfigPlatform.Instance.Close();
            }
            catch (Exception ex)
            {
                // The full exception text, stack trace included, goes to the log; the user is
                // given no message here.
                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// 导入配置
        /// </summary>
        private void ImportConfig()
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                // The filter offers only .xml files, using the same pattern as both its label and
                // its mask.
                openFileDialog.Filter = "*.xml|*.xml";
                // ShowDialog returns a nullable bool, so both false (cancel) and null leave the
                // current section values untouched.
                if (openFileDialog.ShowDialog() != true)
                {
                    return;
                }
                // The sections show the imported values; they are kept only when Save runs.
                InitSystemConfigView(SysconfigInit.LoadConfig(openFileDialog.FileName));
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// 导出配置
        /// </summary>
        private void ExportConfig()
        {
            try
            {
                // Export uses the same filter as import, so an exported file can be chosen again
                // on import.
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "*.xml|*.xml";
                if (saveFileDialog.ShowDialog() != true)
                {
                    return;
                }
                // The sections write into a copy, so RuntimeData.SysConfig stays as it was.
                SysConfigParam sysConfig = RuntimeData.SysConfig.Clone();
                // Only visible sections overwrite the clone. A hidden section's part of the
                // exported file keeps the value currently in RuntimeData.SysConfig.
                SaveNewestSystemConfig(sysConfig);
                // This overload takes the object and path explicitly, unlike the one Save uses.
                SysconfigInit.SaveConfig(sysConfig, saveFileDialog.FileName);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 保存系统配置
        /// </summary>
        /// <param name="sysConfig"></param>
        private void SaveNewestSystemConfig(SysConfigParam sysConfig)
        {
            // This is shared by Save and Export. Each visible section copies its edited values
            // into sysConfig, and a hidden section leaves its part unchanged. The sections are
            // asked in a fixed order, from the base settings through to the buzzer, and the method
            // does nothing else.
            if (BaseConfigModel.IsVisible == true)
            {
                BaseConfigModel.SaveToSystemSetting(sysConfig);
            }
            if (ChannelConfigModel.IsVisible == true)
            {
                ChannelConfigModel.SaveToSystemSetting(sysConfig);
            }
            if (DataGettingConfigModel.IsVisible == true)
            {
                DataGettingConfigModel.SaveToSystemSetting(sysConfig);
            }
            if (DisplayConfigModel.IsVisible == true)
            {
                DisplayConfigModel.SaveToSystemSetting(sysConfig);
            }
            if (StepConfigModel.IsVisible == true)
            {
                StepConfigModel.SaveToSystemSetting(sysConfig);
            }
            if (SysUnitConfigModel.IsVisible == true)
            {
                SysUnitConfigModel.SaveToSystemSetting(sysConfig);
            }
            if (DAToolConfig.IsVisible)
            {
                DAToolConfig.SaveToSystemSetting(sysConfig);
            }
            if (BeepConfigModel.IsVisible)
            {
                BeepConfigModel.SaveToSystemSetting(sysConfig);
            }
        }
        /// <summary>
        /// Every section is loaded from sysConfig whether or not it is visible. This lets an import
        /// fill hidden sections too, although Save writes back only the visible ones.
        /// </summary>
        private void InitSystemConfigView(SysConfigParam sysConfig)
        {
            BaseConfigModel.Init(sysConfig);
            ChannelConfigModel.Init(sysConfig);
            DataGettingConfigModel.Init(sysConfig);
            DisplayConfigModel.Init(sysConfig);
            StepConfigModel.Init(sysConfig);
            SysUnitConfigModel.Init(sysConfig);
            DAToolConfig.Init(sysConfig);
            BeepConfigModel.Init(sysConfig);
        }
        /// <summary>
        /// Asks six sections in turn whether their values can be applied and returns false at the
        /// first refusal, so the later sections are not asked. For example, if the channel section
        /// refuses, the data, display, step and system unit sections are skipped. The DA tool and
        /// buzzer sections are not consulted.
        /// </summary>
        private bool SaveApply()
        {
            if (BaseConfigModel.SaveApply() == false)
            {
                return false;
            }
            if (ChannelConfigModel.SaveApply() == false)
            {
                return false;
            }
            if (DataGettingConfigModel.SaveApply() == false)
            {
                return false;
            }
            if (DisplayConfigModel.SaveApply() == false)
            {
                return false;
            }
            if (StepConfigModel.SaveApply() == false)
            {
                return false;
            }
            if (SysUnitConfigModel.SaveApply() == false)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The null-conditional call makes raising a no-op when nothing has subscribed, such as
        /// before the window's bindings attach.
        /// </summary>
        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
