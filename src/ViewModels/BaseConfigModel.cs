/*
 * Backs the general settings page: start mode, display language and application skin. Init copies
 * these from a SysConfigParam into observable properties, the commands and bindings change them,
 * and SaveToSystemSetting writes them back, applying language and skin changes immediately through
 * SetLang and SetSkin only when they differ from the stored values. SetSkin swaps the colour
 * resource dictionary in the running application and SetLang switches the current thread's
 * cultures; each then raises its RuntimeData event so other views can refresh.
 */
using Common;
using Infrastructure.Core;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Input;

namespace BTSBusinessControls.ViewModels
{
    public class BaseConfigModel : ConfigModelBase
    {
        /// <summary>
        /// Holds the start modes the user may pick; Init replaces it with every StartMode81 value
        /// except ModeAll.
        /// </summary>
        private List<SystemSet.StartMode81> _startModeSources = new List<SystemSet.StartMode81>();

        /// <summary>
        /// Loads from RuntimeData.SysConfig and then applies the stored skin to the application
        /// resources, so constructing this model also restyles the running UI.
        /// </summary>
        public BaseConfigModel()
        {
            Init(RuntimeData.SysConfig);
            SetSkin(RuntimeData.SysConfig.AppSkinType);
        }

        /// <summary>
        /// 开机模式可选数据
        /// </summary>
        public List<SystemSet.StartMode81> StartModeSource
        {
            get { return _startModeSources; }
            set
            {
                // Compares with object.Equals, which for a List is reference equality, so
                // assigning a new list with the same items still raises PropertyChanged.
                if (Equals(StartModeSource, value))
                {
                    return;
                }
                _startModeSources = value;
                OnPropertyChanged(() => StartModeSource);
            }
        }

        private SystemSet.StartMode81 _startMode;
        /// <summary>
        /// 当前开机模式
        /// </summary>
        public SystemSet.StartMode81 CurrentStartMode
        {
            get { return _startMode; }
            set
            {
                if (_startMode == value)
                {
                    return;
                }
                _startMode = value;
                OnPropertyChanged(() => CurrentStartMode);
            }
        }

        private SysConfigParam.Language_Tpye _currentLanguage;
        /// <summary>
        /// 当前语言版本
        /// </summary>
        public SysConfigParam.Language_Tpye CurrentLanguage
        {
            get { return _currentLanguage; }
            set
            {
                if (_currentLanguage == value)
                {
                    return;
                }
                _currentLanguage = value;
                OnPropertyChanged(() => CurrentLanguage);
            }
        }

        private AppSkinType _appSkinType;
        /// <summary>
        /// 当前使用的皮肤类型
        /// </summary>
        public AppSkinType CurrentSkin
        {
            get { return _appSkinType; }
            set
            {
                if (_appSkinType == value)
                {
                    return;
                }
                _appSkinType = value;
                OnPropertyChanged(() => CurrentSkin);
            }
        }

