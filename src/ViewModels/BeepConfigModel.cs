/*
 * Backs the buzzer alarm settings page: whether the buzzer is on, how it sounds, which audio file
 * plays for each alarm level, and which fault codes raise an alarm at which level. Init fills
 * BeepLevelList from the configured level-to-file dictionary and BeepDetailList from the device
 * log tables, and every detail row holds a reference to the same level list. Commands let the user
 * add, remove, choose files for and play level rows. SaveToSystemSetting rebuilds the level
 * dictionary, skipping rows with missing files or repeated levels, and writes the unchecked codes
 * and per-code levels back into the given SysConfigParam.
 */
using Common;
using Common.Resource;
using Infrastructure.Core;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using WpfCommon;
using WpfCommon.Models.Config;
using WpfControl.Utils;

namespace BTSBusinessControls.ViewModels
{
    public class BeepConfigModel : ConfigModelBase
    {
        /// <summary>
        /// Loads from the shared RuntimeData.SysConfig when constructed, so both lists are filled
        /// before the page binds to them.
        /// </summary>
        public BeepConfigModel()
        {
            Init(RuntimeData.SysConfig);
        }
        /// <summary>
        /// 启用
        /// </summary>
        private bool _isEnabled;
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                if (_isEnabled == value)
                {
                    return;
                }
                _isEnabled = value;
                // PlayCmd's getter builds a new command, so announcing it makes bindings fetch a
                // fresh instance when the buzzer is switched on or off.
                OnPropertyChanged(() => PlayCmd);
                OnPropertyChanged(() => IsEnabled);
            }
        }

        private BeepWarningType _warningType;

        /// <summary>
        /// 蜂鸣器
        /// </summary>
        public BeepWarningType WarningType
        {
            get { return _warningType; }
            set
            {
                if (_warningType == value)
                {
                    return;
                }
                _warningType = value;
                OnPropertyChanged(() => WarningType);
            }
        }

        private bool _isSelectAll;
        public bool IsSelecteAll
        {
            get { return _isSelectAll; }
            set
            {
                if (_isSelectAll == value)
                {
                    return;
                }
                _isSelectAll = value;
                OnPropertyChanged(() => IsSelecteAll);
                // Runs only when the value changes; setting it true, then true again, does not
                // re-check rows unchecked by hand in between.
                SelectAll(_isSelectAll);
            }
        }

        private ObservableCollection<DataGridBeepLevelModel> _dataGridBeepLevelSources = new ObservableCollection<DataGridBeepLevelModel>();

        public ObservableCollection<DataGridBeepLevelModel> BeepLevelList
        {
            get { return _dataGridBeepLevelSources; }
            set
            {
                if (Equals(BeepLevelList, value))
                {
                    return;
                }
                _dataGridBeepLevelSources = value;
                // BeepLevels is derived from this list and the two commands are rebuilt on read,
                // so replacing the list announces all three; adding or removing items in place
                // raises no notification for BeepLevels here.
                OnPropertyChanged(() => BeepLevels);
                OnPropertyChanged(() => RemoveCmd);
                OnPropertyChanged(() => AddLevelCmd);
                OnPropertyChanged(() => BeepLevelList);
            }
        }

        public ObservableCollection<int> BeepLevels
        {
            // Builds a new snapshot of the level numbers on every read, for example rows with
            // levels 1, 3 and 1 give 1, 3, 1, duplicates kept.
            get { return new ObservableCollection<int>(BeepLevelList.Select(item => item.BeepLevel).ToList()); }
        }

        private ObservableCollection<DataGridBeepDetailModel> _gridBeepMsgDetailSources = new ObservableCollection<DataGridBeepDetailModel>();

        public ObservableCollection<DataGridBeepDetailModel> BeepDetailList
        {
            get { return _gridBeepMsgDetailSources; }
            set
            {
                if (Equals(BeepDetailList, value))
                {
                    return;
                }
                _gridBeepMsgDetailSources = value;
                OnPropertyChanged(() => BeepDetailList);
            }
        }

        /// <summary>
        /// 播放当前报警等级的音频
        /// </summary>
        public ICommand PlayCmd
        {
            get
            {
                return new RelayCommand<DataGridBeepLevelModel>((model) =>
                {
                    // The disabled check comes first, so a warning is shown even when no row is
                    // passed.
                    if (!IsEnabled)
                    {
                        MessageBoxEx.ShowWarning(Resource.BeepNotOpen, Resource.tip);
                        return;
                    }

                    if (model == null)
                    {
                        return;
                    }
                    // CheckPath shows its own error for an empty or missing file, so a failed
                    // check simply plays nothing.
                    if (CheckPath(model.BeepFile))
                    {
                        common.CommonAlarmVoice.Instance.SetAlarm(true, model.BeepFile);
                    }
                });
            }
        }

        /// <summary>
        /// 删除当前蜂鸣器报警等级行
        /// </summary>
        public ICommand RemoveCmd
        {
            get
            {
                return new RelayCommand<DataGridBeepLevelModel>((model) =>
                {
                    if (model != null)
                    {
                        // Refuses to remove the last row, so at least one level remains; a model
                        // that is not in the list falls through to Remove, which then changes
                        // nothing.
                        if (BeepLevelList.Count <= 1 && BeepLevelList.Contains(model))
                        {
                            MessageBoxEx.ShowWarning(Resource.oneBuzzerGradeLast, Resource.warning);
                            return;
                        }
                        BeepLevelList.Remove(model);
                    }
                });
            }
        }

        /// <summary>
        /// 添加报警等级行
        /// </summary>
        public ICommand AddLevelCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    // New rows start with the default level and file of DataGridBeepLevelModel and
                    // are written to the settings only if they pass the checks in
                    // SaveToSystemSetting.
                    BeepLevelList.Add(new DataGridBeepLevelModel());
                });
            }
        }

        /// <summary>
        /// 选择报警文件
        /// </summary>
        public ICommand SelectPathCmd
        {
            get
            {
                return new RelayCommand<DataGridBeepLevelModel>((model) =>
                {
                    if (model == null)
                    {
                        return;
                    }
                    OpenFileDialog openFileDialog = new OpenFileDialog();
                    // Only .wav files are offered; cancelling the dialog leaves the row's file
                    // unchanged.
                    openFileDialog.Filter = "*.wav|*.wav";
                    if (openFileDialog.ShowDialog() == true)
                    {
                        model.BeepFile = openFileDialog.FileName;
                    }
                });
            }
        }

        #region 操作函数

        private void SelectAll(bool isSelect)
        {
            foreach (DataGridBeepDetailModel item in BeepDetailList)
            {
                item.IsChecked = isSelect;
            }
        }

        /// <summary>
        /// Returns false after showing an error for a null, empty or whitespace path, and for a
        /// path that does not name an existing file.
        /// </summary>
        private bool CheckPath(string strpath)
        {
            if (string.IsNullOrWhiteSpace(strpath))
            {
                MessageBoxEx.ShowError(Resource.PathNotEmpty, Resource.tip);
                return false;
            }
            if (!File.Exists(strpath))
            {
                MessageBoxEx.ShowError(Resource.pathNotExist, Resource.tip);
                return false;
            }

            return true;
        }
        #endregion
        public override void Init(SysConfigParam sysConfig)
        {
            IsEnabled = sysConfig.IsBeep;
            // Stored codes 0 to 3 map to the four warning types in order; any other number loads
            // as Continuous.
            switch (sysConfig.AlarmType)
            {
                case 0:
                    WarningType = BeepWarningType.Continuous;
                    break;
                case 1:
                    WarningType = BeepWarningType.Periodic;
                    break;
                case 2:
                    WarningType = BeepWarningType.ReplayOverdueReset;
                    break;
                case 3:
                    WarningType = BeepWarningType.ReplayOverdueNotReset;
                    break;
                default:
                    WarningType = BeepWarningType.Continuous;
                    break;
            }

            // Both lists are cleared and refilled in place, so the collection instances bound to
            // the page and shared with detail rows stay the same.
            BeepLevelList.Clear();
            // One row per dictionary entry: the key becomes the level and the value the audio file
            // path.
            foreach (var item in sysConfig.dicgradePath)
            {
                var model = new DataGridBeepLevelModel();
                model.BeepLevel = item.Key;
                model.BeepFile = item.Value;
                this.BeepLevelList.Add(model);
            }


            BeepDetailList.Clear();
            // Only fault codes of level Error or higher are listed as alarm candidates.
            foreach (var item in DevLog.GetInstance().DicLogs)
            {
                if (item.Value.LogLeaverr >= DevLogItem.Level.Error)
                {
                    AddLog(item.Value, sysConfig);
                }
            }

            foreach (var item in DevLog.GetInstance().DicLogsPlus)
            {
                // From the extended log table, only codes in the range 100000 to 199999 of level
                // Error or higher are listed, for example 150000 is included and 200000 is not.
                if (item.Value.LogCode >= 100000 && item.Value.LogCode < 200000)
                {
                    if (item.Value.LogLeaverr >= DevLogItem.Level.Error)
                    {
                        // These rows are flagged IsPlus so they can be told apart from codes of
                        // the main table.
                        AddLog(item.Value, sysConfig, true);
                    }
                }
            }
        }

        private void AddLog(Common.DevLogItem log, Common.SysConfigParam sysConfig, bool isPlus = false,bool is9s=false)
        {
            var msg = new DataGridBeepDetailModel();
            // Every detail row shares this same collection, so levels added or removed on the page
            // are seen by each row without copying.
            msg.BeepLevelList = BeepLevelList;
            msg.LogCode = log.LogCode;
            msg.IsPlus = isPlus;
            msg.Is9s = is9s;
            // Chinese and Tw have their own texts; every other language, including Korean or
            // Japanese, uses the English text.
            if (sysConfig.Language == SysConfigParam.Language_Tpye.Chinese)
            {
                msg.Description = $"{log.PrtCh}";
            }
            else if (sysConfig.Language == SysConfigParam.Language_Tpye.Tw)
            {
                msg.Description = $"{log.PrtChTW}";
            }
            else
            {
                msg.Description = $"{log.PrtEn}";
            }
            // Codes with no configured level get 0, which SaveToSystemSetting treats as no level
            // and does not write back.
            msg.BeepLevel = sysConfig.dicLogGrade_voice.ContainsKey(log.LogCode) ? sysConfig.dicLogGrade_voice[log.LogCode] : 0;
            msg.FireLevel = log.FireRating;
            // ListPrtCode holds the codes that are switched off, so a code found there loads
            // unchecked and all others load checked.
            if (sysConfig.ListPrtCode.Contains((int)log.LogCode))
            {
                msg.IsChecked = false;
            }
            else
            {
                msg.IsChecked = true;
            }
            BeepDetailList.Add(msg);
        }

        public override void SaveToSystemSetting(SysConfigParam sysConfig)
        {
            try
            {
                sysConfig.IsBeep = IsEnabled;
                sysConfig.AlarmType = (int)WarningType;
                Dictionary<int, string> alarmsVoice = new Dictionary<int, string>();
                // Rows are checked in list order; a row with a blank or missing file is skipped
                // with a warning, and of rows sharing a level only the first is kept, for example
                // levels 1, 1, 2 store entries for 1 and 2 and warn once.
                foreach (var item in BeepLevelList)
                {
                    if (string.IsNullOrWhiteSpace(item.BeepFile) || !File.Exists(item.BeepFile))
                    {
                        WpfControl.Utils.MessageBoxEx.ShowWarning(Resource.buzzerAlarmAudioFileNotExist, Resource.warning);
                    }
                    else if (alarmsVoice.ContainsKey(item.BeepLevel))
                    {
                        WpfControl.Utils.MessageBoxEx.ShowWarning(Resource.sameAlarmGradeExist, Resource.warning);
                    }
                    else
                    {
                        alarmsVoice[item.BeepLevel] = item.BeepFile;
                    }
                }
                // The dictionary is replaced, not merged, so levels whose rows were skipped above
                // are dropped from the settings even if stored before.
                sysConfig.dicgradePath = alarmsVoice;

                List<int> notPrtCodes = new List<int>();
                foreach (var item in this.BeepDetailList)
                {
                    if (!item.IsChecked)
                    {
                        notPrtCodes.Add((int)item.LogCode);
                    }
                    // Level 0 writes nothing, so an entry stored earlier for that code stays in
                    // dicLogGrade_voice.
                    if (item.BeepLevel != 0)
                    {
                        sysConfig.dicLogGrade_voice[item.LogCode] = item.BeepLevel;
                    }
                }
                // Like dicgradePath, ListPrtCode is replaced as a whole by the currently unchecked
                // codes.
                sysConfig.ListPrtCode = notPrtCodes;
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed; settings assigned before the failure stay
                // written to sysConfig.
                Common.LogFile.LogErr("UpdateSysConfig()异常:" + ex.ToString());
            }
        }
    }
}
