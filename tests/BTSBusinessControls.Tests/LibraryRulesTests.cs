/*
 * Tests the library conversions and persistence that the view model tests depend on. These cover
 * current range codes, filter time strings, millivolt values, saving and loading the system
 * config, and how deep CustomReportParam.Clone copies. The assembly attribute below runs all tests
 * one at a time, so tests that share a config file on disk do not overlap.
 */
using System.IO;
using BTSDALib;
using Common;
using Xunit;
using static Common.Nda.Curve;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BTSBusinessControls.Tests
{
    /// <summary>
    /// The rules of the libraries that the jobs rest on and that no job test takes.
    /// </summary>
    public class LibraryRulesTests
    {
        /// <summary>
        /// Positive codes come back as they are, for example 1500 gives 1500. The two negative
        /// codes give 0.5 and 5.
        /// </summary>
        [Theory]
        [InlineData(1500, 1500)]
        [InlineData(-500000000, 0.5)]
        [InlineData(-5, 5)]
        public void CurrRangeCode_TurnsBackIntoTheValue(int code, double value)
        {
            Assert.Equal(value, Unit.GetCurrRange(code));
        }

        /// <summary>
        /// Each string must pass validation, turn into seconds and format back to the same text. An
        /// example is "4:00:00" giving 14400 and back.
        /// </summary>
        [Theory]
        [InlineData("10:00", 600)]
        [InlineData("01:00", 60)]
        [InlineData("4:00:00", 14400)]
        public void FilterTime_RoundTrips(string time, double seconds)
        {
            Assert.True(DataFilter.IsTimeValid(time));
            Assert.Equal(seconds, DataFilter.ToBaseTime(time));
            Assert.Equal(time, DataFilter.ToDisplayTime(seconds));
        }

        /// <summary>
        /// Non-numeric text, minutes of 75 and minutes of 60 are all rejected.
        /// </summary>
        [Theory]
        [InlineData("abc")]
        [InlineData("10:75")]
        [InlineData("1:60:00")]
        public void FilterTime_RejectsWhatIsNotHoursMinutesSeconds(string time)
        {
            Assert.False(DataFilter.IsTimeValid(time));
        }

        [Fact]
        public void Millivolts_RoundTripThroughTheBaseValue()
        {
            // "20" in mV is stored as 0.02 V. With zero decimals it shows again as "20".
            double volts = SystemUnit.ToBaseValue("20", Unit.UnitIndex.mV);
            Assert.Equal(0.02, volts, 9);
            Assert.Equal("20", SystemUnit.ToDisplayValueStr(volts, Unit.UnitIndex.mV, 0, true));
        }

        [Fact]
        public void SavedConfig_IsReadBackAndAMissingFileGivesDefaults()
        {
            string path = Path.GetTempFileName();
            try
            {
                // Language, skin, current ranges, step colours and log grades are all set, so each
                // one must survive the round trip.
                var config = new SysConfigParam { Language = SysConfigParam.Language_Tpye.Japanese, AppSkinType = AppSkinType.Black };
                config.sysSet.ListCurrRange.Add(-5);
                config.sysSet.DicStepColor[StepType.type.静置] = System.Drawing.Color.FromArgb(255, 10, 20, 30);
                config.dicLogGrade_voice[150001] = 3;
                SysconfigInit.SaveConfig(config, path);

                SysConfigParam read = SysconfigInit.LoadConfig(path);
                Assert.Equal(SysConfigParam.Language_Tpye.Japanese, read.Language);
                Assert.Equal(AppSkinType.Black, read.AppSkinType);
                Assert.Equal(new[] { -5 }, read.sysSet.ListCurrRange);
                // Colours are compared with ToArgb because a colour read back from a file need not
                // equal the original Color value.
                Assert.Equal(System.Drawing.Color.FromArgb(255, 10, 20, 30).ToArgb(), read.sysSet.DicStepColor[StepType.type.静置].ToArgb());
                Assert.Equal(3, read.dicLogGrade_voice[150001]);
            }
            finally
            {
                File.Delete(path);
            }
            // Once the file is deleted, loading gives defaults with an empty step type list.
            Assert.Empty(SysconfigInit.LoadConfig(path).sysSet.ListStepType);
        }

        [Fact]
        public void Clones_ShareNoListWithTheOriginal()
        {
            var param = new CustomReportParam();
            param.ListCurve.Add(new CurveParam());
            // The clone must copy the nested ListYLine too, not just the outer lists.
            CustomReportParam copy = param.Clone();
            copy.ListCurve[0].ListYLine.Add(AxisType.Volt);
            copy.ListCycleDisplay.Add(AxisType.Cycle);
            Assert.Empty(param.ListCurve[0].ListYLine);
            Assert.Empty(param.ListCycleDisplay);
        }
    }
}