        /// <summary>
        /// 开机模式变更命令
        /// </summary>
        public ICommand StartModeChangedCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                });
            }
        }

        /// <summary>
        /// 语言版本变更命令
        /// </summary>
        public ICommand SettingLanguageCmd
        {
            get
            {
                // The command parameter must convert to Language_Tpye; the choice only updates
                // CurrentLanguage and takes effect when SaveToSystemSetting runs.
                return new RelayCommand<SysConfigParam.Language_Tpye>((type) =>
                {
                    CurrentLanguage = type;
                });
            }
        }

        /// <summary>
        /// 设置皮肤
        /// </summary>
        public ICommand SettingSkinCmd
        {
            get
            {
                // Like the language command, this only records the choice; the resources change in
                // SaveToSystemSetting.
                return new RelayCommand<AppSkinType>((type) =>
                {
                    CurrentSkin = type;
                });
            }
        }

        public override void Init(SysConfigParam sysConfig)
        {
            // Builds the choice list from every defined StartMode81 value, minus ModeAll.
            List<SystemSet.StartMode81> modeList = new List<SystemSet.StartMode81>((SystemSet.StartMode81[])Enum.GetValues(typeof(SystemSet.StartMode81)));
            modeList.Remove(SystemSet.StartMode81.ModeAll);
            StartModeSource = modeList;
            // Setting ModeAll first means the next assignment differs whenever the stored mode is
            // not ModeAll, so PropertyChanged for CurrentStartMode is raised even when Init reruns
            // with an unchanged mode.
            CurrentStartMode = SystemSet.StartMode81.ModeAll;
            CurrentStartMode = sysConfig.sysSet.StartModee81;
            CurrentLanguage = sysConfig.Language;

            CurrentSkin = sysConfig.AppSkinType;
        }

        public override void SaveToSystemSetting(SysConfigParam sysConfig)
        {
            SystemSet set = sysConfig.sysSet;
            // The comparison must come before the assignment below; otherwise the stored and
            // current language would always match and SetLang would never run.
            if (sysConfig.Language != CurrentLanguage)
            {
                SetLang(CurrentLanguage);
            }

            sysConfig.Language = CurrentLanguage;

            // Here the stored skin is updated inside the check, since an unchanged skin needs
            // neither the write nor the resource swap.
            if (sysConfig.AppSkinType != CurrentSkin)
            {
                sysConfig.AppSkinType = CurrentSkin;
                SetSkin(CurrentSkin);
            }
            set.StartModee81 = CurrentStartMode;
        }


        /// <summary>
        /// 设置皮肤
        /// </summary>
        /// <param name="type"></param>
        public void SetSkin(AppSkinType type)
        {
            // White and Blue each pick their own dictionary; every other skin value falls to the
            // black one.
            ResourceDictionary dic;
            if (type == AppSkinType.White)
            {
                dic = new ResourceDictionary() { Source = new Uri("pack://application:,,,/WpfControl;component/Resources/Color.white.xaml", UriKind.RelativeOrAbsolute) };
            }
            else if (type == AppSkinType.Blue)
            {
                dic = new ResourceDictionary() { Source = new Uri("pack://application:,,,/WpfControl;component/Resources/Color.xaml", UriKind.RelativeOrAbsolute) };
            }
            else
            {
                dic = new ResourceDictionary() { Source = new Uri("pack://application:,,,/WpfControl;component/Resources/Color.black.xaml", UriKind.RelativeOrAbsolute) };
            }
            // Replaces only the first merged dictionary whose Source contains /Resources/Color.;
            // dictionaries without a Source are skipped, and if none matches nothing is replaced
            // while SkinChangedEvent is still raised.
            for (int i = 0; i < Application.Current.Resources.MergedDictionaries.Count; i++)
            {
                if (Application.Current.Resources.MergedDictionaries[i].Source != null)
                {
                    if (Application.Current.Resources.MergedDictionaries[i].Source.ToString().Contains("/Resources/Color."))
                    {
                        Application.Current.Resources.MergedDictionaries[i] = dic;
                        break;
                    }
                }
            }

            RuntimeData.SkinChangedEvent?.Invoke();
        }


        /// <summary>
        /// 设置语言
        /// </summary>
        /// <param name="type"></param>
        public static void SetLang(SysConfigParam.Language_Tpye type)
        {
            // Maps the language to a culture name, for example Tw to zh-TW; any value without a
            // case falls back to zh-CN, the same as Chinese.
            string cultureName;
            switch (type)
            {
                case SysConfigParam.Language_Tpye.Chinese:
                    cultureName = "zh-CN";
                    break;
                case SysConfigParam.Language_Tpye.Tw:
                    cultureName = "zh-TW";
                    break;
                case SysConfigParam.Language_Tpye.English:
                    cultureName = "en";
                    break;
                case SysConfigParam.Language_Tpye.Korean:
                    cultureName = "ko";
                    break;
                case SysConfigParam.Language_Tpye.Japanese:
                    cultureName = "ja";
                    break;
                case SysConfigParam.Language_Tpye.Russia:
                    cultureName = "ru";
                    break;
                default:
                    cultureName = "zh-CN";
                    break;
            }

            Common.BTS.Language = type;
            // Only the calling thread's cultures change; other threads keep theirs, while the
            // resource class culture set next affects lookups made through it.
            Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(cultureName);
            Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo(cultureName);
            Common.Resource.Resource.Culture = CultureInfo.GetCultureInfo(cultureName);
            // Raised after every culture is set, so handlers that reload text read the new
            // language.
            RuntimeData.LanguageChangedEvent?.Invoke();
        }
    }
}
