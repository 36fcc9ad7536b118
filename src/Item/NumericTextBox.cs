/*
 * A read-only numeric box for one part of a date and time, chosen by DateKey, that works together
 * with its sibling boxes in the same DockPanel. After the template is applied, each box maps every
 * sibling by key, so a change to one part can clamp the others. Typed digits go through
 * OnPreviewTextInput and SetInputTextInfo, which either append the digit or restart with it.
 * SetText sets a whole value, which wraps or falls back to MinVal, and ResetDay and ResetDateInfo
 * keep the lower parts valid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace CysaRex.Item
{
    public class NumericTextBox : System.Windows.Controls.TextBox
    {
        /// <summary>
        /// Maps each DateKey to its box, this one included. It is null until OnApplyTemplate runs,
        /// and the lookups need all five keys, y, M, d, H and m, to be present among the siblings.
        /// </summary>
        private Dictionary<char, NumericTextBox> m_dateInfoDic;

        private const char CONST_YEAR = 'y';
        private const char CONST_MONTH = 'M';
        private const char CONST_DAY = 'd';
        private const char CONST_HOUR = 'H';
        private const char CONST_MINITUE = 'm';

        public char DateKey { get; set; }

        /// <summary>
        /// MaxVal is inclusive. For the day box it is recomputed from the current year and month on
        /// each day update.
        /// </summary>
        public int MaxVal { get; set; }

        public int MinVal { get; set; }

        /// <summary>
        /// DateFormat is passed to int.ToString for every value written, and the code parses those
        /// texts back, so it must produce digits only.
        /// </summary>
        public string DateFormat { get; set; }

        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register("IsSelected", typeof(bool), typeof(NumericTextBox), null);


        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        public NumericTextBox()
        {
            // Read-only, so keystrokes never edit the text directly; OnPreviewTextInput writes
            // Text itself, and SetText is the other way in.
            this.IsReadOnly = true;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The parent must be a DockPanel, and each NumericTextBox in it needs a distinct
            // DateKey, since ToDictionary throws on a repeated key.
            this.m_dateInfoDic = (from t in (this.VisualParent as System.Windows.Controls.DockPanel).Children.OfType<NumericTextBox>()
                                 select new { key = t.DateKey, val = t }).ToDictionary(t => t.key, t => t.val);

        }

        /// <summary>
        /// Number를 받아서 체크 후 Text 입력 해준다.
        /// </summary>
        /// <param name="nVal"></param>
        public void SetText(int nVal)
        {
            switch (DateKey)
            {
                case 'y':                   //년도 Text
                    // HasDefCheck excludes MinVal itself, so SetText(MinVal) takes the else
                    // branch: the text comes out the same, but the lower parts are also raised to
                    // their minimums.
                    if (HasDefCheck(nVal))  //입력 값 범위 체크
                    {
                        Text = nVal.ToString(DateFormat);
                        ResetDay();
                    }
                    else
                    {
                        Text = MinVal.ToString(DateFormat);
                        ResetDateInfo(m_dateInfoDic['M']);
                        ResetDay();
                        ResetDateInfo(m_dateInfoDic['H']);
                        ResetDateInfo(m_dateInfoDic['m']);
                    }
                    break;
                case 'M':                   //월 Text
                    NumericTextBox dt = m_dateInfoDic['y'];
                    // Range is only enforced while the year sits at its minimum; otherwise the
                    // value wraps. With MaxVal 12, both 13 and 1 become 1, and 0 becomes 12.
                    if (int.Parse(dt.Text) > dt.MinVal || HasDefCheck(nVal))
                    {
                        if (nVal > MaxVal || nVal == 1)
                            nVal = 1;
                        else if (nVal <= 0)
                            nVal = MaxVal;
                        Text = nVal.ToString(DateFormat);
                        ResetDay();
                    }
                    else
                    {
                        Text = MinVal.ToString(DateFormat);
                        ResetDay();
                        ResetDateInfo(m_dateInfoDic['H']);
                        ResetDateInfo(m_dateInfoDic['m']);
                    }
                    break;
                case 'd':                   //일 Text
                    NumericTextBox ddt = m_dateInfoDic['y'];
                    NumericTextBox dtt = m_dateInfoDic['M'];
                    int year = int.Parse(ddt.Text);
                    int month = int.Parse(dtt.Text);
                    // The day's upper bound follows the current month, e.g. 29 for year 2024 and
                    // month 02, and is set before the value is checked.
                    MaxVal = DateTime.DaysInMonth(year, month);

                    int itemp = int.Parse(ddt.Text + dtt.Text);
                    // Joining the texts encodes year and month as one number, e.g. 2024 and 02
                    // give 202402, which is compared with the minimums built the same way. This
                    // orders correctly only when each format has a fixed width.
                    if (itemp > int.Parse(ddt.MinVal.ToString(ddt.DateFormat) + dtt.MinVal.ToString(dtt.DateFormat)) || HasDefCheck(nVal))
                    {
                        if (nVal > MaxVal || nVal == 1)
                            nVal = 1;
                        else if (nVal <= 0)
                            nVal = MaxVal;
                        Text = nVal.ToString(DateFormat);
                    }
                    else
                    {
                        Text = MinVal.ToString(DateFormat);
                        ResetDateInfo(m_dateInfoDic['H']);
                        ResetDateInfo(m_dateInfoDic['m']);
                    }
                    break;
                case 'H':                   //시 Text
                    NumericTextBox hdt = m_dateInfoDic['y'];
                    NumericTextBox htt = m_dateInfoDic['M'];
                    NumericTextBox itt = m_dateInfoDic['d'];
                    int htemp = int.Parse(hdt.Text + htt.Text + itt.Text);
                    if (htemp > int.Parse(hdt.MinVal.ToString(hdt.DateFormat) +
                                         htt.MinVal.ToString(htt.DateFormat) +
                                         itt.MinVal.ToString(itt.DateFormat)) || HasDefCheck(nVal))
                    {
                        // Hours and minutes wrap on 0 instead of 1: with MaxVal 23, 24 becomes 0
                        // and -1 becomes 23.
                        if (nVal > MaxVal || nVal == 0)
                            nVal = 0;
                        else if (nVal < 0)
                            nVal = MaxVal;
                        Text = nVal.ToString(DateFormat);
                    }
                    else
                    {
                        Text = MinVal.ToString(DateFormat);
                        ResetDateInfo(m_dateInfoDic['m']);
                    }
                    break;
                case 'm':                   //분 Text
                    NumericTextBox mdt = m_dateInfoDic['y'];
                    NumericTextBox mtt = m_dateInfoDic['M'];
                    NumericTextBox ittt = m_dateInfoDic['d'];
                    NumericTextBox htm = m_dateInfoDic['H'];
                    // Four parts are joined, e.g. 2024, 02, 29 and 08 give 2024022908, which still
                    // fits an int. int.Parse throws OverflowException once the joined value passes
                    // Int32.MaxValue, as with a year above 2147 in this layout.
                    int itemp1 = int.Parse(string.Format("{0}{1}{2}{3}", mdt.Text, mtt.Text, ittt.Text, htm.Text));
                    string sDtFormat = string.Format("{0}{1}{2}{3}",
                                                 mdt.MinVal.ToString(mdt.DateFormat),
                                                 mtt.MinVal.ToString(mtt.DateFormat),
                                                 ittt.MinVal.ToString(ittt.DateFormat),
                                                 htm.MinVal.ToString(htm.DateFormat));


                    if (itemp1 > int.Parse(sDtFormat) || HasDefCheck(nVal))
                    {
                        if (nVal > MaxVal || nVal == 0)
                            nVal = 0;
                        else if (nVal < 0)
                            nVal = MaxVal;
                        Text = nVal.ToString(DateFormat);
                    }
                    else
                    {
                        Text = MinVal.ToString(DateFormat);
                    }
                    break;

                default:
                    break;
            }
        }


        /// <summary>
        /// 일에 대해 Text 체크
        /// </summary>
        private void ResetDay()
        {
            // Clamps the day to the month's length, e.g. year 2023, month 02 and day 31 give day
            // 28; at the first allowed year and month, a day below MinVal is raised to it.
            int days = DateTime.DaysInMonth(
                    int.Parse(m_dateInfoDic['y'].Text),
                    int.Parse(m_dateInfoDic['M'].Text));

            if (int.Parse(m_dateInfoDic['d'].Text) > days)
            {
                m_dateInfoDic['d'].Text = days.ToString(m_dateInfoDic['d'].DateFormat);
            }
            else if (int.Parse(m_dateInfoDic['y'].Text) == m_dateInfoDic['y'].MinVal
                && int.Parse(m_dateInfoDic['M'].Text) == m_dateInfoDic['M'].MinVal
                && int.Parse(m_dateInfoDic['d'].Text) < m_dateInfoDic['d'].MinVal)
            {
                m_dateInfoDic['d'].Text = m_dateInfoDic['d'].MinVal.ToString(m_dateInfoDic['d'].DateFormat);
            }
            m_dateInfoDic['d'].MaxVal = days;
        }

        /// <summary>
        /// 기본 Text 체크
        /// </summary>
        /// <param name="txt"></param>
        private void ResetDateInfo(NumericTextBox txt)
        {
            // Only raises a value that is below the minimum; a value above MaxVal is left
            // unchanged.
            int itemp = int.Parse(txt.Text);
            if (txt.MinVal > itemp)
            {
                txt.Text = txt.MinVal.ToString(txt.DateFormat);
            }
        }


        /// <summary>
        /// 입력 값 체크
        /// </summary>
        /// <param name="nVal"></param>
        /// <returns></returns>
        private bool HasDefCheck(int nVal)
        {
            // True only when MinVal < nVal <= MaxVal: with 1 and 12, the values 1 and 13 are
            // rejected and 12 is accepted.
            if (nVal <= MinVal || MaxVal < nVal)
                return false;
            return true;
        }



        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {

            int nChkVal;

            //입력 Text 숫자 아닐시, 예외처리
            if (!int.TryParse(e.Text, out nChkVal))
            {
                // Input that does not parse as an int, such as a letter, is marked handled and not
                // applied.
                e.Handled = true;
            }
            else
            {
                // The typed digit is appended to the current text, e.g. 0 then 5 give 5, and 1
                // then 2 give 12. SetInputTextInfo then decides whether that fits or the digit
                // starts over.
                int nVal = int.Parse(Text + e.Text);
                SetInputTextInfo(nVal, nChkVal);
            }
            base.OnPreviewTextInput(e);
        }

        /// <summary>
        /// 입력 Text 체크
        /// </summary>
        /// <param name="nVal"></param>
        /// <param name="nChkVal"></param>
        private void SetInputTextInfo(int nVal, int nChkVal)
        {
            switch (DateKey)
            {
                case 'y':
                    if (MaxVal >= nVal)
                    {
                        // A year below MinVal is kept while it is still being typed and only
                        // raised once it has four digits, e.g. with MinVal 2000, 19 stays but 1999
                        // becomes 2000.
                        if (nVal < MinVal && NumLength(nVal) == 4)
                            nVal = MinVal;
                        Text = nVal.ToString(DateFormat);
                    }
                    else
                    {

                        // If the value is too large, the text restarts with the typed digit, e.g.
                        // with MaxVal 2100, 2023 plus 5 gives 20235, so the text becomes 5.
                        if (nChkVal > MinVal)
                            nChkVal = MinVal;
                        Text = nChkVal.ToString(DateFormat);

                        // If the restarted text is exactly "0", MinVal is used instead, which
                        // keeps ResetDay's DaysInMonth call away from year 0.
                        if (Text == "0")
                        {
                            Text = MinVal.ToString(DateFormat);
                        }
                    }
                    ResetDateInfo(m_dateInfoDic['M']);
                    ResetDay();
                    ResetDateInfo(m_dateInfoDic['H']);
                    ResetDateInfo(m_dateInfoDic['m']);
                    break;
                case 'M':
                    // Month, hour and minute follow the same rule: keep the appended value if it
                    // is at most MaxVal, raising it to MinVal if needed, or else restart with the
                    // digit. For example, month 12 plus 3 gives 123, so the text becomes 3.
                    if (MaxVal >= nVal)
                    {
                        if (nVal < MinVal)
                            nVal = MinVal;
                        Text = nVal.ToString(DateFormat);
                    }
                    else
                    {
                        Text = nChkVal.ToString(DateFormat);

                    }
                    // A typed 0 leaves month 0 until the next digit, so the day waits for it.
                    if (int.Parse(Text) > 0)
                        ResetDay();
                    break;
                case 'd':
                    // The month text must be 1 to 12 here, because DateTime.DaysInMonth throws for
                    // any other value.
                    MaxVal = DateTime.DaysInMonth(int.Parse(m_dateInfoDic['y'].Text), int.Parse(m_dateInfoDic['M'].Text));
                    if (MaxVal >= nVal)
                    {
                        if (nVal < MinVal)
                            nVal = MinVal;
                        Text = nVal.ToString(DateFormat);
                    }
                    else
                    {
                        Text = nChkVal.ToString(DateFormat);

                    }
                    break;
                case 'H':
                    if (MaxVal >= nVal)
                    {
                        if (nVal < MinVal)
                            nVal = MinVal;
                        Text = nVal.ToString(DateFormat);
                    }
                    else
                    {
                        Text = nChkVal.ToString(DateFormat);
                    }
                    break;
                case 'm':
                    if (MaxVal >= nVal)
                    {
                        if (nVal < MinVal)
                            nVal = MinVal;
                        Text = nVal.ToString(DateFormat);
                    }
                    else
                    {
                        Text = nChkVal.ToString(DateFormat);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Text 사이즈 리턴
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        private int NumLength(int number)
        {
            if (number == 0)
                return 1;

            // Counts digits with the base-10 logarithm: 2024 gives 3.306, truncated to 3, plus 1
            // is 4. Zero is handled above because its logarithm is negative infinity.
            return (int)Math.Log10(number > 0 ? number : -number) + 1;
        }
    }
}
