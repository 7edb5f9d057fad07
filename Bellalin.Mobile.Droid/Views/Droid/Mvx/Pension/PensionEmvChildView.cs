/*
 * Builds a vertical stack of ten children in code: the description label, the fund header, three
 * horizontal title/value rows, the income header, three more rows and the disclaimer, sixteen
 * TextViews in all. Build creates them in screen order and stores each one in its public property,
 * so the owning screen can set their text afterwards; none of them gets text here.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Bellalin.Mobile.Views.Droid.Mvx.Pension
{
    /// <summary>
    /// The body of the estimated maturity value screen: a description, a table of estimated fund
    /// values and one of estimated yearly incomes (low, medium, high growth: a title and a value
    /// each) and a disclaimer. The screen fills the labels and binds the values.
    /// </summary>
    public class PensionEmvChildView : LinearLayout
    {
        /// <summary>
        /// Runs Build, as the attribute constructor below also does, so every label property is set
        /// once construction ends.
        /// </summary>
        public PensionEmvChildView(Context context) : base(context)
        {
            Build();
        }

        public PensionEmvChildView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Build();
        }

        /// <summary>
        /// Wraps an existing Java object and skips Build, so the label properties stay null on this
        /// path.
        /// </summary>
        public PensionEmvChildView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public TextView LabelDescription { get; private set; }

        public TextView LabelFundValueHeader { get; private set; }

        public TextView LabelFundValueTitleOne { get; private set; }

        public TextView LabelFundValueOne { get; private set; }

        public TextView LabelFundValueTitleTwo { get; private set; }

        public TextView LabelFundValueTwo { get; private set; }

        public TextView LabelFundValueTitleThree { get; private set; }

        public TextView LabelFundValueThree { get; private set; }

        public TextView LabelYearlyIncomeHeader { get; private set; }

        public TextView LabelYearlyIncomeTitleOne { get; private set; }

        public TextView LabelYearlyIncomeOne { get; private set; }

        public TextView LabelYearlyIncomeTitleTwo { get; private set; }

        public TextView LabelYearlyIncomeTwo { get; private set; }

        public TextView LabelYearlyIncomeTitleThree { get; private set; }

        public TextView LabelYearlyIncomeThree { get; private set; }

        public TextView LabelDisclaimer { get; private set; }

        private void Build()
        {
            // Vertical, so the children that Build adds stack top to bottom in the order they are
            // added.
            Orientation = Orientation.Vertical;
            LabelDescription = AddLabel(this);

            // Each AddRow appends its row right after the previous child, so row one sits directly
            // under this header.
            LabelFundValueHeader = AddLabel(this);
            (LabelFundValueTitleOne, LabelFundValueOne) = AddRow();
            (LabelFundValueTitleTwo, LabelFundValueTwo) = AddRow();
            (LabelFundValueTitleThree, LabelFundValueThree) = AddRow();

            LabelYearlyIncomeHeader = AddLabel(this);
            (LabelYearlyIncomeTitleOne, LabelYearlyIncomeOne) = AddRow();
            (LabelYearlyIncomeTitleTwo, LabelYearlyIncomeTwo) = AddRow();
            (LabelYearlyIncomeTitleThree, LabelYearlyIncomeThree) = AddRow();

            LabelDisclaimer = AddLabel(this);
        }

        private (TextView Title, TextView Value) AddRow()
        {
            var row = new LinearLayout(Context) { Orientation = Orientation.Horizontal };
            AddView(row);
            // Tuple elements are evaluated left to right, so the title label is added first and
            // sits to the left of its value.
            return (AddLabel(row), AddLabel(row));
        }

        private TextView AddLabel(LinearLayout parent)
        {
            var label = new TextView(Context);
            // The label is attached to parent before it is returned, so callers only need to keep
            // the reference.
            parent.AddView(label);
            return label;
        }
    }
}
