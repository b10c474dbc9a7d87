/*
 * Exercises the barcode, buzzer and base settings pages against an in-memory SysConfigParam. Each
 * test calls Init to load the stored values into the page, checks what the page shows, edits it,
 * and calls SaveToSystemSetting to write the config back. The buzzer test deletes its temporary
 * audio files in finally. The base-page test restores the thread cultures, the resource culture
 * and its event subscription, since those are process-wide.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using BTSBusinessControls.ViewModels;
using Common;
using WpfCommon;
using Xunit;

namespace BTSBusinessControls.Tests
{
    /// <summary>
    /// The settings pages of the system configuration window, on the paths that touch no WPF type.
    /// </summary>
    public class ConfigPagesTests
    {
        [Fact]
        public void BarcodePage_ShowsTheStoredValuesAndSavesThePageBack()
        {
            // sysSet is read once, so the asserts after saving read the same object the page
            // writes into.
            var config = new SysConfigParam();
            SystemSet set = config.sysSet;
            set.BarcodeFileTypee = SystemSet.BarcodeFileType.TXT;
            set.BarcodeLength = 20;
            set.DefaultFormPath = "form.xml";
            set.CheckHisBarcodeRepeate = true;
            set.RepeatWhenHisBarcode = SystemSet.TipType.BuzzerAlarmThenStop;
            set.NoBarcodeWhenStart = SystemSet.TipType.BuzzerAlarmThenStop;
            // The window's channel section is the barcode page.
            var page = new ChannelConfigModel();
            page.Init(config);
            // Init maps the stored TXT value of the SystemSet enum onto WpfCommon's
            // BarcodeFileType.
            Assert.Equal(BarcodeFileType.TXT, page.BarcodeFileType);
            Assert.Equal(20u, page.BarCodeLenght);
            Assert.Equal("form.xml", page.FormationPath);
            Assert.True(page.IsCheckRepeat);
            Assert.Equal(TipOperationType.OnAlarmOn, page.RepeatOperationType);
            Assert.Equal(TipOperationType.OnAlarmOff, page.NoneBarCodeOperationType);

            // BarcodeCountEachUnit was never set before Init, so its stored 3 shows that the save
            // writes the page's value.
            page.BarcodeFileType = BarcodeFileType.Excel;
            page.BarCodeLenght = 24;
            page.BarcodeCountEachUnit = 3;
            page.SaveToSystemSetting(config);
            Assert.Equal(SystemSet.BarcodeFileType.Excel, set.BarcodeFileTypee);
            Assert.Equal(24u, set.BarcodeLength);
            Assert.Equal(3u, set.BarcodeCountEachUnit);
        }

        /// <summary>
        /// Each page choice, saved to both tip settings, must land as the same stored TipType in
        /// both.
        /// </summary>
        [Theory]
        [InlineData(TipOperationType.OffAlarmOff, SystemSet.TipType.TurnOff)]
        [InlineData(TipOperationType.OnAlarmOff, SystemSet.TipType.BuzzerAlarmThenStop)]
        [InlineData(TipOperationType.OnAlarmOn, SystemSet.TipType.BuzzerAlarmThenStart)]
        public void BarcodePage_SavesTheChosenHandling(TipOperationType chosen, SystemSet.TipType stored)
        {
            var config = new SysConfigParam();
            var page = new BarCodeConfigModel();
            page.Init(config);
            page.RepeatOperationType = chosen;
            page.NoneBarCodeOperationType = chosen;
            page.SaveToSystemSetting(config);
            Assert.Equal(stored, config.sysSet.RepeatWhenHisBarcode);
            Assert.Equal(stored, config.sysSet.NoBarcodeWhenStart);
        }

        [Fact]
        public void BuzzerPage_ListsAlarmCodesFromDevLogAndSavesLevelsAndExclusions()
        {
            // Two real temporary paths serve as level audio files; finally deletes them even when
            // an assertion fails.
            string wav1 = Path.GetTempFileName();
            string wav2 = Path.GetTempFileName();
            try
            {
                // AlarmType 2 is the third BeepWarningType member, ReplayOverdueReset, because the
                // enum is saved as its number.
                var config = new SysConfigParam { IsBeep = true, AlarmType = 2, Language = SysConfigParam.Language_Tpye.English };
                // Level 1 gets an audio file; after saving, level 1 still maps to wav1.
                config.dicgradePath[1] = wav1;
                // Code 3 gets level 1, which the first row shows as its BeepLevel.
                config.dicLogGrade_voice[3] = 1;
                // Code 4 goes into ListPrtCode, the codes that are not alarmed, so its row starts
                // unchecked.
                config.ListPrtCode.Add(4);
                var page = new BeepConfigModel();
                page.Init(config);

                Assert.True(page.IsEnabled);
                Assert.Equal(BeepWarningType.ReplayOverdueReset, page.WarningType);
                // Main-table codes of level 2 and up, then plus-table codes of level 2 and up in 100000..199999.
                Assert.Equal(new uint[] { 3, 4, 150001 }, page.BeepDetailList.Select(item => item.LogCode));
                Assert.Equal(new[] { false, false, true }, page.BeepDetailList.Select(item => item.IsPlus));
                Assert.Equal("Voltage over upper limit", page.BeepDetailList[0].Description);
                Assert.Equal(new[] { 1, 0, 0 }, page.BeepDetailList.Select(item => item.BeepLevel));
                Assert.Equal(new[] { true, false, true }, page.BeepDetailList.Select(item => item.IsChecked));

                // Two added levels and one removed leave two, so the list started with one entry.
                page.AddLevelCmd.Execute(null);
                page.AddLevelCmd.Execute(null);
                page.RemoveCmd.Execute(page.BeepLevelList[2]);
                Assert.Equal(2, page.BeepLevelList.Count);
                page.BeepLevelList[1].BeepLevel = 2;
                page.BeepLevelList[1].BeepFile = wav2;
                // Every row shares the page's level list instance, so level edits appear in each
                // row's choices.
                Assert.Same(page.BeepLevelList, page.BeepDetailList[1].BeepLevelList);

                // Selecting all checks every row; unchecking row 0 then leaves code 3 as the only
                // excluded code after saving.
                page.IsSelecteAll = true;
                Assert.All(page.BeepDetailList, item => Assert.True(item.IsChecked));
                page.BeepDetailList[0].IsChecked = false;
                page.BeepDetailList[1].BeepLevel = 2;
                page.WarningType = BeepWarningType.Periodic;
                // Saving writes Periodic as 1, each level's file under its level number, the
                // unchecked codes, and each row's level.
                page.SaveToSystemSetting(config);

                Assert.Equal(1, config.AlarmType);
                Assert.Equal(wav1, config.dicgradePath[1]);
                Assert.Equal(wav2, config.dicgradePath[2]);
                Assert.Equal(new[] { 3 }, config.ListPrtCode);
                // Code 4's row was set to level 2, while code 3 keeps its earlier level 1.
                Assert.Equal(2, config.dicLogGrade_voice[4]);
                Assert.Equal(1, config.dicLogGrade_voice[3]);
            }
            finally
            {
                File.Delete(wav1);
                File.Delete(wav2);
            }
        }

        [Fact]
        public void BuzzerPage_ShowsAnUnknownAlarmTypeAsContinuousAndTaiwanText()
        {
            // 7 matches no BeepWarningType member, and Init falls back to Continuous.
            var config = new SysConfigParam { AlarmType = 7, Language = SysConfigParam.Language_Tpye.Tw };
            var page = new BeepConfigModel();
            page.Init(config);
            Assert.Equal(BeepWarningType.Continuous, page.WarningType);
            // Tw selects the traditional Chinese description for the first code.
            Assert.Equal("電壓超上限", page.BeepDetailList[0].Description);
        }

        [Fact]
        public void BasePage_OffersStartModesWithoutModeAllAndAppliesAChosenLanguage()
        {
            // Both cultures are restored in finally, so the language switch below cannot leak into
            // other tests.
            CultureInfo uiCulture = Thread.CurrentThread.CurrentUICulture;
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            int raised = 0;
            Action onLanguage = () => raised++;
            RuntimeData.LanguageChangedEvent += onLanguage;
            try
            {
                // Built without its constructor, which applies the skin to the WPF application.
                var page = (BaseConfigModel)FormatterServices.GetUninitializedObject(typeof(BaseConfigModel));
                // GetUninitializedObject also skips field initializers, so the page starts with
                // every field at its default.
                var config = new SysConfigParam();
                config.sysSet.StartModee81 = SystemSet.StartMode81.专业模式;
                page.Init(config);
                Assert.DoesNotContain(SystemSet.StartMode81.ModeAll, page.StartModeSource);
                Assert.Contains(SystemSet.StartMode81.普通模式, page.StartModeSource);
                Assert.Equal(SystemSet.StartMode81.专业模式, page.CurrentStartMode);

                page.SettingLanguageCmd.Execute(SysConfigParam.Language_Tpye.English);
                page.SettingSkinCmd.Execute(AppSkinType.Blue);
                page.CurrentStartMode = SystemSet.StartMode81.普通模式;
                page.SaveToSystemSetting(config);

                // After saving, both the config and the global BTS.Language hold English.
                Assert.Equal(SysConfigParam.Language_Tpye.English, config.Language);
                Assert.Equal(SysConfigParam.Language_Tpye.English, BTS.Language);
                Assert.Equal(SystemSet.StartMode81.普通模式, config.sysSet.StartModee81);
                // The language event fired once across the command and the save, and the resource
                // strings now read in English.
                Assert.Equal(1, raised);
                Assert.Equal("Tip", Common.Resource.Resource.tip);

                // SetLang is static and switches the resource strings without a page or a save.
                BaseConfigModel.SetLang(SysConfigParam.Language_Tpye.Chinese);
                Assert.Equal("提示", Common.Resource.Resource.tip);
                // Executing the skin command sets CurrentSkin directly.
                page.SettingSkinCmd.Execute(AppSkinType.White);
                Assert.Equal(AppSkinType.White, page.CurrentSkin);
            }
            finally
            {
                // Unsubscribing and restoring the static cultures lets later tests start from the
                // same state.
                RuntimeData.LanguageChangedEvent -= onLanguage;
                Thread.CurrentThread.CurrentUICulture = uiCulture;
                Thread.CurrentThread.CurrentCulture = culture;
                Common.Resource.Resource.Culture = null;
            }
        }
    }
}
