/*
 * Tests that the custom export dialog's view model builds its column, aux, channel-info and curve
 * tables from a saved CustomReportParam. They check that row moves, select-all and curve deletion
 * edit those tables, and that SaveConfig writes the edits into a fresh copy of the parameter. One
 * test covers the data filter presets, which go through DataFilterConfig and are read back by a
 * new view model. The add-curve view model is tested against a FakeBtsFile for the axes it offers
 * and for how it edits the selected curve.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BTSBusinessControls.Models;
using BTSBusinessControls.ViewModels;
using BTSDALib;
using Common;
using Common.Nda;
using WpfCommon;
using Xunit;
using static Common.Nda.Curve;

namespace BTSBusinessControls.Tests
{
    /// <summary>
    /// The custom export dialog's view model and the add-curve view model.
    /// </summary>
    public class ExportCustomTests
    {
        public ExportCustomTests()
        {
            // xunit builds a new instance for every test, so this runs before each one. Every view
            // model therefore starts from default filter settings, even though the data filter
            // test saves to this file.
            File.Delete(DataFilterConfig.ConfigFile);
        }

        /// <summary>
        /// Each curve gets Volt as its only Y line, so tests can compare against that one-item list
        /// later.
        /// </summary>
        private static CustomReportParam CurveParams(int count)
        {
            var param = new CustomReportParam();
            for (int i = 0; i < count; i++)
            {
                param.ListCurve.Add(new CurveParam { ListYLine = { AxisType.Volt } });
            }
            return param;
        }

        [Fact]
        public void Columns_KeepTheSavedOrderAndAppendNewAxesUnderTheFileAndViewRules()
        {
            // The saved cycle order is DischargeCap, AuxTempMax, Cycle, and only Cycle is checked.
            // Its title is "No.".
            var param = new CustomReportParam();
            param.ListAllCycleDisplay.AddRange(new List<AxisType> { AxisType.DischargeCap, AxisType.AuxTempMax, AxisType.Cycle });
            param.ListCycleDisplay.Add(AxisType.Cycle);
            param.DicCycleDisplayTitle[AxisType.Cycle] = "No.";
            param.ListAllDetailDisplay.AddRange(new List<AxisType> { AxisType.Label1, AxisType.Volt });
            // The file is not a 9s device and has temperature and voltage aux data only.
            var file = new FakeBtsFile(false, Unit.type.DAUX_TEMP, Unit.type.DAUX_VOLT);

            var vm = new WinExportCustomViewModel(param, WinStartType.DataFilterView, file);

            // Expected result: the saved axes that survive in their saved order (AuxTempMax is
            // dropped in this view), then every other custom cycle axis in catalogue order.
            // Workinghours_H and the axis codes in the excluded range are left out.
            var cycle = new List<AxisType> { AxisType.DischargeCap, AxisType.Cycle };
            cycle.AddRange(AllCustomCycleAxis.Where(t => !cycle.Contains(t) && t != AxisType.Workinghours_H && ((int)t < 107 || (int)t > 114)));
            Assert.Equal(cycle, vm.CycleSetList.Select(row => row.AxisType));
            // Cycle now sits at index 1, and its checked state and custom title come from the
            // saved lists.
            Assert.True(vm.CycleSetList[1].IsChecked);
            Assert.Equal("No.", vm.CycleSetList[1].Custom);
            // Select-all stays off because only one row is checked.
            Assert.False(vm.CycleSelectAll);
            Assert.DoesNotContain(vm.StepSetList, row => row.AxisType == AxisType.Workinghours_H);
            // Label1 is dropped, so the saved detail order starts with Volt.
            Assert.Equal(AxisType.Volt, vm.RecordSetList[0].AxisType);
            Assert.DoesNotContain(vm.RecordSetList, row => row.AxisType == AxisType.Label1 || row.AxisType == AxisType.Label2);
            // A device that is not 9s offers only the temperature types the file has.
            Assert.Equal(new List<AuxDataType.DataType> { AuxDataType.DataType.aTemp }, vm.AuxSetList.Select(row => row.DataType));
            // The Error channel info row is not offered in the data filter view.
            Assert.DoesNotContain(vm.ChlInfoSetList, row => row.ChlInfo == CustomReportParam.ChlInfo.Error);

            // In the data view with no file, Workinghours_H is offered and AuxTempMax keeps its
            // saved place at index 1.
            var other = new WinExportCustomViewModel(param, WinStartType.DataView);
            Assert.Contains(other.CycleSetList, row => row.AxisType == AxisType.Workinghours_H);
            Assert.Equal(AxisType.AuxTempMax, other.CycleSetList[1].AxisType);
        }

        [Fact]
        public void Rows_MoveUpAndDownWithinTheTableAndSelectAllChecksEveryRow()
        {
            var vm = new WinExportCustomViewModel(new CustomReportParam());
            ExportCustomAxisTypeModel first = vm.CycleSetList[0];
            ExportCustomAxisTypeModel second = vm.CycleSetList[1];
            vm.SelectCycleSet = second;
            // The second move is made at the top row and changes nothing. The selection follows
            // the moved row.
            vm.CycleSelectUpCmd.Execute(null);
            vm.CycleSelectUpCmd.Execute(null);
            Assert.Same(second, vm.CycleSetList[0]);
            Assert.Same(first, vm.CycleSetList[1]);
            Assert.Same(second, vm.SelectCycleSet);
            vm.CycleSelectDownCmd.Execute(null);
            Assert.Same(second, vm.CycleSetList[1]);

            ExportCustomAxisTypeModel last = vm.RecordSetList.Last();
            vm.SelectRecordSet = last;
            // A move down from the last row leaves the row where it is.
            vm.RecordSelectDownCmd.Execute(null);
            Assert.Same(last, vm.RecordSetList.Last());

            vm.StepSelectAll = true;
            Assert.All(vm.StepSetList, row => Assert.True(row.IsChecked));
            // Setting the flag true and then false must end with every row unchecked, not just
            // undo the last change.
            vm.AuxSelectAll = true;
            vm.AuxSelectAll = false;
            Assert.All(vm.AuxSetList, row => Assert.False(row.IsChecked));
            // Channel info rows are tracked through IsSelect rather than IsChecked.
            vm.ChlInfoSelectAll = false;
            Assert.All(vm.ChlInfoSetList, row => Assert.False(row.IsSelect));
        }

        [Fact]
        public void CurveDelete_RemovesTheSelectedCurveButKeepsTheLast()
        {
            var vm = new WinExportCustomViewModel(CurveParams(2));
            // Nothing is selected yet, so the delete does nothing.
            vm.CurverDeleteCmd.Execute(null);
            Assert.Equal(2, vm.CurveSetList.Count);
            ExportCustomCurveModel kept = vm.CurveSetList[0];
            vm.CurveSetList[1].IsSelect = true;
            vm.CurverDeleteCmd.Execute(null);
            Assert.Equal(new[] { kept }, vm.CurveSetList);
            // Even when selected, the only remaining curve is not removed.
            kept.IsSelect = true;
            vm.CurverDeleteCmd.Execute(null);
            Assert.Single(vm.CurveSetList);
        }

        [Fact]
        public void SaveInExcelMode_WritesSheetsColumnsAndCurvesIntoACopy()
        {
            CustomReportParam param = CurveParams(1);
            var vm = new WinExportCustomViewModel(param);
            // Row 1 of the Excel table carries the cycle sheet's name and whether that sheet is
            // written (HasCycle).
            vm.ExcelSetList[1].Value = "Cycles";
            vm.ExcelSetList[1].IsChecked = false;
            // Channel info row 2 maps to CustomReportParam.AllChlInfo[2].
            vm.ChlInfoSetList[2].IsSelect = true;
            // The second cycle row is moved to the top, so the saved order must differ from the
            // default one.
            vm.SelectCycleSet = vm.CycleSetList[1];
            vm.CycleSelectUpCmd.Execute(null);
            vm.CycleSetList[0].IsChecked = true;
            // The surrounding spaces are trimmed on save, giving "Cap".
            vm.CycleSetList[0].Custom = "  Cap  ";
            vm.AuxSetList[0].IsChecked = true;
            vm.CurveSetList[0].CurveParam.ListYLine.Add(AxisType.Curr);

            Assert.True(vm.SaveConfig());
            CustomReportParam saved = vm.ReportParam;
            Assert.Equal("Cycles", saved.CycleTableName);
            Assert.False(saved.HasCycle);
            Assert.Equal(new List<CustomReportParam.ChlInfo> { CustomReportParam.AllChlInfo[2] }, saved.ListChlInfo);
            // The full row order and the checked subset are saved as separate lists.
            Assert.Equal(vm.CycleSetList.Select(row => row.AxisType), saved.ListAllCycleDisplay);
            Assert.Equal(new List<AxisType> { vm.CycleSetList[0].AxisType }, saved.ListCycleDisplay);
            Assert.Equal("Cap", saved.DicCycleDisplayTitle[vm.CycleSetList[0].AxisType]);
            Assert.Equal(new List<AuxDataType.DataType> { vm.AuxSetList[0].DataType }, saved.ListAuxDataType);
            Assert.Equal(new List<AxisType> { AxisType.Volt, AxisType.Curr }, saved.ListCurve[0].ListYLine);
            // The original parameter is unchanged: SaveConfig writes into a copy exposed as
            // ReportParam.
            Assert.Empty(param.ListAllCycleDisplay);
            Assert.Equal(new List<AxisType> { AxisType.Volt }, param.ListCurve[0].ListYLine);
        }

        [Fact]
        public void SaveInTextMode_StoresTheTxtFormatAndLeavesTheCurves()
        {
            var param = CurveParams(1);
            param.CustomTxtType = DataType.Space;
            // The last argument false starts the dialog in text mode, where no curve table is
            // built.
            var vm = new WinExportCustomViewModel(param, WinStartType.DataView, null, false);
            Assert.Equal((int)DataType.Space, vm.TxtType);
            Assert.Null(vm.CurveSetList);
            vm.TxtType = (int)DataType.Comma;
            Assert.True(vm.SaveConfig());
            Assert.Equal(DataType.Comma, vm.ReportParam.CustomTxtType);
            // The curves in the parameter are carried over untouched.
            Assert.Single(vm.ReportParam.ListCurve);
        }

        [Fact]
        public void DataFilter_PresetsAreStoredThroughTheConfigAndShownAgain()
        {
            var vm = new WinExportCustomViewModel(new CustomReportParam(), WinStartType.DataFilterView);
            // The record count defaults to 200.
            Assert.Equal(200, vm.FilterRecordCount);
            // The C1 preset fills the five section fields as display strings. C2 below overwrites
            // them.
            vm.C1RateCmd.Execute(null);
            Assert.Equal(new[] { "10:00", "20", "40:00", "01:00", "20" },
                new[] { vm.FilterSection1Time, vm.FilterSection1Volt, vm.FilterSection2Time1, vm.FilterSection2Time2, vm.FilterSection3Volt });
            vm.C2RateCmd.Execute(null);
            vm.IsDataFilter = true;
            vm.IsFilterByTimeRange = true;
            vm.Del0Record = true;
            // Saving turns display strings into base units: "30:00" becomes 1800 s, "4:00:00"
            // becomes 14400 s, and "20" mV becomes 0.02 V.
            Assert.True(vm.SaveConfig());

            var stored = new DataFilterConfig();
            stored.Load();
            Assert.True(stored.IsCustomExportFilter);
            Assert.True(stored.Del0Record);
            Assert.Equal(1800, stored.FilterSection1Time);
            Assert.Equal(14400, stored.FilterSection2Time1);
            Assert.Equal(0.02, stored.FilterSection3Volt, 9);

            // A new view model reads the stored values back and turns them into display strings.
            var reopened = new WinExportCustomViewModel(new CustomReportParam(), WinStartType.DataFilterView);
            Assert.True(reopened.IsFilterByTimeRange);
            Assert.Equal(new[] { "30:00", "20", "4:00:00", "01:00", "20" },
                new[] { reopened.FilterSection1Time, reopened.FilterSection1Volt, reopened.FilterSection2Time1, reopened.FilterSection2Time2, reopened.FilterSection3Volt });

            // A second save changes only the mode and the count. The section times stay at 1800 s.
            reopened.IsFilterByTimeRange = false;
            reopened.FilterRecordCount = 50;
            Assert.True(reopened.SaveConfig());
            stored.Load();
            Assert.False(stored.IsFilterByTimeRange);
            Assert.Equal(50, stored.FilterRecordCount);
            Assert.Equal(1800, stored.FilterSection1Time);
        }

        [Fact]
        public void AddCurve_OffersTheFileAxesAndEditsTheSelectedCurve()
        {
            var vm = new WinAddCurveViewModel(new FakeBtsFile(true, Unit.type.DAUX_WORKTIME), WinStartType.DataFilterView);
            // XAxisList is only filled by this call.
            vm.InitXAxis();
            List<AxisType> axes = vm.XAxisList.Select(row => row.AxisType).ToList();
            Assert.Contains(AxisType.Workinghours_H, axes);
            Assert.Contains(AxisType.DischargeCap, axes);
            Assert.DoesNotContain(AxisType.Label1, axes);
            // Axis codes in the range excluded from the cycle table are not offered as axes
            // either.
            Assert.DoesNotContain(axes, t => (int)t >= 107 && (int)t <= 114);

            var curve = new ExportCustomCurveModel(new CurveParam());
            // Axis edits go to the selected curve's CurveParam, so the list and the selection are
            // set first.
            vm.CurveSetList = new System.Collections.ObjectModel.ObservableCollection<ExportCustomCurveModel> { curve };
            vm.SelectAdvCurve = curve;
            vm.XAxis = AxisType.Volt;
            // Curr is checked, then Power, then Curr is unchecked, which leaves only Power in the
            // Y lines.
            vm.YAxisList.First(row => row.AxisType == AxisType.Curr).IsChecked = true;
            vm.YAxisList.First(row => row.AxisType == AxisType.Power).IsChecked = true;
            vm.YAxisList.First(row => row.AxisType == AxisType.Curr).IsChecked = false;
            Assert.Equal(AxisType.Volt, curve.CurveParam.XLine);
            Assert.Equal(new List<AxisType> { AxisType.Power }, curve.CurveParam.ListYLine);
        }
    }
}
