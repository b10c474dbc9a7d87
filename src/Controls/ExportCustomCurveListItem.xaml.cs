/*
 * Shows one curve's axes as text. When the DataContext becomes an ExportCustomCurveModel, the
 * control subscribes to that model's PropertyChanged. Each time the context changes, or the model
 * reports a new CurveParam, it rewrites the X text and the comma-joined Y list. The handler on the
 * previous model is detached first, so a recycled item stops refreshing from its old curve.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BTSBusinessControls.Models;
using Common;
using Common.Nda;

namespace BTSBusinessControls.Controls
{
    /// <summary>
    /// 曲线列表项: shows one curve, its X axis above its Y lines. IsSelected binds two-way by
    /// default, so it reaches the model's IsSelect.
    /// </summary>
    public partial class ExportCustomCurveListItem : UserControl
    {
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register(
            nameof(IsSelected), typeof(bool), typeof(ExportCustomCurveListItem),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public ExportCustomCurveListItem()
        {
            InitializeComponent();
            // Attached in the constructor, so the first DataContext assignment already fills both
            // texts.
            DataContextChanged += ExportCustomCurveListItem_DataContextChanged;
        }

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        private void ExportCustomCurveListItem_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is ExportCustomCurveModel oldModel)
            {
                oldModel.PropertyChanged -= Curve_PropertyChanged;
            }
            if (e.NewValue is ExportCustomCurveModel newModel)
            {
                newModel.PropertyChanged += Curve_PropertyChanged;
            }
            // Runs even when the new context is not a curve model; in that case both texts are
            // cleared.
            ShowCurve();
        }

        private void Curve_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a CurveParam notification redraws; IsSelect changes are ignored here.
            if (e.PropertyName == nameof(ExportCustomCurveModel.CurveParam))
            {
                ShowCurve();
            }
        }

        private void ShowCurve()
        {
            CurveParam curve = (DataContext as ExportCustomCurveModel)?.CurveParam;
            txtX.Text = curve == null ? string.Empty : Curve.Text(curve.XLine);
            // With two axes in ListYLine, this shows their two Curve.Text names separated by ", ";
            // an empty list gives an empty string.
            txtY.Text = curve == null ? string.Empty : string.Join(", ", curve.ListYLine.Select(Curve.Text));
        }
    }
}
